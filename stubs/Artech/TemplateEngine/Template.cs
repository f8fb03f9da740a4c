// Stand-in for GeneXus (the host, not here): the template engine's types that the compiled templates implement.
namespace Artech.TemplateEngine
{
	using System;
	using System.IO;
	using Artech.Helper;

	[Serializable()]
	public abstract class Template : Artech.Template.Base.Template
	{
	}

	public interface ITemplateInterface
	{
		PropertyTable PropertiesObject { get; set; }
		void CreateEmptyPropertiesTable();
		void RenderCode(TextWriter writer);
		void DisposeDomain();
	}

	public interface ITemplateInfoInterface
	{
		string DirectoryName { get; set; }
		string LanguageString { get; set; }
		string Description { get; set; }
		string TargetLanguage { get; set; }
	}

	public interface IMainTemplateInterface
	{
		bool IsMainTemplate { get; }
	}
}

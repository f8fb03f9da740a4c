// Stand-in for GeneXus (the host, not here): the pattern's definition and the host's template defaults.
namespace Artech.Packages.Patterns
{
	using Artech.Common.Helpers.Templates.Generator;

	public class PatternDefinition
	{
		private string m_DefinitionBasePath;

		public PatternDefinition(string definitionBasePath)
		{
			m_DefinitionBasePath = definitionBasePath;
		}

		public string DefinitionBasePath
		{
			get { return m_DefinitionBasePath; }
		}
	}

	public class DefaultProvider
	{
		private DefaultProvider()
		{
		}

		// GeneXus adds its own defaults here (model, language, ...); these templates read none of them.
		public static void PrepareTemplateParameters(GeneratorParameters parameters)
		{
		}
	}
}

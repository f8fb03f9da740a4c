// Stand-in for GeneXus (the host, not here): the base class of the compiled DKT templates.
// It writes what a template renders and hands its properties to the template's PropertyTable.
namespace Artech.Template.Base
{
	using System;
	using System.IO;
	using Artech.TemplateEngine;

	[Serializable()]
	public abstract class Template
	{
		protected TextWriter Response;
		protected bool m_NewLinePending;
		private int m_IndentLevel;

		public int IndentLevel
		{
			get { return m_IndentLevel; }
			set { m_IndentLevel = value; }
		}

		public void Write(TextWriter writer, object value)
		{
			writer.Write(value);
		}

		public void SetProperty(string name, object value)
		{
			if (name == "IndentLevel")
				IndentLevel = (int)value;
			else
				((ITemplateInterface)this).PropertiesObject[name] = value;
		}

		public void Render(TextWriter response, ref bool newLinePending)
		{
			Response = response;
			m_NewLinePending = newLinePending;
			((ITemplateInterface)this).RenderCode(response);
			newLinePending = m_NewLinePending;
		}
	}
}

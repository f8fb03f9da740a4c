/*
 * Writes one variable element per XML node in the objectVariables property, with the node's name
 * and its type attribute, both escaped. Property values sit in a PropertyTable that each instance
 * builds from two declared specs, objectVariables and templateHelper. The typed properties read
 * and write that table by key. The four info properties instead share static fields across all
 * instances. RenderCode reads only objectVariables.
 */
namespace Artech.TemplateEngine
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Collections;
	using System.ComponentModel;
	using Artech.Helper;
	using PuntoExe.Patterns.PXTools.Helper;

	/// <summary>
	/// The variables an element's forms use: a variable element for each of objectVariables.
	/// </summary>
	[Serializable()]
	public class SDVariables : Template, ITemplateInterface, ITemplateInfoInterface
	{
		/// <summary>
		/// These four fields are static, so setting DirectoryName, LanguageString, Description or
		/// TargetLanguage on any instance changes what every SDVariables reports.
		/// </summary>
		private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
		public static string myLanguageString = "C#";
		public static string myDescription = "Variables for Smart Device";
		public static string myTargetLanguage = "GX";

		/// <summary>
		/// Each instance builds its own table, so values set on one template do not show in
		/// another.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();

		public SDVariables()
		{
		}

		public virtual string DirectoryName
		{
			get { return myDirectoryName; }
			set { myDirectoryName = value; }
		}

		public virtual string LanguageString
		{
			get { return myLanguageString; }
			set { myLanguageString = value; }
		}

		public virtual string Description
		{
			get { return myDescription; }
			set { myDescription = value; }
		}

		public virtual string TargetLanguage
		{
			get { return myTargetLanguage; }
			set { myTargetLanguage = value; }
		}

		public virtual PropertyTable PropertiesObject
		{
			get { return m_Properties; }
			set { m_Properties = value; }
		}

		[Description("")]
		public virtual ArrayList objectVariables
		{
			// The cast throws InvalidCastException if something other than an ArrayList was stored
			// under this key.
			get { return (ArrayList)m_Properties["objectVariables"]; }
			set { m_Properties["objectVariables"] = value; }
		}

		[Description("")]
		public virtual TemplateHelper templateHelper
		{
			get { return (TemplateHelper)m_Properties["templateHelper"]; }
			set { m_Properties["templateHelper"] = value; }
		}

		/// <summary>
		/// Replaces the whole table, dropping any values set before.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		public virtual void RenderCode(TextWriter writer)
		{
			// With no list set, the template writes nothing at all.
			if (objectVariables == null)
				return;
			// Each item is cast to XmlNode, so a list holding anything else throws here. A node
			// named Total with type Numeric(8) gives `<variable name="Total" type="Numeric(8)" />`
			// and a CRLF.
			foreach (XmlNode variable in objectVariables)
			{
				Write(writer, "<variable name=\"");
				Write(writer, Global.Escape(Global.NodeName(variable)));
				Write(writer, "\" type=\"");
				Write(writer, Global.Escape(Global.AttributeValue(variable, "type")));
				Write(writer, "\" />\r\n");
			}
		}

		public virtual void DisposeDomain()
		{
		}

		/// <summary>
		/// Both specs have an empty category and description, and no value is stored, so both
		/// properties start unset.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable properties = new PropertyTable();
			PropertySpec property;
			property = new PropertySpec("objectVariables", typeof(ArrayList), "", "");
			properties.Properties.Add(property);
			property = new PropertySpec("templateHelper", typeof(TemplateHelper), "", "");
			properties.Properties.Add(property);
			return properties;
		}
	}
}

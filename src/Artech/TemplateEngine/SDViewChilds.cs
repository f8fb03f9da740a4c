/*
 * Renders the child part of a smart-device view: the layouts from a nested SDViewLayouts template,
 * followed by an actions element listing each action button held in dktParameters. It receives
 * viewElement, viewNode and dktParameters through its property table and passes only the first two
 * on to the layouts template.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;
using Artech.Architecture.Common.Objects;
using Artech.Common.Helpers.Structure;
using Artech.Helper;
using Artech.Packages.Patterns;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXTools;
using PuntoExe.Patterns.PXTools.Helper;
using PuntoExe.Patterns.PXWorkWith.Helpers;

namespace Artech.TemplateEngine
{
	/// <summary>
	/// RenderCode reads dktParameters.AllActionButtons directly, so dktParameters must be set
	/// before rendering.
	/// </summary>
	[Serializable()]
	public class SDViewChilds:Template, ITemplateInterface, ITemplateInfoInterface
	{

		protected Template m_SDViewLayouts;

		//Propiedad que especifica en que directorio fisico se encuentra localizado este template dentro
		//del proyecto
		static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";

		/// <summary>
		/// The backing field is static, so a set on any instance applies to all SDViewChilds
		/// instances; the next three properties behave the same way.
		/// </summary>
		public virtual string DirectoryName
		{
			get { return myDirectoryName; }
			set { myDirectoryName = value; }
		}

		//Lenguaje que se está usando para poder compilar los templates correspondientes.
		public static string myLanguageString = "C#";
		public virtual string LanguageString
		{
			get { return myLanguageString; }
			set { myLanguageString = value; }
		}

		//Descripción del template.
		public static string myDescription = "Grid for Smart Device";
		public virtual string Description
		{
			get { return myDescription; }
			set { myDescription = value; }
		}

		//Lenguaje de generación dentro del arbol de templates.
		public static string myTargetLanguage = "GX";
		public virtual string TargetLanguage
		{
			get	{ return myTargetLanguage; }
			set { myTargetLanguage = value; }
		}

		/// <summary>
		/// A per-instance table declaring viewElement, viewNode and dktParameters, which the three
		/// typed properties below read and cast.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		public virtual PropertyTable PropertiesObject
		{
			get { return m_Properties; }
			set { m_Properties = value; }
		}

		[Description("")]
		public virtual PuntoExe.Patterns.PXWorkWith.ViewElement viewElement
		{
			get { return (PuntoExe.Patterns.PXWorkWith.ViewElement)m_Properties["viewElement"]; }
			set { m_Properties["viewElement"] = value; }
		}
		[Description("")]
		public virtual XmlNode viewNode
		{
			get { return (XmlNode)m_Properties["viewNode"]; }
			set { m_Properties["viewNode"] = value; }
		}
		[Description("")]
		public virtual PuntoExe.Patterns.PXWorkWith.Helpers.DktViewParameters dktParameters
		{
			get { return (PuntoExe.Patterns.PXWorkWith.Helpers.DktViewParameters)m_Properties["dktParameters"]; }
			set { m_Properties["dktParameters"] = value; }
		}

		public SDViewChilds()
		{
		}

		/// <summary>
		/// Resets all three entries at once by swapping in a new table.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		#region Template Inclusions
		/// <summary>
		/// A new layouts template is created on each render, so it starts without earlier property
		/// values.
		/// </summary>
		private void CompileSDViewLayouts()
		{
			m_SDViewLayouts = new SDViewLayouts();
		}
		#endregion Template Inclusions
		#region Code Section
		public virtual void RenderCode(TextWriter writer)
		{
CompileSDViewLayouts();
if (m_SDViewLayouts != null)
{
	m_SDViewLayouts.SetProperty("IndentLevel", IndentLevel);
	m_SDViewLayouts.SetProperty("viewElement", viewElement);
	m_SDViewLayouts.SetProperty("viewNode", viewNode);
	// Rendered through Response with m_NewLinePending passed by reference, sharing pending-newline
	// state with this template.
	m_SDViewLayouts.Render(Response, ref m_NewLinePending);
}
// With no buttons a self-closing actions element is written. For example, two buttons give an
// opening tag, two tab-indented lines and a closing tag.
if (dktParameters.AllActionButtons.Count == 0)
{
			Write(writer, "<actions />\r\n");
}
else
{ 
			Write(writer, "<actions>\r\n");
foreach (ActionButton actionButton in dktParameters.AllActionButtons)
{
			Write(writer, "\t");
			// Each button supplies its own markup through ToForm, written exactly as returned with
			// no escaping here.
			Write(writer, actionButton.ToForm());
			Write(writer, "\r\n");
}
			Write(writer, "</actions>\r\n");
}
        }
        #endregion Code Section

        public virtual void DisposeDomain()
        {
        }

        private static PropertyTable CreatePropertiesTable()
        {
			PropertyTable Prop;

			Prop = new PropertyTable();
			PropertySpec propViewElement = new PropertySpec("viewElement", typeof(PuntoExe.Patterns.PXWorkWith.ViewElement), "", "");
			Prop.Properties.Add(propViewElement);

			PropertySpec propViewNode = new PropertySpec("viewNode", typeof(XmlNode), "", "");
			Prop.Properties.Add(propViewNode);

			// dktParameters is the one entry this table adds beyond the two that SDView declares.
			PropertySpec propdktParameters = new PropertySpec("dktParameters", typeof(PuntoExe.Patterns.PXWorkWith.Helpers.DktViewParameters), "", "");
			Prop.Properties.Add(propdktParameters);

			return Prop;
        }
    }
}

/*
 * Renders the smart-device detail markup for one view. It runs four named definition templates to
 * produce the variables, events, rules and conditions text, escapes each, and writes them as
 * attributes of an opening detail element. It then renders a child-list template, a grid or
 * tabular template for each section, and optionally a transaction template, before closing the
 * element. The view and its XML node arrive through the property table. A DktViewParameters built
 * from them is shared with the sub-templates, and each nested template is created fresh right
 * before it renders.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;
using System.Text;
using Artech.Architecture.Common.Objects;
using Artech.Common.Helpers.Structure;
using Artech.Common.Helpers.Templates.Generator;
using Artech.Helper;
using Artech.Packages.Patterns;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXTools;
using PuntoExe.Patterns.PXTools.Helper;
using PuntoExe.Patterns.PXWorkWith.Helpers;


namespace Artech.TemplateEngine
{
	/// <summary>
	/// Callers must set viewElement and viewNode before RenderCode, because RenderCode reads
	/// members of both directly.
	/// </summary>
	[Serializable()]
	public class SDView:Template, ITemplateInterface, ITemplateInfoInterface
	{

		/// <summary>
		/// Replaced with a new SDViewChilds instance each time CompileSDViewChilds runs.
		/// </summary>
		protected Template m_SDViewChilds;

		/// <summary>
		/// The section templates are recreated inside the loop in RenderCode, once for each section
		/// whose type matches.
		/// </summary>
		protected Template m_SDSectionGrid;

		protected Template m_SDSectionTabular;

		protected Template m_SDTransaction;

		//Propiedad que especifica en que directorio fisico se encuentra localizado este template dentro
		//del proyecto
		static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";

		/// <summary>
		/// The backing field is static, so setting this on any instance changes the value seen by
		/// every SDView.
		/// </summary>
		public virtual string DirectoryName
		{
			get { return myDirectoryName; }
			set { myDirectoryName = value; }
		}

		//Lenguaje que se está usando para poder compilar los templates correspondientes.
		public static string myLanguageString = "C#";
		/// <summary>
		/// Like DirectoryName, this and the next two properties write static fields shared by all
		/// instances.
		/// </summary>
		public virtual string LanguageString
		{
			get { return myLanguageString; }
			set { myLanguageString = value; }
		}

		//Descripción del template.
		public static string myDescription = "Selection for Smart Device";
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
		/// Each instance gets its own table, pre-declaring the viewElement and viewNode entries
		/// that the typed properties below read and write.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		public virtual PropertyTable PropertiesObject
		{
			get { return m_Properties; }
			set { m_Properties = value; }
		}

		/// <summary>
		/// Reads and writes the viewElement entry of m_Properties, and the cast fails if that entry
		/// holds another type.
		/// </summary>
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

		public SDView()
		{
		}

		/// <summary>
		/// Swaps in a fresh table, dropping any viewElement or viewNode assigned earlier.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		#region Template Inclusions
		/// <summary>
		/// Each call makes a new child template, so no property values carry over from a previous
		/// render.
		/// </summary>
		private void CompileSDViewChilds()
		{
			m_SDViewChilds = new SDViewChilds();
		}

		private void CompileSDSectionGrid()
		{
			m_SDSectionGrid = new SDSectionGrid();
		}

		private void CompileSDSectionTabular()
		{
			m_SDSectionTabular = new SDSectionTabular();
		}

		private void CompileSDTransaction()
		{
			m_SDTransaction = new SDTransaction();
		}
		#endregion Template Inclusions
		#region Code Section
		public virtual void RenderCode(TextWriter writer)
		{
			// Built once, then handed to the events, rules and conditions templates and to
			// SDViewChilds, so all of them work from the same view data; the platform is fixed to
			// smart device.
			DktViewParameters dktParameters = new DktViewParameters(viewElement.Instance, viewElement, 
				viewNode, null, PuntoExe.Patterns.PXTools.Helper.Global.Platform.SmartDevice);
			GeneratorParameters genParameters;

			StringBuilder allLiteralVariableEvents = new StringBuilder(100);
			// Each of the four template runs starts from a new GeneratorParameters prepared by
			// DefaultProvider, so a property set for one run, such as viewElement here, is not
			// seen by the next.
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["viewElement"] = viewElement;
			genParameters.Properties["viewNode"] = viewNode;
			genParameters.Properties["dktParameters"] = dktParameters;
			PuntoExe.Patterns.PXTools.Helper.Global.AppendTemplateOutput(allLiteralVariableEvents, 
				PXWorkWithPattern.Definition.DefinitionBasePath, "SDViewEvents", genParameters);
			// Escaped because the text is placed inside a double-quoted attribute of the detail
			// element below.
			string sEvents = PuntoExe.Patterns.PXTools.Helper.Global.Escape(allLiteralVariableEvents.ToString());

			StringBuilder allLiteralVariableRules = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["dktParameters"] = dktParameters;
			PuntoExe.Patterns.PXTools.Helper.Global.AppendTemplateOutput(allLiteralVariableRules, 
				PXWorkWithPattern.Definition.DefinitionBasePath, "SDViewRules", genParameters);
			string sRules = PuntoExe.Patterns.PXTools.Helper.Global.Escape(allLiteralVariableRules.ToString());

			StringBuilder allLiteralVariableConds = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["dktParameters"] = dktParameters;
			PuntoExe.Patterns.PXTools.Helper.Global.AppendTemplateOutput(allLiteralVariableConds, 
				PXWorkWithPattern.Definition.DefinitionBasePath, "SDViewConditions", genParameters);
			string sConds = PuntoExe.Patterns.PXTools.Helper.Global.Escape(allLiteralVariableConds.ToString());

			StringBuilder allReferencedVars = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			// Unlike the other three runs, this one receives the variable list and template helper
			// taken from dktParameters, not dktParameters itself.
			genParameters.Properties["objectVariables"] = dktParameters.Vars;
			genParameters.Properties["templateHelper"] = dktParameters.TemplateHelper;
			PuntoExe.Patterns.PXTools.Helper.Global.AppendTemplateOutput(allReferencedVars, 
				PXWorkWithPattern.Definition.DefinitionBasePath, "SDVariables", genParameters);
			string sVariables = PuntoExe.Patterns.PXTools.Helper.Global.Escape(allReferencedVars.ToString());

			// Attributes are written as caption, variables, events, rules, conditions, which is
			// not the order in which the texts were produced.
			Write(writer, "<detail caption=\"");
			Write(writer, PuntoExe.Patterns.PXTools.Helper.Global.Escape(dktParameters.Caption));
			Write(writer, "\" variables=\"");
			Write(writer, sVariables);
			Write(writer, "\" events=\"");
			Write(writer, sEvents);
			Write(writer, "\" rules=\"");
			Write(writer, sRules);
			Write(writer, "\" conditions=\"");
			Write(writer, sConds);
			Write(writer, "\" >\r\n");
// The child renders through Response, and m_NewLinePending is passed by reference so its
// pending-newline state carries back into this template.
CompileSDViewChilds();
if (m_SDViewChilds != null)
{
	m_SDViewChilds.SetProperty("IndentLevel", IndentLevel);
	m_SDViewChilds.SetProperty("viewElement", viewElement);
	m_SDViewChilds.SetProperty("viewNode", viewNode);
	m_SDViewChilds.SetProperty("dktParameters", dktParameters);
	m_SDViewChilds.Render(Response, ref m_NewLinePending);
}
			Write(writer, "\t");
			Write(writer, "<sections>\r\n");
// i is incremented before use, so it is 1-based like XPath positions: the second SectionElement
// pairs with sections/section[2]. This relies on viewElement.Sections and the section nodes being
// in the same order.
int i = 0;
foreach (PuntoExe.Patterns.PXWorkWith.SectionElement sectionElement in viewElement.Sections)
{
i++;
XmlNode sectionNode = viewNode.SelectSingleNode("sections/section[" + i + "]");
// Only Grid and Tabular produce output; any other type value renders nothing for that section.
switch(PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(sectionNode, "type"))
{
	case "Grid":
CompileSDSectionGrid();
if (m_SDSectionGrid != null)
{
	m_SDSectionGrid.SetProperty("IndentLevel", IndentLevel);
	m_SDSectionGrid.SetProperty("sectionElement", sectionElement);
	m_SDSectionGrid.SetProperty("sectionNode", sectionNode);
	m_SDSectionGrid.Render(Response, ref m_NewLinePending);
}
		break;
	case "Tabular":
CompileSDSectionTabular();
if (m_SDSectionTabular != null)
{
	m_SDSectionTabular.SetProperty("IndentLevel", IndentLevel);
	m_SDSectionTabular.SetProperty("sectionElement", sectionElement);
	m_SDSectionTabular.SetProperty("sectionNode", sectionNode);
	m_SDSectionTabular.Render(Response, ref m_NewLinePending);
}
		break;
}
}
// Added only when the document's first child holds at least one transaction layout whose platform
// is not Web, and the view's parent has the same name as the instance's transaction.
if (viewNode.OwnerDocument.FirstChild.SelectNodes("transaction/layouts/layout[@platform!='Web']").Count > 0 && viewElement.Parent.Name == viewElement.Instance.Transaction.Name)
{
	// Both the node and the element come from the transaction of the document and the instance,
	// not from the view.
	XmlNode transactionNode = viewNode.OwnerDocument.FirstChild.SelectSingleNode("transaction");
	TransactionElement transactionElement = viewElement.Instance.Transaction;
CompileSDTransaction();
if (m_SDTransaction != null)
{
	m_SDTransaction.SetProperty("IndentLevel", IndentLevel);
	m_SDTransaction.SetProperty("transactionElement", transactionElement);
	m_SDTransaction.SetProperty("transactionNode", transactionNode);
	m_SDTransaction.Render(Response, ref m_NewLinePending);
}
}
			Write(writer, "\t");
			// Closes the sections and detail elements opened above, with no trailing newline after
			// detail.
			Write(writer, "</sections>\r\n</detail>");
        }
        #endregion Code Section

        public virtual void DisposeDomain()
        {
        }
        /// <summary>
        /// Declares the two typed entries, viewElement and viewNode, each with empty description
        /// strings.
        /// </summary>
        private static PropertyTable CreatePropertiesTable()
        {
			PropertyTable Prop;

			Prop = new PropertyTable();
			PropertySpec propViewElement = new PropertySpec("viewElement", typeof(PuntoExe.Patterns.PXWorkWith.ViewElement), "", "");
			Prop.Properties.Add(propViewElement);

			PropertySpec propViewNode = new PropertySpec("viewNode", typeof(XmlNode), "", "");
			Prop.Properties.Add(propViewNode);

			return Prop;
        }
    }
}

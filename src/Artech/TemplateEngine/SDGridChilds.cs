/*
 * Renders the body of a Smart Device grid as XML-like text. The layouts child template goes first,
 * then the order options, then a filter section built from the "filter/search" and
 * "filter/advancedSearch" nodes under gridNode, then an actions section. gridElement, gridNode and
 * dktParameters are read from the instance's property table. The calling template must set them
 * before RenderCode runs. gridNode and dktParameters are dereferenced without checks.
 */
#pragma warning disable 1591

#region Imports
using System;
using System.IO;
using System.CodeDom.Compiler;
using System.ComponentModel;

using System.Drawing.Design;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Serialization;

using Artech.Architecture.Common.Objects;
using Artech.Architecture.Common.Collections;
using Artech.Architecture.Common.Descriptors;
using Artech.Architecture.Common.Entities;
using Artech.Architecture.Common.Framework;
using Artech.Architecture.Common.Packaging;
using Artech.Architecture.Common.Properties;
using Artech.Architecture.Common.Types;
using Artech.Genexus.Common.Objects;
using Artech.Common;
using Artech.Common.Helpers.Types;
using Artech.Helper;
using Artech.Helper.Diagnostics;
using Artech.Helper.WinForms;
using Artech.Helper.WinForms.ErrorReporting;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Outdated;
using Artech.Packages.Patterns.Objects.Outdated;
using Artech.Packages.Patterns.UI.Presentation;
using Artech.Packages.Patterns.Wizard;
using Artech.Packages.Patterns.Wizard.UI;
using Artech.TemplateEngine;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXWorkWith.Helpers;
using PuntoExe.Patterns.PXTools.Helper;
#endregion
namespace Artech.TemplateEngine {
    using Artech.Common.Helpers;
    using Artech.Common.Helpers.Patterns;
    using Artech.Common.Helpers.Structure;
    using Artech.Common.Helpers.Templates;
    using Artech.Common.Helpers.Types;
    using Artech.Common.Helpers.Alias;
    using Artech.Common.Helpers.IO;
    using Artech.Common.Helpers.Strings;
    
    [System.SerializableAttribute()]
    public class SDGridChilds : Template, ITemplateInterface, ITemplateInfoInterface 
    {
        // Init template variables

        public SDGridChilds() 
		{
		}
		
		/// <summary>
		/// Child template that renders the grid layouts. CompileSDGridLayouts assigns a new
		/// instance on every RenderCode call.
		/// </summary>
		protected Template m_SDGridLayouts;
		
		/// <summary>
		/// Each instance gets its own table from the static factory, so values set on one grid
		/// template do not leak into another.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		
	

		
		/// <summary>
		/// The backing field is static, so setting DirectoryName through any instance changes it
		/// for every SDGridChilds instance. The same holds for the other static fields behind
		/// LanguageString, Description and TargetLanguage.
		/// </summary>
		private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
		
		
		public virtual string DirectoryName 
		{ 
			get 
			{ 
				return myDirectoryName; 
			} 
			set
			{
				myDirectoryName = value;
			}
		}
		
		
		public static string myLanguageString = "C#";
		
		public virtual string LanguageString 
		{ 
			get 
			{ 
				return myLanguageString; 
			} 
			set
			{
				myLanguageString = value;
			}
		}
		
		public static string myDescription = "Grid for Smart Device";
		
		public virtual string Description 
		{ 
			get 
			{ 
				return myDescription; 
			} 
			set
			{
				myDescription = value;
			}
		}
		
		public static string myTargetLanguage = "GX";
		
		public virtual string TargetLanguage 
		{ 
			get 
			{ 
				return myTargetLanguage; 
			} 
			set
			{
				myTargetLanguage = value;
			}
		}
		
		/// <summary>
		/// Replacing the table swaps out every stored property value at once. The typed properties
		/// below then read from the new table.
		/// </summary>
		public virtual PropertyTable PropertiesObject 
		{ 
			get 
			{ 
				return m_Properties; 
			} 
			set
			{
				m_Properties = value; 
			}
		}
		/// <summary>
		/// Stored under the key "gridElement". The key must match the name registered in
		/// CreatePropertiesTable and the name callers pass to SetProperty.
		/// </summary>
		[
		Description("")]
		public virtual UGridElement gridElement 
		{ 
			get
			{
				return (UGridElement)m_Properties["gridElement"];
			}
			set
			{
				m_Properties["gridElement"] = value;
			}
		}
		[
		Description("")]
		public virtual System.Xml.XmlNode gridNode 
		{ 
			get
			{
				return (System.Xml.XmlNode)m_Properties["gridNode"];
			}
			set
			{
				m_Properties["gridNode"] = value;
			}
		}
		/// <summary>
		/// Supplies the order options and action buttons that RenderCode writes. SDSelection builds
		/// it and shares the same instance with its other sub-templates.
		/// </summary>
		[
		Description("")]
		public virtual DktGridParameters dktParameters 
		{ 
			get
			{
				return (DktGridParameters)m_Properties["dktParameters"];
			}
			set
			{
				m_Properties["dktParameters"] = value;
			}
		}
		
		
		/// <summary>
		/// Discards all stored values by building a fresh table with the three registered
		/// properties and no values.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		
		private void CompileSDGridLayouts() 
		{
			m_SDGridLayouts = new Artech.TemplateEngine.SDGridLayouts();
		}
		// -------------------------- Proyect template ---------------------------------------- 

		public virtual void RenderCode(TextWriter writer) 
		{
			// The layouts child receives only the indent, gridElement and gridNode, not
			// dktParameters. It renders through the inherited Response, and m_NewLinePending is
			// passed by ref so the child's pending-newline state carries back into this template.
			CompileSDGridLayouts();if(m_SDGridLayouts != null) {
m_SDGridLayouts.SetProperty("IndentLevel", IndentLevel);
m_SDGridLayouts.SetProperty("gridElement", gridElement);
m_SDGridLayouts.SetProperty("gridNode", gridNode);
m_SDGridLayouts.Render(Response, ref m_NewLinePending);
}
// The order options are formatted by DktGridParameters itself and written verbatim before the
// filter section.
Write(writer, dktParameters.OrderOptions.OrdersSDFormat());
 
Write(writer, "\r\n");
System.Xml.XmlNode search;
System.Xml.XmlNodeList advancedSearchs;
// Both paths are relative to gridNode. SelectSingleNode returns null when there is no search node,
// and SelectNodes returns an empty list when there are no advanced attributes. The checks below
// rely on that.
search = gridNode.SelectSingleNode("filter/search");
advancedSearchs = gridNode.SelectNodes("filter/advancedSearch/attribute");
Write(writer, "<filter>\r\n");
// A search node that exists but has no "attribute" children is treated like a missing one and
// produces the self-closing "<search />".
if(search != null && search.SelectNodes("attribute").Count > 0) {

Write(writer, "\t");
 
Write(writer, "<search ");
 
Write(writer, "caption=\"");
Write(writer, Global.AttributeValue(search, "caption"));
 
Write(writer, "\" ");
 
Write(writer, "optionForIndividualFields=\"");
Write(writer, Global.AttributeValue(search, "optionForIndividualFields"));
 
Write(writer, "\" ");
 
Write(writer, "alwaysVisible=\"");
Write(writer, Global.AttributeValue(search, "alwaysVisible"));
 
Write(writer, "\" ");
 
Write(writer, "filterOperator=\"");
Write(writer, Global.AttributeValue(search, "filterOperator"));
 
Write(writer, "\" ");
 
Write(writer, "caseSensitive=\"");
Write(writer, Global.AttributeValue(search, "caseSensitive"));
 
Write(writer, "\">\r\n");

foreach(System.Xml.XmlNode attribute in search.SelectNodes("attribute")) {

Write(writer, "\t\t");
 
Write(writer, "<attribute ");
 
Write(writer, "attribute=\"");
// The emitted attribute reference is the GXType.Attribute value, a hyphen and the node's name. The
// same form is used for the advanced filter attributes.
Write(writer, Global.GXType.Attribute + "-" + Global.NodeName(attribute));
 
Write(writer, "\" ");
 
Write(writer, "description=\"");
Write(writer, Global.NodeDescription(attribute));
 
Write(writer, "\" />\r\n");
}
Write(writer, "\t");
 
Write(writer, "</search>\r\n");
} else {
Write(writer, "\t");
 
Write(writer, "<search />\r\n");
}
// With no advanced attributes, a self-closing "<advanced />" is written instead of an empty
// open/close pair.
if(advancedSearchs.Count == 0) {

Write(writer, "    ");
 
Write(writer, "<advanced />\r\n");
} else {
Write(writer, "\t");
 
Write(writer, "<advanced>\r\n");
foreach(System.Xml.XmlNode attribute in advancedSearchs) {
// Only the exact type value "Range" gets the begin/end range form. Any other value, including a
// missing type, falls through to the "Standard" form with a single default.
if(Global.AttributeValue(attribute,"type") == "Range") {

Write(writer, "\t\t");
 
Write(writer, "<filterAttribute ");
 
Write(writer, "attribute=\"");
Write(writer, Global.GXType.Attribute + "-" + Global.NodeName(attribute));
 
Write(writer, "\" ");
 
Write(writer, "description=\"");
Write(writer, Global.NodeDescription(attribute));
 
Write(writer, "\" type=\"Range\" ");
 
// The expression attribute is written only when the source value is non-empty. For example, an
// expression X>1 yields expression="X>1", while an empty one leaves just the separating space that
// follows.
Write(writer, Global.AttributeValue(attribute,"expression") != string.Empty ? "expression=\"" + Global.AttributeValue(attribute,"expression") + "\"": "");
 
Write(writer, " ");
 
Write(writer, "defaultBeginRange=\"");
Write(writer, Global.AttributeValue(attribute,"defaultBeginRange"));
 
Write(writer, "\" ");
 
Write(writer, "defaultEndRange=\"");
Write(writer, Global.AttributeValue(attribute,"defaultEndRange"));
 
Write(writer, "\" ");
 
Write(writer, "allValue=\"");
// The output name allValue is filled from the source attribute named "all".
Write(writer, Global.AttributeValue(attribute,"all"));
 
Write(writer, "\" />\r\n");
} else {

Write(writer, "\t\t");
 
Write(writer, "<filterAttribute ");
 
Write(writer, "attribute=\"");
Write(writer, Global.GXType.Attribute + "-" + Global.NodeName(attribute));
 
Write(writer, "\" ");
 
Write(writer, "description=\"");
Write(writer, Global.NodeDescription(attribute));
 
Write(writer, "\" ");
 
// The type is written as the literal "Standard" whatever the source type was, because this branch
// covers every non-Range type.
Write(writer, "type=\"Standard\" ");
 
Write(writer, Global.AttributeValue(attribute,"expression") != string.Empty ? "expression=\"" + Global.AttributeValue(attribute,"expression") + "\"": "");
 
Write(writer, " ");
 
Write(writer, "default=\"");
Write(writer, Global.AttributeValue(attribute,"default"));
 
Write(writer, "\" />\r\n");
}
}

Write(writer, "\t");
 
Write(writer, "</advanced>\r\n");
}

Write(writer, "</filter>\r\n");
// No action buttons produces a self-closing "<actions />". Otherwise each button's own ToForm text
// goes on its own tab-indented line.
if(dktParameters.AllActionButtons.Count == 0) {

Write(writer, "<actions />\r\n");
} else {
Write(writer, "<actions>\r\n");
foreach(ActionButton action in dktParameters.AllActionButtons) {

Write(writer, "\t");
 
Write(writer, action.ToForm());
 
Write(writer, "\r\n");
}

Write(writer, "</actions>\r\n");
}
			}
		// -------------------------- Free resources ---------------------------------------- 

		public virtual void DisposeDomain() 
		{
		}
		
		
		/// <summary>
		/// Registers the three typed properties (gridElement, gridNode and dktParameters) with
		/// empty extra fields. It is static so that the field initializer can call it.
		/// </summary>
		private static PropertyTable CreatePropertiesTable() 
		{
			PropertyTable properties = new PropertyTable();
			PropertySpec property;
			property = new PropertySpec("gridElement", typeof(UGridElement), "", "");
			properties.Properties.Add(property);
			
			property = new PropertySpec("gridNode", typeof(System.Xml.XmlNode), "", "");
			properties.Properties.Add(property);
			
			property = new PropertySpec("dktParameters", typeof(DktGridParameters), "", "");
			properties.Properties.Add(property);
			return properties;
		} 
		
		
		
    }
   
}

/*
 * Renders a Smart Device list element for one selection. It first builds a DktGridParameters from
 * selectionElement and selectionNode. It then runs four named templates from the pattern
 * definition path (SDGridEvents, SDGridRules, SDGridConditions and SDVariables) into separate
 * string buffers. Each result is escaped and written as an attribute value on the list element.
 * The grid body comes from SDGridChilds, which receives the same DktGridParameters instance, so
 * every template sees one parameter object for this selection.
 */
#pragma warning disable 1591

#region Imports
using System;
using System.IO;
using System.CodeDom.Compiler;
using System.ComponentModel;

using System.Drawing.Design;
using System.Text;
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
    public class SDSelection : Template, ITemplateInterface, ITemplateInfoInterface 
    {
        // Init template variables

        public SDSelection() 
		{
		}
		
		/// <summary>
		/// Child template for the list body. It is assigned a new instance each time
		/// CompileSDGridChilds runs.
		/// </summary>
		protected Template m_SDGridChilds;
		
		protected PropertyTable m_Properties = CreatePropertiesTable();
		
	

		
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
		
		public static string myDescription = "Selection for Smart Device";
		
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
		/// Set by SDLevels from the level's Selection. Its Instance is also used to build the grid
		/// parameters.
		/// </summary>
		[
		Description("")]
		public virtual SelectionElement selectionElement 
		{ 
			get
			{
				return (SelectionElement)m_Properties["selectionElement"];
			}
			set
			{
				m_Properties["selectionElement"] = value;
			}
		}
		[
		Description("")]
		public virtual System.Xml.XmlNode selectionNode 
		{ 
			get
			{
				return (System.Xml.XmlNode)m_Properties["selectionNode"];
			}
			set
			{
				m_Properties["selectionNode"] = value;
			}
		}
		
		
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		
		private void CompileSDGridChilds() 
		{
			m_SDGridChilds = new Artech.TemplateEngine.SDGridChilds();
		}
		// -------------------------- Proyect template ---------------------------------------- 

		public virtual void RenderCode(TextWriter writer) 
		{
			Artech.Common.Helpers.Templates.Generator.GeneratorParameters templateParameters;
DktGridParameters dktParameters;
// Built once per render for the Smart Device platform. The fourth constructor argument is passed
// as null, and this single object is shared by all four named templates and by SDGridChilds.
dktParameters = new DktGridParameters(selectionElement.Instance, selectionElement, selectionNode, null, Global.Platform.SmartDevice);System.Text.StringBuilder searchEventsOutput = new System.Text.StringBuilder(100);
// Each named template gets a freshly created and prepared parameter set, so properties set for one
// template are not visible to the next.
templateParameters = new Artech.Common.Helpers.Templates.Generator.GeneratorParameters();
Artech.Packages.Patterns.DefaultProvider.PrepareTemplateParameters(templateParameters);
templateParameters.Properties["gridElement"] = selectionElement;
templateParameters.Properties["gridNode"] = selectionNode;
templateParameters.Properties["dktParameters"] = dktParameters;
// The events template is the only one of the four that also receives gridElement and gridNode. Its
// output is collected into a buffer rather than the writer because it must be embedded as an
// attribute value.
Global.AppendTemplateOutput(searchEventsOutput, PuntoExe.Patterns.PXWorkWith.PXWorkWithPattern.Definition.DefinitionBasePath, "SDGridEvents", templateParameters);
string searchEvents;
// Escaping is needed because the generated text goes inside a double-quoted attribute of the list
// element.
searchEvents = Global.Escape(searchEventsOutput.ToString());System.Text.StringBuilder searchRulesOutput = new System.Text.StringBuilder(100);
templateParameters = new Artech.Common.Helpers.Templates.Generator.GeneratorParameters();
Artech.Packages.Patterns.DefaultProvider.PrepareTemplateParameters(templateParameters);
templateParameters.Properties["dktParameters"] = dktParameters;
// The rules template receives only dktParameters.
Global.AppendTemplateOutput(searchRulesOutput, PuntoExe.Patterns.PXWorkWith.PXWorkWithPattern.Definition.DefinitionBasePath, "SDGridRules", templateParameters);
string searchRules;
searchRules = Global.Escape(searchRulesOutput.ToString());System.Text.StringBuilder searchConditionsOutput = new System.Text.StringBuilder(100);
templateParameters = new Artech.Common.Helpers.Templates.Generator.GeneratorParameters();
Artech.Packages.Patterns.DefaultProvider.PrepareTemplateParameters(templateParameters);
templateParameters.Properties["dktParameters"] = dktParameters;
// The conditions template likewise receives only dktParameters.
Global.AppendTemplateOutput(searchConditionsOutput, PuntoExe.Patterns.PXWorkWith.PXWorkWithPattern.Definition.DefinitionBasePath, "SDGridConditions", templateParameters);
string searchConditions;
searchConditions = Global.Escape(searchConditionsOutput.ToString());System.Text.StringBuilder variablesOutput = new System.Text.StringBuilder(100);
templateParameters = new Artech.Common.Helpers.Templates.Generator.GeneratorParameters();
Artech.Packages.Patterns.DefaultProvider.PrepareTemplateParameters(templateParameters);
// The variables template gets the variable collection and template helper taken from
// dktParameters, not the parameters object itself.
templateParameters.Properties["objectVariables"] = dktParameters.Vars;
templateParameters.Properties["templateHelper"] = dktParameters.TemplateHelper;
Global.AppendTemplateOutput(variablesOutput, PuntoExe.Patterns.PXWorkWith.PXWorkWithPattern.Definition.DefinitionBasePath, "SDVariables", templateParameters);
string vars;
vars = Global.Escape(variablesOutput.ToString());
// All four generated texts are complete before the list element starts, so the element is written
// in one pass with its attributes in a fixed order.
Write(writer, "<list ");
 
Write(writer, "caption=\"");
Write(writer, Global.Escape(dktParameters.Caption));
 
Write(writer, "\" ");
 
Write(writer, "variables=\"");
Write(writer, vars);
 
Write(writer, "\" ");
 
Write(writer, "events=\"");
Write(writer, searchEvents);
 
Write(writer, "\" ");
 
Write(writer, "rules=\"");
Write(writer, searchRules);
 
Write(writer, "\" ");
 
Write(writer, "conditions=\"");
Write(writer, searchConditions);
 
Write(writer, "\" >\r\n");


// Passes the selection as gridElement and the same dktParameters instance, so the order options
// and action buttons that SDGridChilds writes come from the object used above.
CompileSDGridChilds();
if(m_SDGridChilds != null) {
m_SDGridChilds.SetProperty("IndentLevel", IndentLevel);
m_SDGridChilds.SetProperty("gridElement", selectionElement);
m_SDGridChilds.SetProperty("gridNode", selectionNode);
m_SDGridChilds.SetProperty("dktParameters", dktParameters);
m_SDGridChilds.Render(Response, ref m_NewLinePending);
}


// Closes the list after the grid body. No trailing newline is written.
Write(writer, "</list>");
			}
		// -------------------------- Free resources ---------------------------------------- 

		public virtual void DisposeDomain() 
		{
		}
		
		
		/// <summary>
		/// Registers selectionElement and selectionNode, the two inputs SDLevels sets for each
		/// level.
		/// </summary>
		private static PropertyTable CreatePropertiesTable() 
		{
			PropertyTable properties = new PropertyTable();
			PropertySpec property;
			property = new PropertySpec("selectionElement", typeof(SelectionElement), "", "");
			properties.Properties.Add(property);
			
			property = new PropertySpec("selectionNode", typeof(System.Xml.XmlNode), "", "");
			properties.Properties.Add(property);
			return properties;
		} 
		
		
		
    }
   
}

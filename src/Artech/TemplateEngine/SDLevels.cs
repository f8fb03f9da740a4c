/*
 * Main template that produces a complete pattern part for the Smart Device levels of a work-with
 * instance. It writes a fixed Part/Data header that opens a CDATA-wrapped instance document. It
 * then walks wwInstance.Levels alongside the XML form of the same pattern part. For each Smart
 * Device level it writes a level element and delegates to SDSelection and SDView, passing each the
 * level's object and the matching XML child node. It ends by closing the instance, CDATA and Part.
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
    public class SDLevels : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface 
    {
        // Init template variables

        public SDLevels() 
		{
		}
		
		/// <summary>
		/// Child templates for a level's selection and view. Each is reassigned with a new instance
		/// per level just before rendering.
		/// </summary>
		protected Template m_SDSelection;
		
		protected Template m_SDView;
		
		protected PropertyTable m_Properties = CreatePropertiesTable();
		
		/// <summary>
		/// Always true: this template produces the whole output rather than a fragment.
		/// </summary>
		public virtual bool IsMainTemplate 
		{ 
            get 
            {
                return true;
            } 
        } 
	

		
		/// <summary>
		/// Static backing field, so setting DirectoryName on any instance changes it for all
		/// SDLevels instances.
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
		
		public static string myDescription = "Levels for Smart Device";
		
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
		/// The only input. Both its Levels collection and its pattern part's XML are read during
		/// rendering.
		/// </summary>
		[
		Description("")]
		public virtual PuntoExe.Patterns.PXWorkWith.PXWorkWithInstance wwInstance 
		{ 
			get
			{
				return (PuntoExe.Patterns.PXWorkWith.PXWorkWithInstance)m_Properties["wwInstance"];
			}
			set
			{
				m_Properties["wwInstance"] = value;
			}
		}
		
		
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		
		private void CompileSDSelection() 
		{
			m_SDSelection = new Artech.TemplateEngine.SDSelection();
		}
		
		private void CompileSDView() 
		{
			m_SDView = new Artech.TemplateEngine.SDView();
		}
		// -------------------------- Proyect template ---------------------------------------- 

		public virtual void RenderCode(TextWriter writer) 
		{
			// Fixed header written before any level. The verbatim string keeps its line breaks and
			// tabs, and doubled quotes become single quotes in the output.
			Write(writer, @"<Part type=""a51ced48-7bee-0001-ab12-04e9e32123d1"">
	<Data Pattern=""15cf49b5-fc38-4899-91b5-395d02d79889"" Version=""0.12.0""><![CDATA[<?xml version=""1.0"" encoding=""utf-16""?>
		<instance>
			<notifications />
");

System.Xml.XmlDocument xmlDocument;
// The XML form of the pattern part supplies the per-level nodes that are handed to the child
// templates next to the level objects.
xmlDocument = wwInstance.PatternInstace.PatternPart.ToXmlDocument();
int levelOrdinal;
// The ordinal counts every level, including ones skipped below, so it stays aligned with the
// position of the level element in the XML document.
levelOrdinal = 0;
foreach(PuntoExe.Patterns.PXWorkWith.LevelElement level in wwInstance.Levels) {
levelOrdinal = levelOrdinal + 1;
if(level.Platform == "Smart Device") {
System.Xml.XmlNode levelNode;
// XPath positions start at 1, so incrementing before use maps the first level to level[1]. For
// example, the third level in Levels uses "/instance/level[3]" even if the first two were not
// Smart Device levels.
levelNode = xmlDocument.SelectSingleNode("/instance/level[" + levelOrdinal.ToString() + "]");

Write(writer, "\t\t\t");
 
Write(writer, "<level ");
 
Write(writer, "id=\"");
// A new GUID is generated on every render, so level ids differ between runs even for unchanged
// input.
Write(writer, System.Guid.NewGuid());
 
Write(writer, "\" ");
 
Write(writer, "name=\"");
// Name and description are escaped because they are placed inside double-quoted attribute values.
Write(writer, PuntoExe.Patterns.PXTools.Helper.Global.Escape(level.Name));
 
Write(writer, "\" ");
 
Write(writer, "description=\"");
Write(writer, PuntoExe.Patterns.PXTools.Helper.Global.Escape(level.Description));
 
Write(writer, "\">\r\n");

// Selection and view are each optional. Their sub-templates are rendered only when the level has
// them, and each receives the like-named child node of this level's XML node.
if(level.Selection != null) {
CompileSDSelection();
if(m_SDSelection != null) {
m_SDSelection.SetProperty("IndentLevel", IndentLevel);
m_SDSelection.SetProperty("selectionElement", level.Selection);
m_SDSelection.SetProperty("selectionNode", levelNode.SelectSingleNode("selection"));
m_SDSelection.Render(Response, ref m_NewLinePending);
}
}
if(level.View != null) {
CompileSDView();
if(m_SDView != null) {
m_SDView.SetProperty("IndentLevel", IndentLevel);
m_SDView.SetProperty("viewElement", level.View);
m_SDView.SetProperty("viewNode", levelNode.SelectSingleNode("view"));
m_SDView.Render(Response, ref m_NewLinePending);
}
}

Write(writer, "\t\t\t");
 
Write(writer, "</level>\r\n");
}
}

Write(writer, "\t\t");
 
// Closes the instance element, the CDATA section opened in the header, Data and Part, in that
// order.
Write(writer, "</instance>]]>\r\n\t</Data>\r\n    <Properties />\r\n</Part>");
			}
		// -------------------------- Free resources ---------------------------------------- 

		public virtual void DisposeDomain() 
		{
		}
		
		
		/// <summary>
		/// Registers the single wwInstance property.
		/// </summary>
		private static PropertyTable CreatePropertiesTable() 
		{
			PropertyTable properties = new PropertyTable();
			PropertySpec property;
			property = new PropertySpec("wwInstance", typeof(PuntoExe.Patterns.PXWorkWith.PXWorkWithInstance), "", "");
			properties.Properties.Add(property);
			return properties;
		} 
		
		
		
    }
   
}

/*
 * Renders one section as a `<section>` XML element for the `Global.Platform.SmartDevice` platform.
 * RenderCode builds a DktGridParameters from the `sectionElement` and `sectionNode` properties. It
 * runs the `SDGridEvents`, `SDGridRules`, `SDGridConditions` and `SDVariables` templates, escapes
 * each result and writes it as an attribute value. An SDGridChilds template then renders the
 * section body before the closing tag. Inputs live in a PropertyTable keyed by property name, so
 * both properties must be set before RenderCode runs.
 */
using System;
using System.Xml;
using System.Text;
using System.ComponentModel;
using System.IO;
using Artech.PackageUtilities.Providers;
using Artech.Common.Helpers;
using Artech.Common.Helpers.Strings;
using Artech.Common.Helpers.Types;
using Artech.Helper;
using Artech.Helper.Error;
using Artech.Helper.Properties;
using Artech.Template;
using Artech.Template.Base;
using Artech.Template.Base.Exceptions;
using Artech.Template.Base.Types;
using PuntoExe.Patterns.PXTools;
using PuntoExe.Patterns.PXTools.Helper;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXWorkWith.Helpers;
using Artech.Common.Helpers.Templates.Generator;
using Artech.Architecture.Common.Services;
using Artech.Packages.Patterns;

namespace Artech.TemplateEngine
{
	/// <summary>
	/// Both section inputs live in `m_Properties`, while the descriptive metadata is kept in static
	/// fields.
	/// </summary>
	[Serializable()]
	public class SDSectionGrid : Template, ITemplateInterface, ITemplateInfoInterface
	{
		/// <summary>
		/// Replaced with a new SDGridChilds by CompileSDGridChilds on every RenderCode call, so no
		/// child state carries over between renders.
		/// </summary>
		protected Artech.Template.Base.Template m_SDGridChilds;

		/// <summary>
		/// Declares the two typed inputs; the `sectionElement` and `sectionNode` accessors index
		/// the table by these exact names, so renaming one side breaks the lookup.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable propertiesInner = new PropertyTable();
			PropertySpec property;
			property = new PropertySpec("sectionElement", typeof(SectionElement), "", "");
			propertiesInner.Properties.Add(property);
			property = new PropertySpec("sectionNode", typeof(System.Xml.XmlNode), "", "");
			propertiesInner.Properties.Add(property);
			return (propertiesInner);
		}

		/// <summary>
		/// Initialised per instance, so each template starts with its own empty inputs.
		/// </summary>
		protected PropertyTable m_Properties = SDSectionGrid.CreatePropertiesTable();

		private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString = @"C#";
		public static string myDescription = @"Selection for Smart Device";
		public static string myTargetLanguage = @"GX";

		/// <summary>
		/// The setters on this and the next three properties write static fields, so a change made
		/// through one instance is seen by every SDSectionGrid.
		/// </summary>
		public virtual string DirectoryName
		{
			get
			{
					return(myDirectoryName);
			}

			set
			{
					myDirectoryName = value;
			}
		}

		public virtual string LanguageString
		{
			get
			{
					return(myLanguageString);
			}

			set
			{
					myLanguageString = value;
			}
		}

		public virtual string Description
		{
			get
			{
					return(myDescription);
			}

			set
			{
					myDescription = value;
			}
		}

		public virtual string TargetLanguage
		{
			get
			{
					return(myTargetLanguage);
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
					return(this.m_Properties);
			}

			set
			{
					this.m_Properties = value;
			}
		}

		[Description("")]
		public virtual SectionElement sectionElement
		{
			get
			{
					return((SectionElement)(this.m_Properties["sectionElement"]));
			}

			set
			{
					this.m_Properties["sectionElement"] = value;
			}
		}

		[Description("")]
		public virtual System.Xml.XmlNode sectionNode
		{
			get
			{
					return((System.Xml.XmlNode)(this.m_Properties["sectionNode"]));
			}

			set
			{
					this.m_Properties["sectionNode"] = value;
			}
		}

		/// <summary>
		/// Replaces the table outright, discarding any `sectionElement` or `sectionNode` values set
		/// earlier.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			this.m_Properties = CreatePropertiesTable();
		}

		private void CompileSDGridChilds()
		{
			this.m_SDGridChilds = new SDGridChilds();
		}

		public virtual void RenderCode(System.IO.TextWriter writer)
		{
		// One parameter object is shared by all four template runs and by the child template, so
		// they all work from the same grid parameters.
		DktGridParameters dktParameters = new DktGridParameters(sectionElement.Instance, sectionElement, sectionNode, null, Global.Platform.SmartDevice);

		GeneratorParameters parameters;
		StringBuilder sbGridEvents = new StringBuilder(100);

		// Each template run gets a freshly prepared GeneratorParameters, so keys set for one
		// template are not seen by the next.
		parameters = new GeneratorParameters();
		DefaultProvider.PrepareTemplateParameters(parameters);
		parameters.Properties["gridElement"] = sectionElement;
		parameters.Properties["gridNode"] = sectionNode;
		parameters.Properties["dktParameters"] = dktParameters;
		Global.AppendTemplateOutput(sbGridEvents, PXWorkWithPattern.Definition.DefinitionBasePath, "SDGridEvents", parameters);
		// Escaped because the text ends up between the double quotes of the `events` attribute;
		// the same applies to the rules, conditions and variables strings.
		string strGridEvents = Global.Escape(sbGridEvents.ToString());
		StringBuilder sbGridRules = new StringBuilder(100);
		parameters = new GeneratorParameters();
		DefaultProvider.PrepareTemplateParameters(parameters);
		parameters.Properties["dktParameters"] = dktParameters;
		Global.AppendTemplateOutput(sbGridRules, PXWorkWithPattern.Definition.DefinitionBasePath, "SDGridRules", parameters);
		string strGridRules = Global.Escape(sbGridRules.ToString());

		StringBuilder sbGridConditions = new StringBuilder(100);
		parameters = new GeneratorParameters();
		DefaultProvider.PrepareTemplateParameters(parameters);
		parameters.Properties["dktParameters"] = dktParameters;
		Global.AppendTemplateOutput(sbGridConditions, PXWorkWithPattern.Definition.DefinitionBasePath, "SDGridConditions", parameters);
		string strGridConditions = Global.Escape(sbGridConditions.ToString());
		StringBuilder sbVariables = new StringBuilder(100);

		parameters = new GeneratorParameters();
		DefaultProvider.PrepareTemplateParameters(parameters);
		parameters.Properties["objectVariables"] = dktParameters.Vars;
		parameters.Properties["templateHelper"] = dktParameters.TemplateHelper;
		Global.AppendTemplateOutput(sbVariables, PXWorkWithPattern.Definition.DefinitionBasePath, "SDVariables", parameters);
		string strVariables = Global.Escape(sbVariables.ToString());
		// Stays empty unless the node has an `image` attribute. For example, `image="Logo"` yields
		// `image="<Global.GXType.Image>-Logo"`.
		string image = "";
		if (Global.AttributeValue(sectionNode, "image") != string.Empty) {
			image = "image=\"" + Global.GXType.Image + "-" + Global.AttributeValue(sectionNode, "image") + "\"";
		}

			
			// The caption is wrapped in single quotes inside the double-quoted attribute, giving
			// `caption="'Name'"`.
			Write(writer, @"<section caption=""'");
			Write(writer, sectionElement.Name);
			Write(writer, @"'"" code=""");
			Write(writer, sectionElement.Code);
			Write(writer, @""" variables=""");
			Write(writer, strVariables);
			Write(writer, @""" events=""");
			Write(writer, strGridEvents);
			Write(writer, @""" rules=""");
			Write(writer, strGridRules);
			Write(writer, @""" conditions=""");
			Write(writer, strGridConditions);
			Write(writer, @""" ");
			Write(writer, image);
			Write(writer, @">
");

		// The child template receives the current IndentLevel and the same dktParameters. It
		// renders into Response, sharing `m_NewLinePending` so pending-newline state carries
		// across.
		CompileSDGridChilds();
		if (m_SDGridChilds != null)
		{
			m_SDGridChilds.SetProperty("IndentLevel", IndentLevel);
			m_SDGridChilds.SetProperty("gridElement", sectionElement);
			m_SDGridChilds.SetProperty("gridNode", sectionNode);
			m_SDGridChilds.SetProperty("dktParameters", dktParameters);
			m_SDGridChilds.Render(Response, ref m_NewLinePending);
		}
			// Written only after the children render, so their output nests inside the section
			// element.
			Write(writer, @"</section>");
		}
		public virtual void DisposeDomain()
		{
		}
}
}

/*
 * Renders one tabular section of a smart device pattern part as a section element. Its variables,
 * events, rules and conditions attributes hold the escaped output of four named sub-templates, and
 * its nested content follows. RenderCode builds one DktTabTabularParameters from the section
 * element and node and hands it to each sub-template through a fresh GeneratorParameters. After
 * writing the opening tag, it passes the same parameters to an SDSectionTabularChilds instance,
 * which renders the layouts and actions before the closing tag. sectionElement and sectionNode
 * must be set before rendering.
 */
namespace Artech.TemplateEngine {
    using System;
    using System.Xml;
    using System.Text;
    using System.IO;
    using System.Security;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Resources;
    using System.ComponentModel;
    using Artech.Helper;
    using PuntoExe.Patterns.PXWorkWith;
    using PuntoExe.Patterns.PXTools.Helper;
    using Artech.Common.Helpers;
    using Artech.Common.Helpers.Templates.Generator;
    using Artech.Packages.Patterns;
    using PuntoExe.Patterns.PXWorkWith.Helpers;

    [global::System.Serializable()]
    public partial class SDSectionTabular : Template, ITemplateInterface, ITemplateInfoInterface {
        /// <summary>
        /// These four descriptive values are static, so a setter called on any instance changes
        /// them for every instance of this class.
        /// </summary>
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Selection for Smart Device";
        public static string myTargetLanguage = "GX";

        protected Template m_SDGridChilds;
        protected Template m_SDSectionTabularChilds;
        /// <summary>
        /// Holds the values behind the typed properties below, keyed by name; each instance starts
        /// with its own table from CreatePropertiesTable.
        /// </summary>
        protected PropertyTable m_Properties = CreatePropertiesTable();

        #region ITemplateInfoInterface

        public SDSectionTabular() {}

        public virtual string DirectoryName {
            get {
                return myDirectoryName;
            }
            set {
                myDirectoryName = value;
            }
        }

        public virtual string LanguageString {
            get {
                return myLanguageString;
            }
            set {
                myLanguageString = value;
            }
        }

        public virtual string Description {
            get {
                return myDescription;
            }
            set {
                myDescription = value;
            }
        }
        public virtual string TargetLanguage {
            get {
                return myTargetLanguage;
            }
            set {
                myTargetLanguage = value;
            }
        }

        #endregion

        #region ITemplateInterface

        public virtual PropertyTable PropertiesObject {
            get {
                return m_Properties;
            }
            set {
                m_Properties = value;
            }
        }

        /// <summary>
        /// Read from the property table and cast, so the value stored under "sectionElement" must
        /// be a SectionElement or null; RenderCode uses its Instance, Name and Code.
        /// </summary>
        [Description("")]
		public virtual SectionElement sectionElement {
            get {
                return ((SectionElement)(m_Properties["sectionElement"]));
            }
            set {
                m_Properties["sectionElement"] = value;
            }
        }

        /// <summary>
        /// The XML node of the section; RenderCode reads its image attribute and passes the node to
        /// the events sub-template and to the child.
        /// </summary>
        [Description("")]
		public virtual XmlNode sectionNode {
            get {
                return ((XmlNode)(m_Properties["sectionNode"]));
            }
            set {
                m_Properties["sectionNode"] = value;
            }
        }

        public virtual void CreateEmptyPropertiesTable() {
            m_Properties = CreatePropertiesTable();
        }

        private void CompileSDGridChilds() {
            m_SDGridChilds = new SDGridChilds();
        }

        private void CompileSDSectionTabularChilds() {
            m_SDSectionTabularChilds = new SDSectionTabularChilds();
        }

        #endregion
        public virtual void RenderCode(TextWriter writer) {
			// One parameters object, built with no layout node, is shared by the variables,
			// events, rules and conditions sub-templates and by the child template, so all of them
			// see the same Vars, TemplateHelper and action buttons.
			DktTabTabularParameters _dktParameters = new DktTabTabularParameters(this.sectionElement.Instance,this.sectionElement,this.sectionNode,null,Global.Platform.SmartDevice);
			
			StringBuilder variablesOutput = new StringBuilder(100);
			// Each sub-template gets a new GeneratorParameters prepared by DefaultProvider, so a
			// property set for one, such as sectionElement for the events, does not reach the
			// next.
			GeneratorParameters genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["objectVariables"] = _dktParameters.Vars;
			genParameters.Properties["templateHelper"] = _dktParameters.TemplateHelper;
			Global.AppendTemplateOutput(variablesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDVariables", genParameters);
			// The output is passed through Global.Escape before it is placed between the double
			// quotes of the variables attribute; events, rules and conditions go through the same
			// step.
			string variables = Global.Escape(variablesOutput.ToString());

			StringBuilder eventsOutput = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["sectionElement"] = this.sectionElement;
			genParameters.Properties["sectionNode"] = this.sectionNode;
			genParameters.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(eventsOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDSectionTabularEvents", genParameters);
			string events = Global.Escape(eventsOutput.ToString());

			StringBuilder rulesOutput = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(rulesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDSectionTabularRules", genParameters);
			string rules = Global.Escape(rulesOutput.ToString());

			StringBuilder conditionsOutput = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(conditionsOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDSectionTabularConditions", genParameters);
			string conditions = Global.Escape(conditionsOutput.ToString());
			
			string myImageAttribute = "";
			// Written only when the section node has a non-empty image attribute: for image="Logo"
			// it becomes image=" followed by the value of Global.GXType.Image, a hyphen and Logo.
			// Otherwise nothing is written and the tag keeps a space before its closing bracket.
			if (Global.AttributeValue(this.sectionNode, "image") != string.Empty) myImageAttribute = string.Format(@"image=""{0}-{1}""", Global.GXType.Image, Global.AttributeValue(this.sectionNode, "image"));
		
            // The caption is wrapped in single quotes inside the double-quoted attribute, so a
            // section named Orders gives caption="'Orders'", while code carries the element's Code
            // without single quotes.
            this.Write(writer, @"<section caption=""'");
            this.Write(writer, this.sectionElement.Name);
            this.Write(writer, @"'"" code=""");
            this.Write(writer, this.sectionElement.Code);
            this.Write(writer, @""" variables=""");
            this.Write(writer, variables);
            this.Write(writer, @""" events=""");
            this.Write(writer, events);
            this.Write(writer, @""" rules=""");
            this.Write(writer, rules);
            this.Write(writer, @""" conditions=""");
            this.Write(writer, conditions);
            this.Write(writer, @""" ");
            this.Write(writer, myImageAttribute );
            this.Write(writer, ">\r\n");
			// The child renders to this.Response, not to writer, and shares m_NewLinePending by
			// reference; it runs between the write of the opening tag and the write of the closing
			// tag.
			this.CompileSDSectionTabularChilds();
			if (this.m_SDSectionTabularChilds != null) {
				this.m_SDSectionTabularChilds.SetProperty("IndentLevel", this.IndentLevel);
				this.m_SDSectionTabularChilds.SetProperty("sectionElement", this.sectionElement);
				this.m_SDSectionTabularChilds.SetProperty("sectionNode", this.sectionNode);
				// dktParameters is not declared in this template's property table, but it is
				// declared by SDSectionTabularChilds, which reads its action buttons.
				this.m_SDSectionTabularChilds.SetProperty("dktParameters", _dktParameters);
				this.m_SDSectionTabularChilds.Render(this.Response, ref m_NewLinePending);
			}
            this.Write(writer, "</section>");
        }

        public virtual void DisposeDomain() {}

        /// <summary>
        /// Create a new instance of the PropertyTable
        /// </summary>
        private static PropertyTable CreatePropertiesTable() {
            // Declares sectionElement and sectionNode, the two values RenderCode reads before it
            // builds its parameters.
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propertySpec;
            propertySpec = new PropertySpec("sectionElement", typeof(PuntoExe.Patterns.PXWorkWith.SectionElement), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("sectionNode", typeof(System.Xml.XmlNode), "", "");
            propertyTable.Properties.Add(propertySpec);
            return propertyTable;
        }
    }
}

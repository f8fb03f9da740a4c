/*
 * Renders a transaction of the pattern instance as a smart device section element. Its variables,
 * events and rules attributes are filled from escaped sub-template output, and SDTransactionChilds
 * renders the layouts and actions inside it. RenderCode builds one DktTransactionParameters from
 * the transaction element's instance and name and shares it with the sub-templates and the child.
 * Unlike a tabular section, no conditions or image attribute is written. transactionElement and
 * transactionNode must be set before rendering.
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
    public partial class SDTransaction : Template, ITemplateInterface, ITemplateInfoInterface {
        /// <summary>
        /// Static, so a setter on any instance changes the value for the whole class.
        /// </summary>
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Selection for Smart Device";
        public static string myTargetLanguage = "GX";

        protected Template m_SDTransactionChilds;
        protected PropertyTable m_Properties = CreatePropertiesTable();

        #region ITemplateInfoInterface

        public SDTransaction() {}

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

        [Description("")]
		public virtual TransactionElement transactionElement {
            get {
                return ((TransactionElement)(m_Properties["transactionElement"]));
            }
            set {
                m_Properties["transactionElement"] = value;
            }
        }

        [Description("")]
		public virtual XmlNode transactionNode {
            get {
                return ((XmlNode)(m_Properties["transactionNode"]));
            }
            set {
                m_Properties["transactionNode"] = value;
            }
        }

        public virtual void CreateEmptyPropertiesTable() {
            m_Properties = CreatePropertiesTable();
        }

        private void CompileSDTransactionChilds() {
            m_SDTransactionChilds = new SDTransactionChilds();
        }

        #endregion
        public virtual void RenderCode(TextWriter writer) {
			// Built with the element's name rather than the element itself, and with no layout
			// node. The same object goes to the events and rules sub-templates, to the variables
			// sub-template through its TemplateHelper, and to the child.
			DktTransactionParameters _dktParameters = new DktTransactionParameters(this.transactionElement.Instance,this.transactionElement.Name,this.transactionNode,null,Global.Platform.SmartDevice);
			
			StringBuilder eventsOutput = new StringBuilder(100);
			// A new GeneratorParameters is prepared for each sub-template, so values set for the
			// events template, such as transactionElement, do not reach rules or variables.
			GeneratorParameters genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["transactionElement"] = this.transactionElement;
			genParameters.Properties["transactionNode"] = this.transactionNode;
			genParameters.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(eventsOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDTransactionEvents", genParameters);
			// Escaped before being placed between double quotes in the section tag; rules and
			// variables go through the same step.
			string events = Global.Escape(eventsOutput.ToString());

			StringBuilder rulesOutput = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(rulesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDTransactionRules", genParameters);
			string rules = Global.Escape(rulesOutput.ToString());

			// Variables are generated last but written first in the tag; only templateHelper is
			// passed here, with no objectVariables.
			StringBuilder variablesOutput = new StringBuilder(100);
			genParameters = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(genParameters);
			genParameters.Properties["templateHelper"] = _dktParameters.TemplateHelper;
			Global.AppendTemplateOutput(variablesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDVariables", genParameters);
			string variables = Global.Escape(variablesOutput.ToString());
			
            // Both caption and code come from the element's Name, with the caption wrapped in
            // single quotes: a transaction named Customer gives caption="'Customer'"
            // code="Customer".
            this.Write(writer, @"<section caption=""'");
            this.Write(writer, this.transactionElement.Name);
            this.Write(writer, @"'"" code=""");
            this.Write(writer, this.transactionElement.Name);
            this.Write(writer, @""" variables=""");
            this.Write(writer, variables);
            this.Write(writer, @""" events=""");
            this.Write(writer, events);
            this.Write(writer, @""" rules=""");
            this.Write(writer, rules);
            this.Write(writer, "\">\r\n");
			// The child writes to this.Response with m_NewLinePending shared by reference; it runs
			// between the write of the opening tag and the write of the closing tag.
			this.CompileSDTransactionChilds();
			if (this.m_SDTransactionChilds != null) {
				this.m_SDTransactionChilds.SetProperty("IndentLevel", this.IndentLevel);
				this.m_SDTransactionChilds.SetProperty("transactionElement", this.transactionElement);
				this.m_SDTransactionChilds.SetProperty("transactionNode", this.transactionNode);
				// dktParameters is declared by SDTransactionChilds, which reads its action
				// buttons; if it is left unset, the child throws when it reads AllActionButtons.
				this.m_SDTransactionChilds.SetProperty("dktParameters", _dktParameters);
				this.m_SDTransactionChilds.Render(this.Response, ref m_NewLinePending);
			}
            this.Write(writer, "</section>");
        }

        public virtual void DisposeDomain() {}

        /// <summary>
        /// Create a new instance of the PropertyTable
        /// </summary>
        private static PropertyTable CreatePropertiesTable() {
            // Declares the two values RenderCode reads before it builds its parameters.
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propertySpec;
            propertySpec = new PropertySpec("transactionElement", typeof(PuntoExe.Patterns.PXWorkWith.TransactionElement), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("transactionNode", typeof(System.Xml.XmlNode), "", "");
            propertyTable.Properties.Add(propertySpec);
            return propertyTable;
        }
    }
}

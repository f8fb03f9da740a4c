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
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Selection for Smart Device";
        public static string myTargetLanguage = "GX";

        protected Template m_SDGridChilds;
        protected Template m_SDSectionTabularChilds;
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

        [Description("")]
		public virtual SectionElement sectionElement {
            get {
                return ((SectionElement)(m_Properties["sectionElement"]));
            }
            set {
                m_Properties["sectionElement"] = value;
            }
        }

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
			DktTabTabularParameters _dktParameters = new DktTabTabularParameters(this.sectionElement.Instance,this.sectionElement,this.sectionNode,(XmlNode)null,Global.Platform.SmartDevice);
			
			StringBuilder variablesOutput = new StringBuilder(100);
			GeneratorParameters g = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(g);
			g.Properties["objectVariables"] = _dktParameters.Vars;
			g.Properties["templateHelper"] = _dktParameters.TemplateHelper;
			Global.AppendTemplateOutput(variablesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDVariables", g);
			string variables = Global.Escape(variablesOutput.ToString());

			StringBuilder eventsOutput = new StringBuilder(100);
			g = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(g);
			g.Properties["sectionElement"] = this.sectionElement;
			g.Properties["sectionNode"] = this.sectionNode;
			g.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(eventsOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDSectionTabularEvents", g);
			string events = Global.Escape(eventsOutput.ToString());

			StringBuilder rulesOutput = new StringBuilder(100);
			g = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(g);
			g.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(rulesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDSectionTabularRules", g);
			string rules = Global.Escape(rulesOutput.ToString());

			StringBuilder conditionsOutput = new StringBuilder(100);
			g = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(g);
			g.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(conditionsOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDSectionTabularConditions", g);
			string conditions = Global.Escape(conditionsOutput.ToString());
			
			string myImageAttribute = "";
			if (Global.AttributeValue(this.sectionNode, "image") != string.Empty) myImageAttribute = string.Format(@"image=""{0}-{1}""", Global.GXType.Image, Global.AttributeValue(this.sectionNode, "image"));
		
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
			this.CompileSDSectionTabularChilds();
			if (this.m_SDSectionTabularChilds != null) {
				this.m_SDSectionTabularChilds.SetProperty("IndentLevel", this.IndentLevel);
				this.m_SDSectionTabularChilds.SetProperty("sectionElement", this.sectionElement);
				this.m_SDSectionTabularChilds.SetProperty("sectionNode", this.sectionNode);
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
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propertySpec;
            propertySpec = new PropertySpec("sectionElement", typeof(PuntoExe.Patterns.PXWorkWith.SectionElement), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("sectionNode", typeof(System.Xml.XmlNode), "", "");
            propertyTable.Properties.Add(propertySpec);
            return propertyTable;
        }
    }

    [global::System.Serializable()]
    public partial class SDSectionTabularChilds : Template, ITemplateInterface, ITemplateInfoInterface {
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Grid for Smart Device";
        public static string myTargetLanguage = "GX";

        protected Template m_SDSectionTabularLayouts;
        protected PropertyTable m_Properties = CreatePropertiesTable();

        #region ITemplateInfoInterface

        public SDSectionTabularChilds() {}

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
		public virtual SectionElement sectionElement {
            get {
                return ((SectionElement)(m_Properties["sectionElement"]));
            }
            set {
                m_Properties["sectionElement"] = value;
            }
        }

        [Description("")]
		public virtual XmlNode sectionNode {
            get {
                return ((XmlNode)(m_Properties["sectionNode"]));
            }
            set {
                m_Properties["sectionNode"] = value;
            }
        }

        [Description("")]
		public virtual DktTabTabularParameters dktParameters {
            get {
                return ((DktTabTabularParameters)(m_Properties["dktParameters"]));
            }
            set {
                m_Properties["dktParameters"] = value;
            }
        }

        public virtual void CreateEmptyPropertiesTable() {
            m_Properties = CreatePropertiesTable();
        }

        private void CompileSDSectionTabularLayouts() {
            m_SDSectionTabularLayouts = new SDSectionTabularLayouts();
        }

        #endregion
        public virtual void RenderCode(TextWriter writer) {
            this.CompileSDSectionTabularLayouts();
			if (this.m_SDSectionTabularLayouts != null) {
				this.m_SDSectionTabularLayouts.SetProperty("IndentLevel", this.IndentLevel);
				this.m_SDSectionTabularLayouts.SetProperty("sectionElement", this.sectionElement);
				this.m_SDSectionTabularLayouts.SetProperty("sectionNode", this.sectionNode);
				this.m_SDSectionTabularLayouts.Render(this.Response, ref m_NewLinePending);
			}
			if (this.dktParameters.AllActionButtons.Count == 0) {
                this.Write(writer, "<actions />\r\n");
			} else {
				this.Write(writer, "<actions>\r\n");
				foreach (ActionButton _button in this.dktParameters.AllActionButtons) {
                    this.Write(writer, "\t");
                    this.Write(writer, _button.ToForm());
                    this.Write(writer, "\r\n");

				}
                this.Write(writer, "</actions>\r\n");
			}
        }

        public virtual void DisposeDomain() {}

        /// <summary>
        /// Create a new instance of the PropertyTable
        /// </summary>
        private static PropertyTable CreatePropertiesTable() {
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propertySpec;
            propertySpec = new PropertySpec("sectionElement", typeof(PuntoExe.Patterns.PXWorkWith.SectionElement), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("sectionNode", typeof(System.Xml.XmlNode), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("dktParameters", typeof(PuntoExe.Patterns.PXWorkWith.Helpers.DktTabTabularParameters), "", "");
            propertyTable.Properties.Add(propertySpec);
            return propertyTable;
        }
    }

    [global::System.Serializable()]
    public partial class SDSectionTabularLayouts : Template, ITemplateInterface, ITemplateInfoInterface {
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Selection and Grid Tab Web Form";
        public static string myTargetLanguage = "GX";

        protected Template m_SDFixedData;
        protected PropertyTable m_Properties = CreatePropertiesTable();

        #region ITemplateInfoInterface

        public SDSectionTabularLayouts() {}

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
		public virtual SectionElement sectionElement {
            get {
                return ((SectionElement)(m_Properties["sectionElement"]));
            }
            set {
                m_Properties["sectionElement"] = value;
            }
        }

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

        private void CompileSDFixedData() {
            m_SDFixedData = new SDFixedData();
        }

        #endregion
        public virtual void RenderCode(TextWriter writer) {
			foreach (XmlNode _layoutNode in this.sectionNode.SelectNodes("layouts/layout")) {
				DktTabTabularParameters _dktParameters = new DktTabTabularParameters(this.sectionElement.Instance, this.sectionElement, this.sectionNode, _layoutNode,Global.Platform.SmartDevice);
				string _layoutAttributes = Global.GetLayoutAttributes(_layoutNode);

                this.Write(writer, @"<layout id=""");
                this.Write(writer, System.Guid.NewGuid());
                this.Write(writer, @""" ");
                this.Write(writer, _layoutAttributes);
                this.Write(writer, ">\r\n");
				_dktParameters.TemplateHelper.OpenSDLayoutForm(_layoutNode);
				TemplateHelperFormResult _fp;
				for (_fp = _dktParameters.TemplateHelper.NextFormElement(); _fp.ElementType != TemplateElementType.End; _fp = _dktParameters.TemplateHelper.NextFormElement()) {
                    this.Write(writer, _fp.FormPrevious);
                    this.Write(writer, "\r\n");
					switch (_fp.ElementType) {
						case TemplateElementType.FixedForm:
							XmlNode _attributesNode = _dktParameters.LayoutNode.SelectSingleNode("attributes");
							this.CompileSDFixedData();
							if (this.m_SDFixedData != null) {
								this.m_SDFixedData.SetProperty("sectionElement", this.sectionElement);
								this.m_SDFixedData.SetProperty("sectionNode", this.sectionNode);
								this.m_SDFixedData.SetProperty("IndentLevel", this.IndentLevel);
								this.m_SDFixedData.SetProperty("FixedAttributesNode", _attributesNode);
								this.m_SDFixedData.SetProperty("mainNode", _dktParameters.LayoutNode);
								this.m_SDFixedData.SetProperty("FormCaption", "FixedData");
								this.m_SDFixedData.SetProperty("ParameterList", _dktParameters.ParameterList);
								this.m_SDFixedData.SetProperty("KBModel", _dktParameters.KBModel);
								this.m_SDFixedData.Render(this.Response, ref m_NewLinePending);
							}
							break;
					}
				}
                this.Write(writer, _fp.FormPrevious);
                this.Write(writer, "\r\n\t");
                this.Write(writer, "<actionBar>\r\n");
                this.Write(writer, _dktParameters.AllActionButtons.ToMenuOptions());
                this.Write(writer, "\r\n\t");
                this.Write(writer, "</actionBar>\r\n</layout>\r\n");

			}
        }

        public virtual void DisposeDomain() {}

        /// <summary>
        /// Create a new instance of the PropertyTable
        /// </summary>
        private static PropertyTable CreatePropertiesTable() {
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propertySpec;
            propertySpec = new PropertySpec("sectionElement", typeof(PuntoExe.Patterns.PXWorkWith.SectionElement), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("sectionNode", typeof(System.Xml.XmlNode), "", "");
            propertyTable.Properties.Add(propertySpec);
            return propertyTable;
        }
    }

    [global::System.Serializable()]
    public partial class SDTransaction : Template, ITemplateInterface, ITemplateInfoInterface {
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
			DktTransactionParameters _dktParameters = new DktTransactionParameters(this.transactionElement.Instance,this.transactionElement.Name,this.transactionNode,(XmlNode)null,Global.Platform.SmartDevice);
			
			StringBuilder eventsOutput = new StringBuilder(100);
			GeneratorParameters g = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(g);
			g.Properties["transactionElement"] = this.transactionElement;
			g.Properties["transactionNode"] = this.transactionNode;
			g.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(eventsOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDTransactionEvents", g);
			string events = Global.Escape(eventsOutput.ToString());

			StringBuilder rulesOutput = new StringBuilder(100);
			g = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(g);
			g.Properties["dktParameters"] = _dktParameters;
			Global.AppendTemplateOutput(rulesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDTransactionRules", g);
			string rules = Global.Escape(rulesOutput.ToString());

			StringBuilder variablesOutput = new StringBuilder(100);
			g = new GeneratorParameters();
			DefaultProvider.PrepareTemplateParameters(g);
			g.Properties["templateHelper"] = _dktParameters.TemplateHelper;
			Global.AppendTemplateOutput(variablesOutput, PXWorkWithPattern.Definition.DefinitionBasePath, "SDVariables", g);
			string variables = Global.Escape(variablesOutput.ToString());
			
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
			this.CompileSDTransactionChilds();
			if (this.m_SDTransactionChilds != null) {
				this.m_SDTransactionChilds.SetProperty("IndentLevel", this.IndentLevel);
				this.m_SDTransactionChilds.SetProperty("transactionElement", this.transactionElement);
				this.m_SDTransactionChilds.SetProperty("transactionNode", this.transactionNode);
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
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propertySpec;
            propertySpec = new PropertySpec("transactionElement", typeof(PuntoExe.Patterns.PXWorkWith.TransactionElement), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("transactionNode", typeof(System.Xml.XmlNode), "", "");
            propertyTable.Properties.Add(propertySpec);
            return propertyTable;
        }
    }

    [global::System.Serializable()]
    public partial class SDTransactionChilds : Template, ITemplateInterface, ITemplateInfoInterface {
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Grid for Smart Device";
        public static string myTargetLanguage = "GX";

        protected Template m_SDTransactionLayouts;
        protected PropertyTable m_Properties = CreatePropertiesTable();

        #region ITemplateInfoInterface

        public SDTransactionChilds() {}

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

        [Description("")]
		public virtual DktTransactionParameters dktParameters {
            get {
                return ((DktTransactionParameters)(m_Properties["dktParameters"]));
            }
            set {
                m_Properties["dktParameters"] = value;
            }
        }

        public virtual void CreateEmptyPropertiesTable() {
            m_Properties = CreatePropertiesTable();
        }

        private void CompileSDTransactionLayouts() {
            m_SDTransactionLayouts = new SDTransactionLayouts();
        }

        #endregion
        public virtual void RenderCode(TextWriter writer) {
            this.CompileSDTransactionLayouts();
			if (this.m_SDTransactionLayouts != null) {
				this.m_SDTransactionLayouts.SetProperty("IndentLevel", this.IndentLevel);
				this.m_SDTransactionLayouts.SetProperty("transactionElement", this.transactionElement);
				this.m_SDTransactionLayouts.SetProperty("transactionNode", this.transactionNode);
				this.m_SDTransactionLayouts.Render(this.Response, ref m_NewLinePending);
			}
			if (this.dktParameters.AllActionButtons.Count == 0) {
                this.Write(writer, "<actions />\r\n");
			} else {
				this.Write(writer, "<actions>\r\n");
				foreach (ActionButton _button in this.dktParameters.AllActionButtons) {
                    this.Write(writer, "\t");
                    this.Write(writer, _button.ToForm());
                    this.Write(writer, "\r\n");

				}
                this.Write(writer, "</actions>\r\n");
			}
        }

        public virtual void DisposeDomain() {}

        /// <summary>
        /// Create a new instance of the PropertyTable
        /// </summary>
        private static PropertyTable CreatePropertiesTable() {
            PropertyTable propertyTable = new PropertyTable();
            PropertySpec propertySpec;
            propertySpec = new PropertySpec("transactionElement", typeof(PuntoExe.Patterns.PXWorkWith.TransactionElement), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("transactionNode", typeof(System.Xml.XmlNode), "", "");
            propertyTable.Properties.Add(propertySpec);
            propertySpec = new PropertySpec("dktParameters", typeof(PuntoExe.Patterns.PXWorkWith.Helpers.DktTransactionParameters), "", "");
            propertyTable.Properties.Add(propertySpec);
            return propertyTable;
        }
    }
}

/*
 * Renders the body of a transaction section: the layouts through an SDTransactionLayouts child,
 * then an actions element built from the buttons of the DktTransactionParameters that
 * SDTransaction passes in. transactionElement, transactionNode and dktParameters must be set
 * before RenderCode runs. The layouts child receives only the first two, and the actions use the
 * third.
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
    public partial class SDTransactionChilds : Template, ITemplateInterface, ITemplateInfoInterface {
        /// <summary>
        /// Static, so a setter on any instance changes these for all instances.
        /// </summary>
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Grid for Smart Device";
        public static string myTargetLanguage = "GX";

        /// <summary>
        /// Created anew by CompileSDTransactionLayouts on each render.
        /// </summary>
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
            // Layouts render first, to this.Response with the shared m_NewLinePending, before any
            // actions are written.
            this.CompileSDTransactionLayouts();
			if (this.m_SDTransactionLayouts != null) {
				this.m_SDTransactionLayouts.SetProperty("IndentLevel", this.IndentLevel);
				// dktParameters is not passed on; the layouts child gets only IndentLevel and the
				// transaction element and node.
				this.m_SDTransactionLayouts.SetProperty("transactionElement", this.transactionElement);
				this.m_SDTransactionLayouts.SetProperty("transactionNode", this.transactionNode);
				this.m_SDTransactionLayouts.Render(this.Response, ref m_NewLinePending);
			}
			// No buttons gives a single self-closing actions tag. Three buttons give an opening
			// tag, then three tab-indented lines that each hold one button's ToForm text, then a
			// closing tag.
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
            // Declares the three values RenderCode reads, including dktParameters, which
            // SDTransaction sets without declaring it in its own table.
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

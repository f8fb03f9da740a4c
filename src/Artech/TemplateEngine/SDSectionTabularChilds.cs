/*
 * Renders the body of a tabular section: first every layout through an SDSectionTabularLayouts
 * child, then an actions element built from the action buttons of the parameters the parent passes
 * in. sectionElement, sectionNode and dktParameters must all be set before RenderCode runs. The
 * layouts need the first two, and the actions read AllActionButtons from the third.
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
    public partial class SDSectionTabularChilds : Template, ITemplateInterface, ITemplateInfoInterface {
        /// <summary>
        /// Static, so setting any of these four through an instance changes it for all instances.
        /// </summary>
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Grid for Smart Device";
        public static string myTargetLanguage = "GX";

        /// <summary>
        /// Created anew by CompileSDSectionTabularLayouts on each render.
        /// </summary>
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

        /// <summary>
        /// Set by SDSectionTabular to the same DktTabTabularParameters it used for its own
        /// sub-templates. The cast accepts only that type or null, and a null value makes
        /// RenderCode throw when it reads the buttons.
        /// </summary>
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
            // Layouts are rendered first, to this.Response with the shared m_NewLinePending. The
            // child gets only IndentLevel, sectionElement and sectionNode, and it builds its own
            // parameters for each layout.
            this.CompileSDSectionTabularLayouts();
			if (this.m_SDSectionTabularLayouts != null) {
				this.m_SDSectionTabularLayouts.SetProperty("IndentLevel", this.IndentLevel);
				this.m_SDSectionTabularLayouts.SetProperty("sectionElement", this.sectionElement);
				this.m_SDSectionTabularLayouts.SetProperty("sectionNode", this.sectionNode);
				this.m_SDSectionTabularLayouts.Render(this.Response, ref m_NewLinePending);
			}
			// With no buttons, a single self-closing actions tag is written. With two buttons, the
			// output is an opening tag, then two lines that each start with a tab and hold one
			// button's ToForm text, then a closing tag.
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
            // Declares the three values RenderCode reads, including dktParameters, which the
            // parent template sets without declaring it in its own table.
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
}

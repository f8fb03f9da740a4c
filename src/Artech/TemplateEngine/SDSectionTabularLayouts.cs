/*
 * Writes one layout element for each layouts/layout child of the section node, walking the layout
 * form through a TemplateHelper and rendering fixed data blocks with SDFixedData. For each layout
 * it builds a separate DktTabTabularParameters bound to that layout node. It then writes the
 * opening tag with a new GUID, copies the form text between elements, and ends with an actionBar
 * of that layout's action buttons. A section node without layouts produces no output.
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
    public partial class SDSectionTabularLayouts : Template, ITemplateInterface, ITemplateInfoInterface {
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "Selection and Grid Tab Web Form";
        public static string myTargetLanguage = "GX";

        /// <summary>
        /// Recreated by CompileSDFixedData for each fixed form element, so no property values carry
        /// over from one element to the next.
        /// </summary>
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
				// Unlike the parent's parameters, these are built with the layout node, so
				// LayoutNode, ParameterList and the action buttons refer to this layout.
				DktTabTabularParameters _dktParameters = new DktTabTabularParameters(this.sectionElement.Instance, this.sectionElement, this.sectionNode, _layoutNode,Global.Platform.SmartDevice);
				string _layoutAttributes = Global.GetLayoutAttributes(_layoutNode);

                this.Write(writer, @"<layout id=""");
                // A fresh GUID is generated on each render, so rendering the same instance twice
                // gives different layout ids.
                this.Write(writer, System.Guid.NewGuid());
                this.Write(writer, @""" ");
                this.Write(writer, _layoutAttributes);
                this.Write(writer, ">\r\n");
				// OpenSDLayoutForm must run before the first NextFormElement call, which then
				// returns elements one at a time until one of type End.
				_dktParameters.TemplateHelper.OpenSDLayoutForm(_layoutNode);
				TemplateHelperFormResult formResult;
				for (formResult = _dktParameters.TemplateHelper.NextFormElement(); formResult.ElementType != TemplateElementType.End; formResult = _dktParameters.TemplateHelper.NextFormElement()) {
                    // The text before each element is written even for element types the switch
                    // ignores; only FixedForm adds output of its own.
                    this.Write(writer, formResult.FormPrevious);
                    this.Write(writer, "\r\n");
					switch (formResult.ElementType) {
						case TemplateElementType.FixedForm:
							// The attributes child of the layout node is passed on as
							// FixedAttributesNode; SelectSingleNode gives null when the layout has
							// none.
							XmlNode _attributesNode = _dktParameters.LayoutNode.SelectSingleNode("attributes");
							this.CompileSDFixedData();
							if (this.m_SDFixedData != null) {
								this.m_SDFixedData.SetProperty("sectionElement", this.sectionElement);
								this.m_SDFixedData.SetProperty("sectionNode", this.sectionNode);
								this.m_SDFixedData.SetProperty("IndentLevel", this.IndentLevel);
								this.m_SDFixedData.SetProperty("FixedAttributesNode", _attributesNode);
								this.m_SDFixedData.SetProperty("mainNode", _dktParameters.LayoutNode);
								// The caption is the literal FixedData, and mainNode is the layout
								// node rather than the section node.
								this.m_SDFixedData.SetProperty("FormCaption", "FixedData");
								this.m_SDFixedData.SetProperty("ParameterList", _dktParameters.ParameterList);
								this.m_SDFixedData.SetProperty("KBModel", _dktParameters.KBModel);
								// Renders to this.Response with the shared m_NewLinePending, after
								// the text that precedes this element has been written.
								this.m_SDFixedData.Render(this.Response, ref m_NewLinePending);
							}
							break;
					}
				}
                // After the loop, formResult holds the End element, whose FormPrevious is the form
                // text after the last element; without this write, the end of the form would be
                // lost.
                this.Write(writer, formResult.FormPrevious);
                this.Write(writer, "\r\n\t");
                this.Write(writer, "<actionBar>\r\n");
                // The action bar lists this layout's AllActionButtons as menu options through
                // ToMenuOptions.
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
}

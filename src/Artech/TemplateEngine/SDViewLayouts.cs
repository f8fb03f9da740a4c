/*
 * Writes the `<layout>` XML for a view on the `Global.Platform.SmartDevice` platform. Each
 * `layouts/layout` node under `viewNode` produces its own layout; with none, a single default
 * layout of type `View` is written. For each layout, a DktViewParameters template helper is opened
 * and walked element by element until `TemplateElementType.End`. Fixed-data elements are delegated
 * to an SDFixedData child template, and tab elements become either one `allContent` control or a
 * `ViewTabs` control with one item per section or tab. Each layout ends with an `actionBar` built
 * from its action buttons. Every `id` is a new GUID, so output differs between runs even for
 * identical input.
 */
using System;
using System.Xml;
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
	/// Both view inputs live in `m_Properties`, while the descriptive metadata is kept in static
	/// fields.
	/// </summary>
	[Serializable()]
	public class SDViewLayouts : Template, ITemplateInterface, ITemplateInfoInterface
	{
		/// <summary>
		/// Recreated by CompileSDFixedData before each use, so properties set for one fixed-data
		/// block or tab never leak into the next.
		/// </summary>
		protected Artech.Template.Base.Template m_SDFixedData;

		/// <summary>
		/// The `viewElement` and `viewNode` accessors index this table by these exact names.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable propertiesInner = new PropertyTable();
			PropertySpec property;
			property = new PropertySpec("viewElement", typeof(ViewElement), "", "");
			propertiesInner.Properties.Add(property);
			property = new PropertySpec("viewNode", typeof(System.Xml.XmlNode), "", "");
			propertiesInner.Properties.Add(property);
			return (propertiesInner);
		}

		/// <summary>
		/// Initialised per instance, so each template starts with its own empty inputs.
		/// </summary>
		protected PropertyTable m_Properties = SDViewLayouts.CreatePropertiesTable();

		private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString = @"C#";
		public static string myDescription = @"Selection and Grid Tab Web Form";
		public static string myTargetLanguage = @"GX";

		/// <summary>
		/// The setters on this and the next three properties write static fields shared by every
		/// SDViewLayouts instance.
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
		public virtual ViewElement viewElement
		{
			get
			{
					return((ViewElement)(this.m_Properties["viewElement"]));
			}

			set
			{
					this.m_Properties["viewElement"] = value;
			}
		}

		[Description("")]
		public virtual System.Xml.XmlNode viewNode
		{
			get
			{
					return((System.Xml.XmlNode)(this.m_Properties["viewNode"]));
			}

			set
			{
					this.m_Properties["viewNode"] = value;
			}
		}

		/// <summary>
		/// Replaces the table outright, discarding any `viewElement` or `viewNode` values set
		/// earlier.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			this.m_Properties = CreatePropertiesTable();
		}

		private void CompileSDFixedData()
		{
			this.m_SDFixedData = new SDFixedData();
		}

		/// <summary>
		/// Takes one of two paths: one layout per `layouts/layout` node, or a single default layout
		/// when there are none.
		/// </summary>
		public virtual void RenderCode(System.IO.TextWriter writer)
		{
		if (viewNode.SelectNodes("layouts/layout").Count > 0)
		{
			foreach (XmlNode formNode in viewNode.SelectNodes("layouts/layout"))
			{
				// Built per layout with that layout's `formNode`, so each layout walks its own
				// form elements and action buttons.
				DktViewParameters dktParameters = new DktViewParameters(viewElement.Instance, viewElement, viewNode, formNode, Global.Platform.SmartDevice);

				string layoutAttributes = Global.GetLayoutAttributes(formNode);

			
			Write(writer, @"<layout id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" ");
			Write(writer, layoutAttributes);
			Write(writer, @">
");

				// The form must be opened before NextFormElement is called. Each result carries
				// the literal text preceding the element in `FormPrevious`, which is written
				// before the element itself is handled.
				dktParameters.TemplateHelper.OpenSDLayoutForm(formNode);
				TemplateHelperFormResult formResult = dktParameters.TemplateHelper.NextFormElement();
				while (formResult.ElementType != TemplateElementType.End)
				{
					
			Write(writer, formResult.FormPrevious);
			Write(writer, @"
");

					// Only FD and Tabs produce output here; any other element type contributes
					// just its `FormPrevious` text.
					switch (formResult.ElementType)
					{
						case TemplateElementType.FD:
							// Taken from the layout node, not the view node, so each layout can
							// define its own fixed data.
							XmlNode fixedAttributesNode = dktParameters.LayoutNode.SelectSingleNode("fixedData/fixedDataAttributes");

							CompileSDFixedData();
						if (m_SDFixedData != null)
						{
							m_SDFixedData.SetProperty("viewElement", viewElement);
							m_SDFixedData.SetProperty("viewNode", viewNode);
							m_SDFixedData.SetProperty("IndentLevel", IndentLevel);
							m_SDFixedData.SetProperty("FixedAttributesNode", fixedAttributesNode);
							m_SDFixedData.SetProperty("mainNode", dktParameters.LayoutNode);
							m_SDFixedData.SetProperty("FormCaption", "FixedData");
							m_SDFixedData.SetProperty("ParameterList", dktParameters.ParameterList);
							m_SDFixedData.SetProperty("promptLists", dktParameters.PromptLists);
							m_SDFixedData.SetProperty("KBModel", dktParameters.KBModel);
							m_SDFixedData.Render(Response, ref m_NewLinePending);
						}
							break;
						case TemplateElementType.Tabs:
							// A single `allContent` control is used only when the layout has no
							// `tabs` node and its `imagePosition` is `Platform Default`. Otherwise
							// a `ViewTabs` control is written.
							if ( dktParameters.LayoutNode.SelectSingleNode("tabs") == null && Global.AttributeValue(dktParameters.LayoutNode, "imagePosition") == "Platform Default") {
								string displaySections = "";
								// The `display` attribute is omitted for `Platform Default`. For
								// example, `displaySections="Tab"` yields `display="Tab"`.
								if (Global.AttributeValue(viewNode, "displaySections") != "Platform Default" ) 
									displaySections = "display=\"" + Global.AttributeValue(viewNode, "displaySections") + "\"";
			Write(writer, @"	");
			Write(writer, @"<allContent controlName=""Sections"" ");
			Write(writer, displaySections);
			Write(writer, @"/>
");
							} else {
			Write(writer, @"	");
			Write(writer, @"<tab id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" controlName=""ViewTabs"">
");

								// Without a `tabs` node, one item is written per
								// `sections/section` of the view. Each item holds a table/row/cell
								// wrapping a `oneContent` that points at that section.
								if ( dktParameters.LayoutNode.SelectSingleNode("tabs") == null ) {
									// Counts from 1, so the third section gets
									// `controlName="ViewTab3Table"` and `oneContent
									// controlName="Section3"` with `content="Section: <code>"`.
									int tabOrdinal = 0;
									foreach (XmlNode tabNode in viewNode.SelectNodes("sections/section")) {
										tabOrdinal ++;
										string tabName = "ViewTab" + tabOrdinal.ToString();
										string image = "";
										if (Global.AttributeValue(tabNode, "image") != string.Empty) {
											image = "image=\"" + Global.GXType.Image + "-" + Global.AttributeValue(tabNode, "image") + "\"";
										}
			Write(writer, @"                ");
			Write(writer, @"<item id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" caption=""");
			Write(writer, Global.NodeName(tabNode));
			Write(writer, @""" ");
			Write(writer, image);
			Write(writer, @" ");
			Write(writer, @"imagePosition=""");
			// In this branch the image position comes from the layout node, so every item shares
			// it.
			Write(writer, Global.AttributeValue(dktParameters.LayoutNode, "imagePosition"));
			Write(writer, @""">
					<table id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" controlName=""");
			Write(writer, tabName + "Table");
			Write(writer, @""">
						<row id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""">
							<cell id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""">
								<oneContent controlName=""Section");
			Write(writer, tabOrdinal.ToString());
			Write(writer, @""" content=""Section: ");
			Write(writer, Global.AttributeValue(tabNode, "code"));
			Write(writer, @""" />
							</cell>
						</row>
					</table>
                </item>
");
									}
								} else {
									// With a `tabs` node, one item is written per `tabs/tab`, and
									// its body is rendered by SDFixedData using the tab node as
									// FixedAttributesNode and `ViewTabN` as the caption.
									int tabOrdinal = 0;
									foreach (XmlNode tabNode in dktParameters.LayoutNode.SelectNodes("tabs/tab")) {
										tabOrdinal ++;
										string tabName = "ViewTab" + tabOrdinal.ToString();
										string image = "";
										if (Global.AttributeValue(tabNode, "image") != string.Empty) {
											image = "image=\"" + Global.GXType.Image + "-" + Global.AttributeValue(tabNode, "image") + "\"";
										}
			Write(writer, @"                ");
			Write(writer, @"<item id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" caption=""");
			Write(writer, Global.NodeName(tabNode));
			Write(writer, @""" ");
			Write(writer, image);
			Write(writer, @" ");
			Write(writer, @"imagePosition=""");
			// Here each tab supplies its own `imagePosition`.
			Write(writer, Global.AttributeValue(tabNode, "imagePosition"));
			Write(writer, @""">
");
										CompileSDFixedData();
										if (m_SDFixedData != null)
										{
											m_SDFixedData.SetProperty("viewElement", viewElement);
											m_SDFixedData.SetProperty("viewNode", viewNode);
											m_SDFixedData.SetProperty("IndentLevel", IndentLevel);
											m_SDFixedData.SetProperty("FixedAttributesNode", tabNode);
											m_SDFixedData.SetProperty("mainNode", dktParameters.LayoutNode);
											m_SDFixedData.SetProperty("FormCaption", tabName);
											m_SDFixedData.SetProperty("ParameterList", dktParameters.ParameterList);
											m_SDFixedData.SetProperty("promptLists", dktParameters.PromptLists);
											m_SDFixedData.SetProperty("KBModel", dktParameters.KBModel);
											m_SDFixedData.Render(Response, ref m_NewLinePending);
										}
			Write(writer, @"                ");
			Write(writer, @"</item>
");
									}
								}
			Write(writer, @"	");
			Write(writer, @"</tab>
");
							}
							break;
					}
					// Advancing at the end of the loop keeps the End result out of the switch,
					// while its `FormPrevious` is still written after the loop.
					formResult = dktParameters.TemplateHelper.NextFormElement();
				}
			// Trailing text before the end of the form, followed by the action bar from the
			// layout's action buttons.
			Write(writer, formResult.FormPrevious);
			Write(writer, @"
	");
			Write(writer, @"<actionBar>
");
			Write(writer, dktParameters.AllActionButtons.ToMenuOptions());
			Write(writer, @"
	");
			Write(writer, @"</actionBar>
</layout>
");

			}
		}
		else
		{
			
			// The default layout has no layout attributes apart from `type="View"`.
			Write(writer, @"<layout id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" type=""View"">
");

				// A null form node and the parameterless OpenSDLayoutForm give the default form
				// for the view.
				DktViewParameters dktParameters = new DktViewParameters(viewElement.Instance, viewElement, viewNode, null, Global.Platform.SmartDevice);

				dktParameters.TemplateHelper.OpenSDLayoutForm();
				TemplateHelperFormResult formResult = dktParameters.TemplateHelper.NextFormElement();
				while (formResult.ElementType != TemplateElementType.End)
				{
					
			Write(writer, formResult.FormPrevious);
			Write(writer, @"
");

					// Only Tabs is handled on this path; FD elements produce nothing beyond their
					// `FormPrevious` text.
					switch (formResult.ElementType)
					{
						case TemplateElementType.Tabs:
							// Both settings are read from the view node. A `ViewTabs` control is
							// written only when `displaySections` is `Tab` and `imagePosition` is
							// not `Platform Default`; for example, `Tab` with `Above` gives tabs.
							if ( Global.AttributeValue(viewNode, "displaySections") != "Tab" || Global.AttributeValue(viewNode, "imagePosition") == "Platform Default") {
								string displaySections = "";
								if (Global.AttributeValue(viewNode, "displaySections") != "Platform Default" ) 
									displaySections = "display=\"" + Global.AttributeValue(viewNode, "displaySections") + "\"";
			Write(writer, @"	");
			Write(writer, @"<allContent controlName=""Sections"" ");
			Write(writer, displaySections);
			Write(writer, @"/>
");
							} else {
			Write(writer, @"	");
			Write(writer, @"<tab id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" controlName=""ViewTabs"">
");

									int tabOrdinal = 0;
									// As in the layout path, there is one item per section,
									// numbered from 1, each pointing at `Section<n>`.
									foreach (XmlNode tabNode in viewNode.SelectNodes("sections/section")) {
										tabOrdinal ++;
										string tabName = "ViewTab" + tabOrdinal.ToString();
										string image = "";
										if (Global.AttributeValue(tabNode, "image") != string.Empty) {
											image = "image=\"" + Global.GXType.Image + "-" + Global.AttributeValue(tabNode, "image") + "\"";
										}
			Write(writer, @"                ");
			Write(writer, @"<item id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" caption=""");
			Write(writer, Global.NodeName(tabNode));
			Write(writer, @""" ");
			Write(writer, image);
			Write(writer, @" ");
			Write(writer, @"imagePosition=""");
			// The image position comes from the view node, since there is no layout node on this
			// path.
			Write(writer, Global.AttributeValue(viewNode, "imagePosition"));
			Write(writer, @""">
					<table id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""" controlName=""");
			Write(writer, tabName + "Table");
			Write(writer, @""">
						<row id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""">
							<cell id=""");
			Write(writer, System.Guid.NewGuid());
			Write(writer, @""">
								<oneContent controlName=""Section");
			Write(writer, tabOrdinal.ToString());
			Write(writer, @""" content=""Section: ");
			Write(writer, Global.AttributeValue(tabNode, "code"));
			Write(writer, @""" />
							</cell>
						</row>
					</table>
                </item>
");
									}
			Write(writer, @"	");
			Write(writer, @"</tab>
");
							}
							break;
					}
					formResult = dktParameters.TemplateHelper.NextFormElement();
				}
			Write(writer, formResult.FormPrevious);
			Write(writer, @"
	");
			Write(writer, @"<actionBar>
");
			Write(writer, dktParameters.AllActionButtons.ToMenuOptions());
			Write(writer, @"
	");
			Write(writer, @"</actionBar>
</layout>
");

		}
		}

		/// <summary>
		/// Does nothing; there is no per-instance resource to release.
		/// </summary>
		public virtual void DisposeDomain()
		{
		}
}
}

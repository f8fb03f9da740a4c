/*
 * Generates markup for each layout found under the grid XML node. Each layout's form is built by
 * walking the form elements a helper yields, writing the grid, an optional title table, filter and
 * fixed-data sections, and an action bar. Input comes through a property table holding the grid
 * element and the grid XML node, and both must be set before RenderCode runs. Filter, fixed-data
 * and grid-data sections are delegated to a fresh SDFixedData template, configured through
 * SetProperty with the layout node, the section node, a caption and values from a per-layout
 * parameters object, then rendered into the shared response. Unhandled element types add only
 * their preceding form text.
 */
using System;
using System.IO;
using System.Xml;

namespace Artech.TemplateEngine
{
   /// <summary>
   /// Template that renders grid layouts and exposes descriptive metadata to its host through the
   /// template info interface.
   /// </summary>
   [Serializable]
   public class SDGridLayouts : Template, ITemplateInterface, ITemplateInfoInterface
   {
      /// <summary>
      /// Holds the nested template for the section being rendered; CompileSDFixedData replaces it
      /// before every section, so properties set for one section never carry into the next.
      /// </summary>
      protected Template m_SDFixedData;

      /// <summary>
      /// Each instance gets its own table declaring gridElement and gridNode; the typed properties
      /// below read and write it by those exact keys.
      /// </summary>
      protected Artech.Helper.PropertyTable m_Properties = CreatePropertiesTable();

      #region Properties
      public SDGridLayouts()
      {
      }

      /// <summary>
      /// This and the next three properties wrap static fields, so setting any of them on one
      /// instance changes the value seen by every instance.
      /// </summary>
      public virtual string DirectoryName
      {
         get { return myDirectoryName; }
         set { myDirectoryName = value; }
      }

      public virtual string LanguageString
      {
         get { return myLanguageString; }
         set { myLanguageString = value; }
      }

      public virtual string Description
      {
         get { return myDescription; }
         set { myDescription = value; }
      }

      public virtual string TargetLanguage
      {
         get { return myTargetLanguage; }
         set { myTargetLanguage = value; }
      }


      /// <summary>
      /// Replacing the table replaces the store behind gridElement and gridNode, which then read
      /// whatever the new table holds under those keys.
      /// </summary>
      public virtual Artech.Helper.PropertyTable PropertiesObject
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
      [System.ComponentModel.Description("")]
      public virtual PuntoExe.Patterns.PXWorkWith.UGridElement gridElement
      {
         // Casts the stored object, so a value of another type stored under this key throws
         // InvalidCastException when read.
         get { return (PuntoExe.Patterns.PXWorkWith.UGridElement)m_Properties[@"gridElement"]; }
         set { m_Properties[@"gridElement"] = value; }
      }

      [System.ComponentModel.Description("")]
      public virtual System.Xml.XmlNode gridNode
      {
         // RenderCode selects layouts/layout under this node, and the node is also forwarded
         // unchanged to every nested section template.
         get { return (System.Xml.XmlNode)m_Properties[@"gridNode"]; }
         set { m_Properties[@"gridNode"] = value; }
      }

      #endregion
      #region Methods

      /// <summary>
      /// Discards the current values of gridElement and gridNode by building a new table; code
      /// still holding the old table keeps the old values.
      /// </summary>
      public virtual void CreateEmptyPropertiesTable ()
      {
         m_Properties = CreatePropertiesTable();
      }
      
      /// <summary>
      /// Creates a new nested template on every call, so each section starts with no properties set
      /// by an earlier section.
      /// </summary>
      private void CompileSDFixedData()
      {
			m_SDFixedData = new SDFixedData();
      }

      // This method will be called by the template engine
      public virtual void RenderCode(TextWriter writer)
      {
         // Each layout node yields one complete layout element with its form and action bar; a
         // grid node with no layouts writes nothing.
         foreach(XmlNode layoutNode in gridNode.SelectNodes("layouts/layout"))
         {
            // Per-layout parameters object; it supplies the template helper that walks the form,
            // plus the grid name, page size, row selector flag, parameter and prompt lists and
            // action buttons used below.
            PuntoExe.Patterns.PXWorkWith.Helpers.DktGridParameters dktGridParametersObj = new PuntoExe.Patterns.PXWorkWith.Helpers.DktGridParameters(gridElement.Instance, gridElement, gridNode, layoutNode, PuntoExe.Patterns.PXTools.Helper.Global.Platform.GeneXus);
            // Written verbatim inside the opening layout tag, after the generated id.
            string layoutAttributes = PuntoExe.Patterns.PXTools.Helper.Global.GetLayoutAttributes(layoutNode);

            Write(writer, @"<layout id=""");
            // Every element id is a new GUID, so the output differs on each run even for identical
            // input.
            Write(writer, Guid.NewGuid());
            Write(writer, @""" ");
            Write(writer, layoutAttributes);
            Write(writer, @">
");
            // The form must be opened for this layout before NextFormElement is called; the helper
            // then returns elements in order until one of type End.
            dktGridParametersObj.TemplateHelper.OpenSDLayoutForm(layoutNode);
               
            PuntoExe.Patterns.PXTools.Helper.TemplateHelperFormResult templateResult = dktGridParametersObj.TemplateHelper.NextFormElement();
            // Each result carries FormPrevious, the form text preceding the element. The End
            // result stops the loop, and its FormPrevious is written after the loop so trailing
            // form text is kept.
            for (;templateResult.ElementType != PuntoExe.Patterns.PXTools.Helper.TemplateElementType.End; templateResult = dktGridParametersObj.TemplateHelper.NextFormElement())
            {
               Write(writer, templateResult.FormPrevious);
               Write(writer, @"
");

               switch (templateResult.ElementType)
               {
                  case PuntoExe.Patterns.PXTools.Helper.TemplateElementType.FilterProperties :
                     // Unlike the fixed-data cases, the filter section is rendered whenever this
                     // element appears, with no check that the node was found or has children.
                     XmlNode filterAttributes = dktGridParametersObj.LayoutNode.SelectSingleNode(@"filter/attributes");
                     CompileSDFixedData();
                     if (m_SDFixedData != null)
                     {
                        m_SDFixedData.SetProperty("gridElement", this.gridElement);
                        m_SDFixedData.SetProperty("gridNode", this.gridNode);
                        m_SDFixedData.SetProperty("IndentLevel", base.IndentLevel);
                        m_SDFixedData.SetProperty("FixedAttributesNode", filterAttributes);
                        m_SDFixedData.SetProperty("mainNode", dktGridParametersObj.LayoutNode);
                        m_SDFixedData.SetProperty("FormCaption", "Filters");
                        m_SDFixedData.SetProperty("ParameterList", dktGridParametersObj.ParameterList);
                        m_SDFixedData.SetProperty("promptLists", dktGridParametersObj.PromptLists);
                        m_SDFixedData.SetProperty("KBModel", dktGridParametersObj.KBModel);
                        // The nested template writes to Response, and m_NewLinePending is passed
                        // by reference so its pending-newline state comes back into this template.
                        m_SDFixedData.Render(Response, ref m_NewLinePending);
                     }
                     break;

                  case PuntoExe.Patterns.PXTools.Helper.TemplateElementType.SDFixedData:
                     // Type and name are taken from the current form element and used to find the
                     // matching fixedDataSection in the layout.
                     string fixedDataType = dktGridParametersObj.TemplateHelper.AttributeValue("FixedDataType");
                     string fixedDataName = dktGridParametersObj.TemplateHelper.AttributeValue("FixedDataName");
                     XmlNode fdAttributesNode = null;
                     // The first matching section wins. For UserDefined both type and name must
                     // match, while other types match on type alone; e.g. element
                     // UserDefined/Totals skips a UserDefined/Other section but would accept any
                     // section of type Header if the type were Header.
                     foreach(XmlNode fixedDataSectionNode in dktGridParametersObj.LayoutNode.SelectNodes("fixedData/fixedDataSection"))
                     {
                        if(PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(fixedDataSectionNode, "type") == fixedDataType)
                        {
                           if((fixedDataType != "UserDefined") || (PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(fixedDataSectionNode, "name") == fixedDataName))
                           {
                              fdAttributesNode = fixedDataSectionNode;
                              break;
                           }
                        }
                     }
                     // A missing or childless section renders nothing, and no text other than
                     // FormPrevious is written for the element.
                     if((fdAttributesNode != null) && (fdAttributesNode.HasChildNodes))
                     {
                        // The name is dropped for non-user-defined types so the caption depends
                        // only on the type; e.g. UserDefined with name Totals gives
                        // FixedDataSectionUserDefinedTotals, while Header gives
                        // FixedDataSectionHeader.
                        if(fixedDataType != "UserDefined")
                           fixedDataName = "";
                        string formCaption = @"FixedDataSection" + fixedDataType + fixedDataName; 
                        CompileSDFixedData();
                        if (m_SDFixedData!= null)
                        {
                           m_SDFixedData.SetProperty("gridElement", this.gridElement);
                           m_SDFixedData.SetProperty("gridNode", this.gridNode);
                           m_SDFixedData.SetProperty("IndentLevel", base.IndentLevel);
                           m_SDFixedData.SetProperty("FixedAttributesNode", fdAttributesNode);
                           m_SDFixedData.SetProperty("mainNode", dktGridParametersObj.LayoutNode);
                           m_SDFixedData.SetProperty("FormCaption", formCaption);
                           m_SDFixedData.SetProperty("ParameterList", dktGridParametersObj.ParameterList);
                           m_SDFixedData.SetProperty("promptLists", dktGridParametersObj.PromptLists);
                           m_SDFixedData.SetProperty("KBModel", dktGridParametersObj.KBModel);
                           m_SDFixedData.Render(Response, ref m_NewLinePending);
                        }
                     }
                     break;

                  case PuntoExe.Patterns.PXTools.Helper.TemplateElementType.TopSDFixedData:
                     // Rendered only when the layout has a topFixedData node with children, with
                     // the fixed caption TopFixedData.
                     XmlNode topFdAttributesNode = dktGridParametersObj.LayoutNode.SelectSingleNode(@"fixedData/topFixedData");
                     if((topFdAttributesNode != null) && (topFdAttributesNode.HasChildNodes))
                     {
                        CompileSDFixedData();
                        if (m_SDFixedData != null)
                        {
                           m_SDFixedData.SetProperty("gridElement", this.gridElement);
                           m_SDFixedData.SetProperty("gridNode", this.gridNode);
                           m_SDFixedData.SetProperty("IndentLevel", base.IndentLevel);
                           m_SDFixedData.SetProperty("FixedAttributesNode", topFdAttributesNode);
                           m_SDFixedData.SetProperty("mainNode", dktGridParametersObj.LayoutNode);
                           m_SDFixedData.SetProperty("FormCaption", "TopFixedData");
                           m_SDFixedData.SetProperty("ParameterList", dktGridParametersObj.ParameterList);
                           m_SDFixedData.SetProperty("promptLists", dktGridParametersObj.PromptLists);
                           m_SDFixedData.SetProperty("KBModel", dktGridParametersObj.KBModel);
                           m_SDFixedData.Render(Response, ref m_NewLinePending);
                        }
                     }
                     break;
                  
                  case PuntoExe.Patterns.PXTools.Helper.TemplateElementType.GridPaginated :
                     // The layout's attributes node supplies the title row, column style, width
                     // and height for the grid section.
                     XmlNode gridAttributesNode = dktGridParametersObj.LayoutNode.SelectSingleNode(@"attributes");
                        
                     // With titles, the grid is wrapped in an outer table: the first row holds a
                     // title table with one cell per column, the second row at 100% height holds
                     // the grid. The closing tags written after the grid must stay in step with
                     // these openings.
                     if(dktGridParametersObj.IncludeTitles)
                     {
                        Write(writer, @"	");
                        Write(writer, @"<table id=""");
                        Write(writer, Guid.NewGuid());
                        Write(writer, @""" controlName=""GridTable"" height=""100%"">
		<row id=""");
                        Write(writer, Guid.NewGuid());
                        Write(writer, @""" rowHeight=""");
                        // Title row height comes from configuration, with the dip unit appended.
                        Write(writer, PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWorkWithConfig.Config.Grid(@"TitleHeight"));
                        Write(writer, @"dip"">
			<cell id=""");
                        Write(writer, Guid.NewGuid());
                        Write(writer, @""">
");
                        string columnStyleClass = PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(gridAttributesNode, "columnsStyle");
                        // The columnsStyle attribute is emitted only when the attributes node
                        // defines a non-empty value.
                        string columnStyleAtt = (columnStyleClass != string.Empty)?@"columnsStyle=""" + columnStyleClass + @"""":"";
                        Write(writer, @"				");
                        Write(writer, @"<table id=""");
                        Write(writer, Guid.NewGuid());
                        Write(writer, @""" controlName=""GridTitleTable"" ");
                        Write(writer, columnStyleAtt);
                        Write(writer, @" ");
                        Write(writer, @"class=""");
                        Write(writer, PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWorkWithConfig.Config.Theme(@"GridTitleTable"));
                        Write(writer, @""">
					<row id=""");
                        Write(writer, Guid.NewGuid());
                        Write(writer, @""">
");
                        // One title cell is written for each child of the row element under the
                        // attributes node.
                        foreach(XmlNode title in gridAttributesNode.SelectSingleNode(@"row").ChildNodes)
                        {
                           Write(writer, @"						");
                           Write(writer, @"<cell id=""");
                           Write(writer, Guid.NewGuid());
                           Write(writer, @""">
							<textblock controlName=""");
                           Write(writer, PuntoExe.Patterns.PXTools.Helper.Global.TextBlockName(title, PuntoExe.Patterns.PXTools.Helper.Global.LabelType.titlesgrid));
                           Write(writer, @""" caption=""");
                           // The column title is escaped before it goes inside the quoted caption
                           // attribute.
                           Write(writer, PuntoExe.Patterns.PXTools.Helper.Global.Escape(PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(title, "descriptionTitle")));
                           Write(writer, @""" class=""");
                           Write(writer, PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWorkWithConfig.Config.Theme(@"GridTitleText"));
                           Write(writer, @"""/>
						</cell>
");
                        }
                        Write(writer, @"					");
                        Write(writer, @"</row>
				</table>
			</cell>
		</row>
		<row id=""");
                        Write(writer, Guid.NewGuid());
                        Write(writer, @""" rowHeight=""100%"">
			<cell id=""");
                        Write(writer, Guid.NewGuid());
                        Write(writer, @""">
");
                     }
                     string userCustomRender = @"";
                     string userCustomRenderControlName = PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(dktGridParametersObj.LayoutNode, "customRender");
                     if (userCustomRenderControlName != @"<none>")
                     {
                        string grdCustomRenderControlName = PuntoExe.Patterns.PXTools.Helper.Global.GetUserControlNameFormDescription(userCustomRenderControlName);
                        string grdCustomRenderProperties = PuntoExe.Patterns.PXTools.Helper.Global.AttributeCustomProperties(dktGridParametersObj.LayoutNode, grdCustomRenderControlName);
                        userCustomRender = @" ControlType=""" + grdCustomRenderControlName + @""" PATTERN_ELEMENT_CUSTOM_PROPERTIES=""" + grdCustomRenderProperties + @"""";
                     }
                     // Falls back to the literal <default> unless the attributes node gives a
                     // non-empty height, and is handed to the nested template as TableHeight.
                     string tableHeightAtt = @"<default>";
                     if (PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(gridAttributesNode, "height") != string.Empty)
                        tableHeightAtt = PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(gridAttributesNode, "height");
                     Write(writer, @"		");
                     Write(writer, @"<grid id=""");
                     Write(writer, Guid.NewGuid());
                     Write(writer, @""" controlName=""");
                     Write(writer, dktGridParametersObj.GridName);
                     Write(writer, @""" ");
                     // The class attribute is written only when the layout sets gridThemeClass.
                     Write(writer, (PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(dktGridParametersObj.LayoutNode, "gridThemeClass") != string.Empty)? (@"class=""" + PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(dktGridParametersObj.LayoutNode, "gridThemeClass") + @"""") :"");
                     Write(writer, @" ");
                     Write(writer, @"rows=""");
                     Write(writer, PuntoExe.Patterns.PXTools.Helper.Global.Escape( dktGridParametersObj.PageSize));
                     Write(writer, @""" ");
                     // The default action is read from the actions element of the main node, not
                     // the layout node, and is omitted when empty.
                     Write(writer, (PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(dktGridParametersObj.MainNode.SelectSingleNode("actions"), "defaultAction") != string.Empty)? (@"defaultAction=""" + PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(dktGridParametersObj.MainNode.SelectSingleNode("actions"), "defaultAction") + @"""") :"");
                     Write(writer, @" ");
                     Write(writer, @"dataInSelection="""" ");
                     Write(writer, userCustomRender);
                     Write(writer, @" ");
                     Write(writer, @"showSelector=""");
                     Write(writer, dktGridParametersObj.ShowRowSelector);
                     Write(writer, @""">
");
                     // The grid data section gets TableWidth and TableHeight in addition to the
                     // properties the other sections receive, and it renders between the grid's
                     // opening and closing tags.
                     CompileSDFixedData();
                     if (m_SDFixedData != null)
                     {
                        m_SDFixedData.SetProperty("gridElement", this.gridElement);
                        m_SDFixedData.SetProperty("gridNode", this.gridNode);
                        m_SDFixedData.SetProperty("IndentLevel", base.IndentLevel);
                        m_SDFixedData.SetProperty("FixedAttributesNode", gridAttributesNode);
                        m_SDFixedData.SetProperty("mainNode", dktGridParametersObj.LayoutNode);
                        m_SDFixedData.SetProperty("FormCaption", "GridData");
                        m_SDFixedData.SetProperty("TableWidth", PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(gridAttributesNode, "width"));
                        m_SDFixedData.SetProperty("TableHeight", tableHeightAtt);
                        m_SDFixedData.SetProperty("ParameterList", dktGridParametersObj.ParameterList);
                        m_SDFixedData.SetProperty("promptLists", dktGridParametersObj.PromptLists);
                        m_SDFixedData.SetProperty("KBModel", dktGridParametersObj.KBModel);
                        m_SDFixedData.Render(Response, ref m_NewLinePending);
                     }
                     Write(writer, @"		");
                     Write(writer, @"</grid>
");
                     // Closes the cell, row and outer table opened when titles were included.
                     if(dktGridParametersObj.IncludeTitles)
                     {
                        Write(writer, @"			");
                        Write(writer, @"</cell>
		</row>
	</table>
");
                     }
                     break;

                  case PuntoExe.Patterns.PXTools.Helper.TemplateElementType.BottomSDFixedData:
                     XmlNode bottomFDAttributesNode = dktGridParametersObj.LayoutNode.SelectSingleNode(@"fixedData/bottomFixedData");
                     if((bottomFDAttributesNode != null) && (bottomFDAttributesNode.HasChildNodes))
                     {
                        CompileSDFixedData();
                        if (m_SDFixedData != null)
                        {
                           m_SDFixedData.SetProperty("gridElement", this.gridElement);
                           m_SDFixedData.SetProperty("gridNode", this.gridNode);
                           m_SDFixedData.SetProperty("IndentLevel", base.IndentLevel);
                           m_SDFixedData.SetProperty("FixedAttributesNode", bottomFDAttributesNode);
                           m_SDFixedData.SetProperty("mainNode", dktGridParametersObj.LayoutNode);
                           m_SDFixedData.SetProperty("FormCaption", "BottomFixedData");
                           m_SDFixedData.SetProperty("ParameterList", dktGridParametersObj.ParameterList);
                           m_SDFixedData.SetProperty("promptLists", dktGridParametersObj.PromptLists);
                           m_SDFixedData.SetProperty("KBModel", dktGridParametersObj.KBModel);
                           m_SDFixedData.Render(Response, ref m_NewLinePending);
                        }
                     }
                     break;

                  // Emits nothing for this element beyond its FormPrevious text.
                  case PuntoExe.Patterns.PXTools.Helper.TemplateElementType.ProgressIndicator :
                     // No progress indicator needed
                     break;

                  default:
                     break;

               }
            }

         	// After the loop, templateResult holds the End result and dktGridParametersObj still
         	// belongs to the current layout, so the trailing text and action bar belong to this
         	// layout.
         	Write(writer, templateResult.FormPrevious);
         	Write(writer, @"
	");
      		Write(writer, @"<actionBar>
");
      		// The action bar lists every action button of the layout as menu options, followed by
      		// the closing layout tag.
      		Write(writer, dktGridParametersObj.AllActionButtons.ToMenuOptions());
      		Write(writer, @"
	");
      		Write(writer, @"</actionBar>
</layout>
");
         }
      }

      public virtual void DisposeDomain()
      {
      }
      #endregion
      #region Help Methods
      /// <summary>
      /// Each call returns a new table declaring gridElement and gridNode with their types, so
      /// instances never share stored values.
      /// </summary>
      private static Artech.Helper.PropertyTable CreatePropertiesTable()
      {
			Artech.Helper.PropertyTable table = new Artech.Helper.PropertyTable();
			Artech.Helper.PropertySpec property;

			property = new Artech.Helper.PropertySpec(@"gridElement", typeof(PuntoExe.Patterns.PXWorkWith.UGridElement), "", "");
			table.Properties.Add(property);

			property = new Artech.Helper.PropertySpec(@"gridNode", typeof(System.Xml.XmlNode), "", "");
			table.Properties.Add(property);

			return table;
      }
      #endregion

      /// <summary>
      /// Static backing values for the metadata properties; the three public ones can also be
      /// changed directly, affecting every instance.
      /// </summary>
      private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XEv2\DktCompiler\PXWorkWith\";
      public static string myLanguageString = @"C#";
      public static string myDescription = @"Selection and Grid Tab Web Form";
      public static string myTargetLanguage = @"GX";
   }
}

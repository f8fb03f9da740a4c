/*
 * Turns an XML layout node into nested table, row and cell markup for a form and writes it out as
 * text. Eight named values, such as the layout node, the form caption, the table size and the
 * model, live in a PropertyTable built by CreatePropertiesTable, and the typed properties read and
 * write that table by key. RenderCode walks the layout node's children and writes one table row
 * per child, choosing the cell content by element name. For "columns" and "rectangle" children it
 * creates a new instance, copies its own settings into it with SetProperty and renders it, so
 * nesting repeats the same walk one level down. The DirectoryName, LanguageString, Description and
 * TargetLanguage values are static, so setting them on any instance changes them for all
 * instances.
 */
namespace Artech.TemplateEngine
{
    using System;
    using System.Xml;
    using PuntoExe.Patterns.PXTools.Helper;
    using Artech.Helper;
    using PuntoExe.Patterns.PXWorkWith.Helpers;
    using Artech.Architecture.Common.Objects;
    
    [Serializable()]
    public class SDFixedData : Template, ITemplateInterface, ITemplateInfoInterface
    {
        /// <summary>
        /// Holds the nested instance most recently made by CompileSDFixedData; each "columns" cell
        /// or "rectangle" in RenderCode replaces it. It is typed as Template so that the base-class
        /// SetProperty and Render are called on it.
        /// </summary>
        protected Template m_SDFixedData;
        /// <summary>
        /// Static, so the DirectoryName setter on any instance changes the value every instance
        /// returns.
        /// </summary>
        private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XEv2\DktCompiler\PXWorkWith\";
        public static string myLanguageString = "C#";
        public static string myDescription = "View Template";
        public static string myTargetLanguage = "GX";
        
        /// <summary>
        /// The field initializer gives each instance its own table, so a nested instance made in
        /// CompileSDFixedData starts with no values inherited from its parent until SetProperty
        /// copies them in.
        /// </summary>
        protected PropertyTable m_Properties = CreatePropertiesTable();
        
        public SDFixedData()
        {
        }
        
        /// <summary>
        /// Instance wrapper over a static field: reading and writing go to one value shared by all
        /// instances.
        /// </summary>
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
        
        /// <summary>
        /// Every typed property below reads and writes whatever table this holds, so assigning a
        /// different table swaps all of their values at once.
        /// </summary>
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
        /// The layout node that RenderCode walks; when it is null, or has no child nodes,
        /// RenderCode writes nothing. The getter casts the stored object, so null comes back as
        /// null, but a value of another type put in under this key throws InvalidCastException.
        /// </summary>
        [System.ComponentModel.Description("")]
        public virtual System.Xml.XmlNode FixedAttributesNode
        {
            get
            {
                return ((System.Xml.XmlNode)(this.m_Properties["FixedAttributesNode"]));
            }
            set
            {
                this.m_Properties["FixedAttributesNode"] = value;
            }
        }
        
		/// <summary>
		/// Passed unchanged to the label-class and control helpers for every cell, and copied into
		/// each nested instance so that all levels share it.
		/// </summary>
		[System.ComponentModel.Description("")]
        public virtual System.Xml.XmlNode mainNode
        {
            get
            {
                return ((System.Xml.XmlNode)(this.m_Properties["mainNode"]));
            }
            set
            {
                this.m_Properties["mainNode"] = value;
            }
        }
        
        /// <summary>
        /// Prefix for the control names RenderCode generates. With FormCaption "Customer", the
        /// first table gets controlName "TableCustomer1" and the first column gets "CustomerCol1".
        /// That column name becomes the nested instance's FormCaption, so the nested table is named
        /// "TableCustomerCol11". A null caption adds nothing to the concatenation.
        /// </summary>
        [System.ComponentModel.Description("")]
        public virtual string FormCaption
        {
            get
            {
                return ((string)(this.m_Properties["FormCaption"]));
            }
            set
            {
                this.m_Properties["FormCaption"] = value;
            }
        }
        
        /// <summary>
        /// Used only for the outermost table this instance writes. Null or empty gives
        /// width="100%". RenderCode never copies it into nested instances.
        /// </summary>
        [System.ComponentModel.Description("")]
        public virtual string TableWidth
        {
            get
            {
                return ((string)(this.m_Properties["TableWidth"]));
            }
            set
            {
                this.m_Properties["TableWidth"] = value;
            }
        }
        
        /// <summary>
        /// Three cases in RenderCode. The exact text "&lt;default&gt;" leaves the height attribute
        /// out. Null or empty writes height="100%". Any other value is written as it is, so "300px"
        /// gives height="300px".
        /// </summary>
        [System.ComponentModel.Description("")]
        public virtual string TableHeight
        {
            get
            {
                return ((string)(this.m_Properties["TableHeight"]));
            }
            set
            {
                this.m_Properties["TableHeight"] = value;
            }
        }
        
        /// <summary>
        /// RenderCode never reads this directly; it only copies it into nested instances so that
        /// their controls see the same parameters.
        /// </summary>
        [System.ComponentModel.Description("")]
        public virtual ParameterList ParameterList
        {
            get
            {
                return ((ParameterList)(this.m_Properties["ParameterList"]));
            }
            set
            {
                this.m_Properties["ParameterList"] = value;
            }
        }
        
        /// <summary>
        /// Like ParameterList, this is only passed down to nested instances by RenderCode.
        /// </summary>
        [System.ComponentModel.Description("")]
        public virtual PromptLists promptLists
        {
            get
            {
                return ((PromptLists)(this.m_Properties["promptLists"]));
            }
            set
            {
                this.m_Properties["promptLists"] = value;
            }
        }
        
        /// <summary>
        /// Given to ActionButtons and to the ControlInfo helpers that write attribute and variable
        /// controls, and copied into each nested instance.
        /// </summary>
        [System.ComponentModel.Description("")]
        public virtual KBModel KBModel
        {
            get
            {
                return ((KBModel)(this.m_Properties["KBModel"]));
            }
            set
            {
                this.m_Properties["KBModel"] = value;
            }
        }
        
        /// <summary>
        /// Replaces the table with a fresh one from CreatePropertiesTable, which drops every value
        /// set so far on this instance.
        /// </summary>
        public virtual void CreateEmptyPropertiesTable()
        {
            this.m_Properties = CreatePropertiesTable();
        }
        
        /// <summary>
        /// Makes a brand-new instance on every call, so each column or rectangle is rendered by its
        /// own object with its own property table and counters.
        /// </summary>
        private void CompileSDFixedData()
        {
            this.m_SDFixedData = new SDFixedData();
        }
        
        /// <summary>
        /// Writes one table for the layout node: an opening table tag, then one or more rows per
        /// child node, then the closing tag. The counters below are local to this call and start at
        /// 1, so each nested instance numbers its names from 1 again. Uniqueness then depends on
        /// its different FormCaption prefix. Nested output goes through Render on this.Response,
        /// while the rest goes through the writer argument.
        /// </summary>
        public virtual void RenderCode(System.IO.TextWriter writer)
        {
            if ((FixedAttributesNode != null))
            {
                // Counts tables named in this call. The outer table takes 1, and each wrapped
                // "row" and each "columns" child takes the next number.
                int tableCont = 1;
                // Shared by category texts and unnamed labels, so a category row and a following
                // unnamed label get consecutive numbers. For example, "CategoryText1" is followed
                // by "LabelText…2".
                int infoCnt = 1;
                int columnCnt = 1;
                int recCnt = 1;
                int sectCnt = 1;
                System.Xml.XmlNode node;
                string tableID;
                string htmlStyle;
                string styleClass;
                string backgroundImage;
                string colSpanStr;
                int colSpan;
                string textBlockName;
                string textBlockClass;
                string controlName;
                int colsDependantUsed;
                string sectionName;
                // Built once over the whole layout node. It supplies the column style of each
                // table, the row height, the column span of each child and the cell attributes, so
                // one column layout governs all rows of this table.
                ColumnsDependant columnsDependant = new ColumnsDependant(FixedAttributesNode, FixedAttributesNode, Global.Platform.XHTML);
                ActionButtons actionButtons = new ActionButtons(FixedAttributesNode, KBModel);
                // With no children, not even the empty table tags are written.
                if ((FixedAttributesNode.ChildNodes.Count > 0))
                {
                    tableID = ("Table" + (FormCaption + tableCont));
                    tableCont = (tableCont + 1);
                    // Starts empty, so when TableHeight is "<default>" an empty string is written
                    // in the height slot of the table tag.
                    htmlStyle = "";
                    if ((TableHeight != "<default>"))
                    {
                        htmlStyle = (htmlStyle + "height=\"");
                        if (((null != TableHeight) 
                                    && (TableHeight != string.Empty)))
                        {
                            htmlStyle = (htmlStyle + TableHeight);
                        }
                        else
                        {
                            htmlStyle = (htmlStyle + "100%");
                        }
                        htmlStyle = (htmlStyle + "\"");
                    }
                    styleClass = "";
                    // An empty "class" attribute value means no class attribute is written, and
                    // the same holds for "background" below.
                    if ((Global.AttributeValue(FixedAttributesNode, "class") != string.Empty))
                    {
                        styleClass = ("class=\"" 
                                    + (Global.AttributeValue(FixedAttributesNode, "class") + "\""));
                    }
                    backgroundImage = "";
                    if ((Global.AttributeValue(FixedAttributesNode, "background") != string.Empty))
                    {
                        // The background value is joined to the value of Global.GXType.Image with
                        // a hyphen before it goes into the attribute.
                        backgroundImage = (("background=\"" 
                                    + (Global.GXType.Image + ("-"
                                    + (Global.AttributeValue(FixedAttributesNode, "background") + "\"")))));
                    }
                    this.Write(writer, "	");
                    this.Write(writer, "<table id=\"");
                    // Each id is a new Guid, so ids differ on every render; the controlName
                    // written next is the stable name built from FormCaption.
                    this.Write(writer, Guid.NewGuid());
                    this.Write(writer, "\" controlName=\"");
                    this.Write(writer, tableID);
                    this.Write(writer, "\" ");
                    this.Write(writer, columnsDependant.GetSDTableColumnsStyleAttribute());
                    this.Write(writer, " ");
                    this.Write(writer, "width=\"");
                    this.Write(writer, ((null != TableWidth 
                                    && (TableWidth != string.Empty)) ? TableWidth : "100%"));
                    this.Write(writer, "\" ");
                    this.Write(writer, htmlStyle);
                    this.Write(writer, " ");
                    this.Write(writer, styleClass);
                    this.Write(writer, " ");
                    this.Write(writer, backgroundImage);
                    this.Write(writer, ">\r\n");
                    // Every child node is visited, whatever its kind, and each one adds at least
                    // one row.
                    System.Collections.IEnumerator enum_ = FixedAttributesNode.ChildNodes.GetEnumerator();
                    for (; 
                    enum_.MoveNext(); 
                    )
                    {
                        node = ((System.Xml.XmlNode)(enum_.Current));
                        colSpanStr = "";
                        // A span of 1 or less writes no colSpan attribute. For example, a span of
                        // 3 gives ` colSpan="3"`.
                        colSpan = columnsDependant.TabularDataColSpan(node);
                        if ((colSpan > 1))
                        {
                            colSpanStr = (" colSpan=\"" + (colSpan + "\""));
                        }
                        // A "row" with a description first gets a row of its own holding a
                        // full-width category text. That text is named FormCaption +
                        // "CategoryText" + n, with the caption in front, unlike the "Table…" and
                        // "LabelText…" names. It is built for Global.Platform.DotNet, while the
                        // other text blocks here use XHTML.
                        if (((node.Name == "row") 
                                    && (Global.NodeDescription(node) != string.Empty)))
                        {
                            this.Write(writer, "		");
                            this.Write(writer, "<row id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, columnsDependant.GetSDRowHeightAttribute());
                            this.Write(writer, ">\r\n            <cell id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, colSpanStr);
                            this.Write(writer, ">\r\n				");
                            this.Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.TextBlock(Global.Platform.DotNet, (FormCaption + ("CategoryText" + (infoCnt + "")))
                                            , Global.NodeDescription(node)
                                            , Global.CategoryClass(node)));
                            this.Write(writer, "\r\n            ");
                            this.Write(writer, "</cell>\r\n        </row>\r\n");
                            infoCnt = (infoCnt + 1);
                        }
                        // Every child, including a described "row", gets this row, and it is
                        // closed after the branch chain.
                        this.Write(writer, "		");
                        this.Write(writer, "<row id=\"");
                        this.Write(writer, Guid.NewGuid());
                        this.Write(writer, "\" ");
                        this.Write(writer, columnsDependant.GetSDRowHeightAttribute());
                        this.Write(writer, ">\r\n");
                        // A "row" with no children writes only an empty row. Otherwise its
                        // children become cells in one of two ways. If the row depends on the
                        // table's columns, they go straight into this row and each spans as many
                        // columns as ColumnsDependantUsed gives. If not, they are wrapped in one
                        // cell holding a nested one-row table.
                        if ((node.Name == "row"))
                        {
                            bool usedColumnsDependant = columnsDependant.IsColumnDependant(node);
                            if ((node.ChildNodes.Count > 0))
                            {
                                if ((usedColumnsDependant == false))
                                {
                                    // The wrapper cell spans one column less than the row's span.
                                    // A span of 3 becomes colSpan="2", and a span of 2 becomes 1,
                                    // which writes no attribute.
                                    colSpan--;
                                    if ((colSpan > 1))
                                    {
                                        colSpanStr = (" colSpan=\"" + (colSpan + "\""));
                                    }
                                    else
                                    {
                                        colSpanStr = "";
                                    }
                                    // The nested wrapper table takes the next table number, so the
                                    // outer table "TableX1" is followed by "TableX2".
                                    tableID = ("Table" + (FormCaption + tableCont));
                                    tableCont = (tableCont + 1);
                                    this.Write(writer, "			");
                                    this.Write(writer, "<cell id=\"");
                                    this.Write(writer, Guid.NewGuid());
                                    this.Write(writer, "\" ");
                                    this.Write(writer, colSpanStr);
                                    this.Write(writer, ">\r\n				<table id=\"");
                                    this.Write(writer, Guid.NewGuid());
                                    this.Write(writer, "\" controlName=\"");
                                    this.Write(writer, tableID);
                                    this.Write(writer, "\" ");
                                    // Passes the row node, so the nested table's columns come from
                                    // that row's own layout and not from the whole layout node.
                                    this.Write(writer, columnsDependant.GetSDTableColumnsStyleAttribute(node));
                                    this.Write(writer, ">\r\n					<row id=\"");
                                    this.Write(writer, Guid.NewGuid());
                                    this.Write(writer, "\" rowHeight=\"100%\">\r\n");
                                }
                                foreach (System.Xml.XmlNode nodeData in node)
                                {
                                    colSpanStr = "";
                                    // Stays 1 for a wrapped row, so its inner cells never carry a
                                    // colSpan.
                                    colsDependantUsed = 1;
                                    if ((usedColumnsDependant == true))
                                    {
                                        colsDependantUsed = columnsDependant.ColumnsDependantUsed(nodeData);
                                    }
                                    if ((colsDependantUsed > 1))
                                    {
                                        colSpanStr = (" colSpan=\"" + (colsDependantUsed + "\""));
                                    }
                                    this.Write(writer, "						");
                                    this.Write(writer, "<cell id=\"");
                                    this.Write(writer, Guid.NewGuid());
                                    this.Write(writer, "\" ");
                                    this.Write(writer, colSpanStr);
                                    this.Write(writer, " ");
                                    this.Write(writer, columnsDependant.GetSDCellAttributes(nodeData));
                                    this.Write(writer, ">\r\n");
                                    // The branches are checked in order: "label", "action" or
                                    // "actionReference", "attribute", and any other element name
                                    // is written as a variable control.
                                    if ((nodeData.Name == "label"))
                                    {
                                        textBlockName = "";
                                        // A label with no name gets a generated one and uses up an
                                        // info number. With FormCaption "Customer" and infoCnt 2,
                                        // it is "LabelTextCustomer2". A named label uses
                                        // Global.TextBlockName and leaves the counter as it is.
                                        if ((Global.NodeName(nodeData) == string.Empty))
                                        {
                                            textBlockName = ("LabelText" + (FormCaption + (infoCnt + "")));
                                            infoCnt = (infoCnt + 1);
                                        }
                                        else
                                        {
                                            textBlockName = Global.TextBlockName(nodeData);
                                        }
                                        textBlockClass = Global.LabelClass(nodeData, mainNode);
                                        this.Write(writer, "							");
                                        this.Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.TextBlock(Global.Platform.XHTML, textBlockName
                                                        , Global.NodeDescription(nodeData)
                                                        , textBlockClass));
                                        this.Write(writer, "\r\n");
                                    }
                                    else if (((nodeData.Name == "action") 
                                                || (nodeData.Name == "actionReference")))
                                    {
                                        this.Write(writer, "							");
                                        this.Write(writer, GlobalWW.FormActionToFormReference(nodeData, actionButtons));
                                        this.Write(writer, "\r\n");
                                    }
                                    else if ((nodeData.Name == "attribute"))
                                    {
                                        this.Write(writer, "							");
                                        this.Write(writer, ControlInfo.AttributeInWebpanel(nodeData, mainNode, KBModel, Global.Platform.XHTML));
                                        this.Write(writer, "\r\n");
                                    }
                                    else
                                    {
                                        this.Write(writer, "							");
                                        this.Write(writer, ControlInfo.VariableInWebpanel(nodeData, mainNode, KBModel, Global.Platform.XHTML));
                                        this.Write(writer, "\r\n");
                                    }
                                    this.Write(writer, "						");
                                    this.Write(writer, "</cell>\r\n");
                                }
                                // Closes the nested row, table and wrapper cell only when they
                                // were opened above, so the tags stay balanced for
                                // column-dependent rows.
                                if ((usedColumnsDependant == false))
                                {
                                    this.Write(writer, "					");
                                    this.Write(writer, "</row>\r\n				</table>\r\n			</cell>\r\n");
                                }
                            }
                        }
                        else if ((node.Name == "columns"))
                        {
                            tableID = ("Table" + (FormCaption + tableCont));
                            tableCont = (tableCont + 1);
                            this.Write(writer, "			");
                            this.Write(writer, "<cell id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, colSpanStr);
                            this.Write(writer, ">\r\n				<table id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" controlName=\"");
                            this.Write(writer, tableID);
                            this.Write(writer, "\" ");
                            this.Write(writer, columnsDependant.GetSDTableColumnsStyleAttributeFromColumnsNode(node));
                            this.Write(writer, " ");
                            this.Write(writer, "width=\"100%\" height=\"100%\">\r\n					<row id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" rowHeight=\"100%\">\r\n");
                            foreach (System.Xml.XmlNode columnNode in node)
                            {
                                this.Write(writer, "						");
                                this.Write(writer, "<cell id=\"");
                                this.Write(writer, Guid.NewGuid());
                                this.Write(writer, "\">\r\n");
                                // columnCnt keeps counting across all "columns" children in this
                                // call. A second "columns" node with two columns continues at
                                // "Col3" and "Col4" rather than restarting.
                                controlName = (FormCaption + ("Col" + (columnCnt + "")));
                                columnCnt = (columnCnt + 1);
                                CompileSDFixedData();
                                if ((m_SDFixedData != null))
                                {
                                    // These keys are the ones set up in CreatePropertiesTable,
                                    // plus IndentLevel from the base class. TableWidth and
                                    // TableHeight are not passed, so the nested table uses its own
                                    // defaults for them.
                                    m_SDFixedData.SetProperty("IndentLevel", this.IndentLevel);
                                    m_SDFixedData.SetProperty("FixedAttributesNode", columnNode);
                                    m_SDFixedData.SetProperty("mainNode", mainNode);
                                    m_SDFixedData.SetProperty("FormCaption", controlName);
                                    m_SDFixedData.SetProperty("ParameterList", ParameterList);
                                    m_SDFixedData.SetProperty("promptLists", promptLists);
                                    m_SDFixedData.SetProperty("KBModel", KBModel);
                                    // The nested instance writes through this instance's Response,
                                    // not through the writer parameter. The pending-newline flag
                                    // goes by reference so that its change carries back to this
                                    // instance.
                                    m_SDFixedData.Render(this.Response, ref this.m_NewLinePending);
                                }
                                this.Write(writer, "						");
                                this.Write(writer, "</cell>\r\n");
                            }
                            this.Write(writer, "					");
                            this.Write(writer, "</row>\r\n				</table>\r\n			</cell>\r\n");
                        }
                        else if ((node.Name == "rectangle"))
                        {
                            // recCnt counts rectangles in this call only. With FormCaption
                            // "Customer", the first rectangle's instance gets caption
                            // "CustomerRec1".
                            controlName = (FormCaption + ("Rec" + (recCnt + "")));
                            recCnt = (recCnt + 1);
                            this.Write(writer, "			");
                            this.Write(writer, "<cell id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, colSpanStr);
                            this.Write(writer, ">\r\n				");
                            this.Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.BeginRectangle(Global.Platform.XHTML, node));
                            this.Write(writer, "\r\n");
                            CompileSDFixedData();
                            if ((m_SDFixedData != null))
                            {
                                m_SDFixedData.SetProperty("IndentLevel", this.IndentLevel);
                                m_SDFixedData.SetProperty("FixedAttributesNode", node);
                                m_SDFixedData.SetProperty("mainNode", mainNode);
                                m_SDFixedData.SetProperty("FormCaption", controlName);
                                m_SDFixedData.SetProperty("ParameterList", ParameterList);
                                m_SDFixedData.SetProperty("promptLists", promptLists);
                                m_SDFixedData.SetProperty("KBModel", KBModel);
                                m_SDFixedData.Render(this.Response, ref this.m_NewLinePending);
                            }
                            this.Write(writer, "				");
                            this.Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.EndRectangle(Global.Platform.XHTML, node));
                            this.Write(writer, "\t\t\t\t\t\t\t\r\n\t\t\t");
                            this.Write(writer, "</cell>\r\n");
                        }
                        else if ((node.Name == "label"))
                        {
                            textBlockName = "";
                            if ((Global.NodeName(node) == string.Empty))
                            {
                                textBlockName = ("LabelText" + (FormCaption + (infoCnt + "")));
                                infoCnt = (infoCnt + 1);
                            }
                            else
                            {
                                textBlockName = Global.TextBlockName(node);
                            }
                            textBlockClass = Global.LabelClass(node, mainNode);
                            this.Write(writer, "			");
                            this.Write(writer, "<cell id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, colSpanStr);
                            this.Write(writer, ">\r\n				");
                            this.Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.TextBlock(Global.Platform.XHTML, textBlockName
                                            , Global.NodeDescription(node)
                                            , textBlockClass));
                            this.Write(writer, "\r\n			");
                            this.Write(writer, "</cell>\r\n");
                        }
                        else if (((node.Name == "action") 
                                    || (node.Name == "actionReference")))
                        {
                            this.Write(writer, "			");
                            this.Write(writer, "<cell id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, colSpanStr);
                            this.Write(writer, ">\r\n				");
                            this.Write(writer, GlobalWW.FormActionToFormReference(node, actionButtons));
                            this.Write(writer, "\r\n			");
                            this.Write(writer, "</cell>\r\n");
                        }
                        else if ((node.Name == "sectionReference"))
                        {
                            sectionName = ("Section" + (FormCaption + (sectCnt + "")));
                            sectCnt = (sectCnt + 1);
                            this.Write(writer, "			");
                            this.Write(writer, "<cell id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, colSpanStr);
                            this.Write(writer, ">\r\n				<oneContent controlName=\"");
                            this.Write(writer, sectionName);
                            this.Write(writer, "\" content=\"Section: ");
                            this.Write(writer, Global.NodeName(node));
                            this.Write(writer, "\" />\r\n			</cell>\r\n");
                        }
                        else
                        {
                            this.Write(writer, "			");
                            this.Write(writer, "<cell id=\"");
                            this.Write(writer, Guid.NewGuid());
                            this.Write(writer, "\" ");
                            this.Write(writer, colSpanStr);
                            this.Write(writer, " ");
                            this.Write(writer, columnsDependant.GetSDCellAttributes(node));
                            this.Write(writer, ">\r\n");
                            if ((node.Name == "attribute"))
                            {
                                this.Write(writer, "				");
                                this.Write(writer, ControlInfo.AttributeInWebpanel(node, mainNode, KBModel, Global.Platform.XHTML));
                                this.Write(writer, "\r\n");
                            }
                            else
                            {
                                this.Write(writer, "				");
                                this.Write(writer, ControlInfo.VariableInWebpanel(node, mainNode, KBModel, Global.Platform.XHTML));
                                this.Write(writer, "\r\n");
                            }
                            this.Write(writer, "			");
                            this.Write(writer, "</cell>\r\n");
                        }
                        // Closes the row opened for this child, whichever branch ran, so each
                        // child adds one balanced row.
                        this.Write(writer, "		");
                        this.Write(writer, "</row>\r\n");
                    }
                    this.Write(writer, "	");
                    this.Write(writer, "</table>\r\n");
                }
            }
        }
        
        /// <summary>
        /// Has an empty body, so calling it releases nothing and changes no state.
        /// </summary>
        public virtual void DisposeDomain()
        {
        }
        
        /// <summary>
        /// Declares the eight keys and their types that the typed properties rely on. Each getter
        /// casts to the type given here, and the nested instances in RenderCode set values under
        /// these same names.
        /// </summary>
        private static PropertyTable CreatePropertiesTable()
        {
            PropertyTable tempTable = new PropertyTable();
            PropertySpec tempSpec = new PropertySpec("FixedAttributesNode", typeof(System.Xml.XmlNode), "", "");
            tempTable.Properties.Add(tempSpec);
            tempSpec = new PropertySpec("mainNode", typeof(System.Xml.XmlNode), "", "");
            tempTable.Properties.Add(tempSpec);
            tempSpec = new PropertySpec("FormCaption", typeof(string), "", "");
            tempTable.Properties.Add(tempSpec);
            tempSpec = new PropertySpec("TableWidth", typeof(string), "", "");
            tempTable.Properties.Add(tempSpec);
            tempSpec = new PropertySpec("TableHeight", typeof(string), "", "");
            tempTable.Properties.Add(tempSpec);
            tempSpec = new PropertySpec("ParameterList", typeof(ParameterList), "", "");
            tempTable.Properties.Add(tempSpec);
            tempSpec = new PropertySpec("promptLists", typeof(PromptLists), "", "");
            tempTable.Properties.Add(tempSpec);
            tempSpec = new PropertySpec("KBModel", typeof(KBModel), "", "");
            tempTable.Properties.Add(tempSpec);
            return tempTable;
        }
        
        private static class Constants
        {
            
            public const string WCViewTabsName = "HWCViewTabs";
            
            public const string InsertVariablePrefix = "Insert_";
            
            public const string TransactionPrefix = "T";
            
            public const string WebpanelPrefix = "H";
            
            public const string PXWCViewTabsName = "HWCViewTabs";
            
            internal static class SessionKey
            {
                
                public const string TrnContext = "TrnContext";
                
                public const string GridState = "GridState";
                
                public const string RecentLinks = "RecentLinks";
            }
            
            internal static class TooltipText
            {
                
                public const string Postfix = "_TTpTxt";
                
                public const string PostfixBug = "_TTTBug";
            }
        }
    }
}

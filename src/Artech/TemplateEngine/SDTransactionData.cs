/*
 * Renders one level of a transaction form as nested table, row and cell markup, recursing into
 * column groups and rectangles. Its settings live in a string-keyed PropertyTable: TrnFormLevel,
 * FormCaption, TableWidth, TableHeight, promptLists and KBModel. RenderCode walks the level's
 * members in order, writing through the inherited Write calls. For each column or rectangle it
 * builds a fresh instance, copies the shared settings into it with SetProperty, and renders it in
 * place. Running counters turn FormCaption into control names, so each nested level gets a
 * distinct prefix.
 */
namespace Artech.TemplateEngine {
    
    using System;
    using System.IO;
    using System.Xml;
    using System.Collections;
    using System.ComponentModel;
    using Artech.Helper;
    using PuntoExe.Patterns.PXTools;
    using PuntoExe.Patterns.PXWorkWith;
    using PuntoExe.Patterns.PXTools.Helper;
    using PuntoExe.Patterns.PXWorkWith.Helpers;
    using Artech.Architecture.Common.Objects;
    
    
    /// <summary>
    /// Exposes DirectoryName, LanguageString, Description and TargetLanguage, which are backed by
    /// static fields. Setting one of them on any instance changes the value seen by every instance.
    /// The other properties are per instance and are stored in m_Properties.
    /// </summary>
    [Serializable()]
    public class SDTransactionData : Template, ITemplateInterface, ITemplateInfoInterface {
        
        /// <summary>
        /// Holds the child renderer used for nested columns and rectangles.
        /// CompileSDTransactionData replaces it before each nested render, so it only holds the
        /// most recent child.
        /// </summary>
        protected Template m_SDTransactionData;
        
        /// <summary>
        /// Starts out holding the six specs from CreatePropertiesTable. The typed properties read
        /// and write it by key, so the keys there and in the getters, setters and SetProperty calls
        /// must match exactly.
        /// </summary>
        protected Artech.Helper.PropertyTable m_Properties = CreatePropertiesTable();
        
        public SDTransactionData() {
        }
        
        /// <summary>
        /// Reads and writes the static myDirectoryName, so a value set here is shared by all
        /// instances rather than kept per object.
        /// </summary>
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
        
        /// <summary>
        /// Replacing the table swaps all six typed settings at once. A table without the expected
        /// keys makes the typed getters return whatever that table yields for a missing key.
        /// </summary>
        public virtual Artech.Helper.PropertyTable PropertiesObject {
            get {
                return this.m_Properties;
            }
            set {
                this.m_Properties = value;
            }
        }
        
        /// <summary>
        /// Typed view over the "TrnFormLevel" entry. The getter casts the stored object, so storing
        /// an object of an incompatible type fails only when this getter is read.
        /// </summary>
        [Description("")]
        public virtual PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLevel TrnFormLevel {
            get {
                return ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLevel)(this.m_Properties["TrnFormLevel"]));
            }
            set {
                this.m_Properties["TrnFormLevel"] = value;
            }
        }
        
        [Description("")]
        public virtual string FormCaption {
            get {
                return ((string)(this.m_Properties["FormCaption"]));
            }
            set {
                this.m_Properties["FormCaption"] = value;
            }
        }
        
        [Description("")]
        public virtual string TableWidth {
            get {
                return ((string)(this.m_Properties["TableWidth"]));
            }
            set {
                this.m_Properties["TableWidth"] = value;
            }
        }
        
        [Description("")]
        public virtual string TableHeight {
            get {
                return ((string)(this.m_Properties["TableHeight"]));
            }
            set {
                this.m_Properties["TableHeight"] = value;
            }
        }
        
        [Description("")]
        public virtual PuntoExe.Patterns.PXTools.Helper.PromptLists promptLists {
            get {
                return ((PuntoExe.Patterns.PXTools.Helper.PromptLists)(this.m_Properties["promptLists"]));
            }
            set {
                this.m_Properties["promptLists"] = value;
            }
        }
        
        [Description("")]
        public virtual Artech.Architecture.Common.Objects.KBModel KBModel {
            get {
                return ((Artech.Architecture.Common.Objects.KBModel)(this.m_Properties["KBModel"]));
            }
            set {
                this.m_Properties["KBModel"] = value;
            }
        }
        
        /// <summary>
        /// Backing store for DirectoryName. Because it is static, it is shared by all instances.
        /// </summary>
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XEv2\\DktCompiler\\PXWorkWith\\";
        
        /// <summary>
        /// Public and static, so it can be changed without an instance. LanguageString reads and
        /// writes this same field.
        /// </summary>
        public static string myLanguageString = "C#";
        
        public static string myDescription = "View Template";
        
        public static string myTargetLanguage = "GX";
        
        /// <summary>
        /// Resets every per-instance setting by installing a new table built from the six specs.
        /// Values set earlier are lost.
        /// </summary>
        public virtual void CreateEmptyPropertiesTable() {
            this.m_Properties = CreatePropertiesTable();
        }
        
        /// <summary>
        /// Creates a new, unconfigured instance for each nested level. The caller must set its
        /// properties right after this call, before calling Render.
        /// </summary>
        private void CompileSDTransactionData() {
            this.m_SDTransactionData = new Artech.TemplateEngine.SDTransactionData();
        }
        
        /// <summary>
        /// Writes nothing when the level has no members. Otherwise it writes one outer table and
        /// then, for each member, an optional caption row and one row. A member's type decides what
        /// fills that row: an inner table of cells, cells placed straight into the row, a column
        /// group, a rectangle, or a single label, action, attribute or variable cell.
        /// </summary>
        public virtual void RenderCode(System.IO.TextWriter writer) {
            // These counters restart at 1 on every call. Names stay distinct across nesting only
            // because each child receives a longer FormCaption.
            int myTableCount = 1;
            int myTextCount = 1;
            int myColumnCount = 1;
            int myRectangleCount = 1;
            // Only TrnFormRow nodes are passed to ColumnsDependant, which uses them for the
            // column-layout attributes and the colSpan values below.
            ArrayList myControls = new ArrayList();
            foreach (object myControl in this.TrnFormLevel.Members) {
                if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow)) {
                    myControls.Add(((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow)(myControl)).Node);
                }
            }
            PuntoExe.Patterns.PXTools.Helper.ColumnsDependant myColumnsDependant = new PuntoExe.Patterns.PXTools.Helper.ColumnsDependant(this.TrnFormLevel.FormNode, myControls, PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel);
            // Built once per render and shared by every action reference written below, at this
            // level and inside rows.
            PuntoExe.Patterns.PXWorkWith.Helpers.ActionButtons myActionButtons = new PuntoExe.Patterns.PXWorkWith.Helpers.ActionButtons(this.TrnFormLevel.FormNode, this.KBModel);
            if ((this.TrnFormLevel.Members.Count > 0)) {
                string myTableName;
                // Gives the outer table the first name. For example, FormCaption "Main" produces
                // "TableMain1", and the counter moves to 2 for the next nested table.
                myTableName = (("Table" 
                            + (this.FormCaption + myTableCount.ToString())));
                myTableCount = (myTableCount + 1);
                string myTableHeight;
                myTableHeight = "";
                // The literal "<default>" leaves the height attribute out entirely. A null or
                // empty value writes height="100%". Any other value is written as given, so "300"
                // becomes height="300".
                if ((this.TableHeight != "<default>")) {
                    myTableHeight = (myTableHeight + "height=\"");
                    if ((this.TableHeight != null)) {
                        if ((this.TableHeight != string.Empty)) {
                            myTableHeight = (myTableHeight + this.TableHeight);
                        }
                        else {
                            myTableHeight = (myTableHeight + "100%");
                        }
                    }
                    else {
                        myTableHeight = (myTableHeight + "100%");
                    }
                    myTableHeight = (myTableHeight + "\"");
                }
                string myTableClass;
                myTableClass = "";
                // The class attribute is written only when the form node has a non-empty "class"
                // value. Otherwise an empty string is written in its place.
                if ((PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(this.TrnFormLevel.FormNode, "class") != string.Empty)) {
                    myTableClass = (("class=\"" 
                                + (PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(this.TrnFormLevel.FormNode, "class") + "\"")));
                }
                string myTableBgImage;
                myTableBgImage = "";
                if ((PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(this.TrnFormLevel.FormNode, "background") != string.Empty)) {
                    // The background value is prefixed with the image type marker and a dash
                    // before it is quoted into the attribute.
                    myTableBgImage = ("background=\"" 
                                + (PuntoExe.Patterns.PXTools.Helper.Global.GXType.Image + ("-" 
                                + (PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(this.TrnFormLevel.FormNode, "background") + "\""))));
                }
                base.Write(writer, "\t");
                base.Write(writer, "<table id=\"");
                // Every table, row and cell gets a newly generated GUID as its id, so the ids
                // differ on every render even when the form has not changed.
                base.Write(writer, System.Guid.NewGuid());
                base.Write(writer, "\" controlName=\"");
                base.Write(writer, myTableName);
                base.Write(writer, "\" ");
                base.Write(writer, myColumnsDependant.GetSDTableColumnsStyleAttribute());
                base.Write(writer, " ");
                base.Write(writer, "width=\"");
                // A null or empty TableWidth falls back to 100%. Nested instances never receive a
                // TableWidth, so they always take this fallback.
                base.Write(writer, ((TableWidth != null) 
                            && (TableWidth != string.Empty)) ? (TableWidth) : ("100%"));
                base.Write(writer, "\" ");
                base.Write(writer, myTableHeight);
                base.Write(writer, " ");
                base.Write(writer, myTableClass);
                base.Write(writer, " ");
                base.Write(writer, myTableBgImage);
                base.Write(writer, ">\r\n");
                // Every member produces exactly one row, opened below and closed at the end of
                // this loop. A member of an unrecognised type still produces an empty row.
                foreach (object myControl in this.TrnFormLevel.Members) {
                    string myColumnSpan;
                    myColumnSpan = "";
                    int myColumnSpanInt;
                    // The span is recomputed for each member. It becomes an attribute only when it
                    // exceeds 1, so a span of 1 writes nothing.
                    myColumnSpanInt = myColumnsDependant.TabularDataColSpan();
                    if ((myColumnSpanInt > 1)) {
                        myColumnSpan = (" colSpan=\"" 
                                    + (myColumnSpanInt.ToString() + "\""));
                    }
                    if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow)) {
                        PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow myRow;
                        myRow = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow)(myControl));
                        // A row with a non-empty Description gets an extra row before its own,
                        // holding a category text block named FormCaption + "CategoryText" + n.
                        // With FormCaption "Main", this gives "MainCategoryText1", then
                        // "MainCategoryText2".
                        if ((myRow.Description != string.Empty)) {
                            base.Write(writer, "\t\t");
                            base.Write(writer, "<row id=\"");
                            base.Write(writer, System.Guid.NewGuid());
                            base.Write(writer, "\" ");
                            base.Write(writer, myColumnsDependant.GetSDRowHeightAttribute());
                            base.Write(writer, ">\r\n            <cell id=\"");
                            base.Write(writer, System.Guid.NewGuid());
                            base.Write(writer, "\" ");
                            base.Write(writer, myColumnSpan);
                            base.Write(writer, ">\r\n\t\t\t\t");
                            base.Write(writer, PXTForm.TextBlock(PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel, (this.FormCaption 
                                            + ("CategoryText" + (myTextCount.ToString() + ""))), myRow.Description, PuntoExe.Patterns.PXTools.Helper.Global.CategoryClass(myRow.Node)));
                            base.Write(writer, "\r\n            ");
                            base.Write(writer, "</cell>\r\n        </row>\r\n");
                            myTextCount = (myTextCount + 1);
                        }
                    }
                    base.Write(writer, "\t\t");
                    base.Write(writer, "<row id=\"");
                    base.Write(writer, System.Guid.NewGuid());
                    base.Write(writer, "\" ");
                    base.Write(writer, myColumnsDependant.GetSDRowHeightAttribute());
                    base.Write(writer, ">\r\n");
                    // Rows either wrap their cells in one spanning cell that holds an inner table,
                    // or place each cell straight into this row, depending on IsColumnDependant.
                    if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow)) {
                        PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow myRow;
                        myRow = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRow)(myControl));
                        bool myColumnDependant;
                        myColumnDependant = myColumnsDependant.IsColumnDependant(myRow.Node);
                        // A row with no members still gets its row element, but nothing is written
                        // inside it.
                        if ((myRow.Members.Count > 0)) {
                            // The spanning cell takes one column fewer than the full span. A full
                            // span of 3 gives colSpan="2", while a full span of 2 drops to 1, and
                            // the attribute is then omitted.
                            if ((myColumnDependant == false)) {
                                myColumnSpanInt = (myColumnSpanInt - 1);
                                if ((myColumnSpanInt > 1)) {
                                    myColumnSpan = (" colSpan=\"" 
                                                + (myColumnSpanInt.ToString() + "\""));
                                }
                                else {
                                    myColumnSpan = "";
                                }
                                // The inner table uses the next number from the same counter as
                                // the outer table. With "Main", the first such inner table is
                                // "TableMain2".
                                myTableName = (("Table" 
                                            + (this.FormCaption + myTableCount.ToString())));
                                myTableCount = (myTableCount + 1);
                                base.Write(writer, "\t\t\t");
                                base.Write(writer, "<cell id=\"");
                                base.Write(writer, System.Guid.NewGuid());
                                base.Write(writer, "\" ");
                                base.Write(writer, myColumnSpan);
                                base.Write(writer, ">\r\n\t\t\t\t<table id=\"");
                                base.Write(writer, System.Guid.NewGuid());
                                base.Write(writer, "\" controlName=\"");
                                base.Write(writer, myTableName);
                                base.Write(writer, "\" ");
                                base.Write(writer, myColumnsDependant.GetSDTableColumnsStyleAttribute(myRow.Node));
                                base.Write(writer, ">\r\n\t\t\t\t\t<row id=\"");
                                base.Write(writer, System.Guid.NewGuid());
                                base.Write(writer, "\" rowHeight=\"100%\">\r\n");
                            }
                            // Members and the row node's XML children are paired by position. The
                            // n-th member takes its attributes from the n-th child node, so both
                            // must be in the same order.
                            int myCellIndex;
                            myCellIndex = 0;
                            foreach (object myControlInRow in myRow.Members) {
                                XmlNode myCellNode;
                                // XmlNodeList.Item returns null when the index is past the last
                                // child. In that case the cell attribute helpers receive null.
                                myCellNode = myRow.Node.ChildNodes.Item(myCellIndex);
                                myColumnSpan = "";
                                int myCellColSpan;
                                myCellColSpan = 1;
                                // Only column-dependant cells take a span from
                                // ColumnsDependantUsed. Other cells keep a span of 1 and write no
                                // colSpan.
                                if ((myColumnDependant == true)) {
                                    myCellColSpan = myColumnsDependant.ColumnsDependantUsed(myCellNode);
                                }
                                if ((myCellColSpan > 1)) {
                                    myColumnSpan = (" colSpan=\"" 
                                                + (myCellColSpan.ToString() + "\""));
                                }
                                base.Write(writer, "\t\t\t\t\t\t");
                                base.Write(writer, "<cell id=\"");
                                base.Write(writer, System.Guid.NewGuid());
                                base.Write(writer, "\" ");
                                base.Write(writer, myColumnSpan);
                                base.Write(writer, " ");
                                base.Write(writer, myColumnsDependant.GetSDCellAttributes(myCellNode));
                                base.Write(writer, ">\r\n");
                                // Every member gets a cell. Members that are not a label, action,
                                // attribute or variable get an empty cell.
                                if ((myControlInRow is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLabel)) {
                                    PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLabel myLabel;
                                    myLabel = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLabel)(myControlInRow));
                                    string myControlName;
                                    myControlName = "";
                                    // A label node without a name gets a generated name,
                                    // FormCaption + "LabelText" + n, which shares the text counter
                                    // with the category texts. A named label takes its name from
                                    // the cell node.
                                    if ((PuntoExe.Patterns.PXTools.Helper.Global.NodeName(myLabel.Node) == string.Empty)) {
                                        myControlName = ("LabelText" 
                                                    + (this.FormCaption + (myTextCount.ToString() + "")));
                                        myTextCount = (myTextCount + 1);
                                    }
                                    else {
                                        myControlName = PuntoExe.Patterns.PXTools.Helper.Global.TextBlockName(myCellNode);
                                    }
                                    string myLabelClass;
                                    myLabelClass = PuntoExe.Patterns.PXTools.Helper.Global.LabelClass(myLabel.Node, this.TrnFormLevel.FormNode);
                                    base.Write(writer, "\t\t\t\t\t\t\t");
                                    base.Write(writer, PXTForm.TextBlock(PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel, myControlName, PuntoExe.Patterns.PXTools.Helper.Global.NodeDescription(myLabel.Node), myLabelClass));
                                    base.Write(writer, "\r\n");
                                }
                                else {
                                    if ((myControlInRow is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAction)) {
                                        PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAction myAction;
                                        myAction = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAction)(myControlInRow));
                                        base.Write(writer, "\t\t\t\t\t\t\t");
                                        base.Write(writer, PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWW.FormActionToFormReference(myAction.Node, myActionButtons));
                                        base.Write(writer, "\r\n");
                                    }
                                    else {
                                        if ((myControlInRow is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAttribute)) {
                                            PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAttribute myAttribute;
                                            myAttribute = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAttribute)(myControlInRow));
                                            base.Write(writer, "\t\t\t\t\t\t\t");
                                            base.Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.AttributeInWebpanel(myAttribute.Node, this.TrnFormLevel.FormNode, this.KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel));
                                            base.Write(writer, "\r\n");
                                        }
                                        else {
                                            if ((myControlInRow is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormVariable)) {
                                                PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormVariable myVariable;
                                                myVariable = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormVariable)(myControlInRow));
                                                base.Write(writer, "\t\t\t\t\t\t\t");
                                                base.Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.VariableInWebpanel(myVariable.Node, this.TrnFormLevel.FormNode, this.KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel));
                                                base.Write(writer, "\r\n");
                                            }
                                        }
                                    }
                                }
                                base.Write(writer, "\t\t\t\t\t\t");
                                base.Write(writer, "</cell>\r\n");
                                myCellIndex = (myCellIndex + 1);
                            }
                            // Closes the inner row, inner table and spanning cell opened above.
                            // Column-dependant rows opened none of these, so nothing is closed for
                            // them.
                            if ((myColumnDependant == false)) {
                                base.Write(writer, "\t\t\t\t\t");
                                base.Write(writer, "</row>\r\n\t\t\t\t</table>\r\n\t\t\t</cell>\r\n");
                            }
                        }
                    }
                    else {
                        // A column group becomes one cell holding an inner table with a single
                        // full-height row, and each column renders as a nested level inside its
                        // own cell.
                        if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormColumns)) {
                            PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormColumns myColumns;
                            myColumns = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormColumns)(myControl));
                            myTableName = (("Table" 
                                        + (this.FormCaption + myTableCount.ToString())));
                            myTableCount = (myTableCount + 1);
                            base.Write(writer, "\t\t\t");
                            base.Write(writer, "<cell id=\"");
                            base.Write(writer, System.Guid.NewGuid());
                            base.Write(writer, "\" ");
                            base.Write(writer, myColumnSpan);
                            base.Write(writer, ">\r\n\t\t\t\t<table id=\"");
                            base.Write(writer, System.Guid.NewGuid());
                            base.Write(writer, "\" controlName=\"");
                            base.Write(writer, myTableName);
                            base.Write(writer, "\" ");
                            // Column widths for this inner table come from the columns node
                            // itself, not from the collected row nodes.
                            base.Write(writer, myColumnsDependant.GetSDTableColumnsStyleAttributeFromColumnsNode(myColumns.Node));
                            base.Write(writer, " ");
                            base.Write(writer, "width=\"100%\" height=\"100%\">\r\n\t\t\t\t\t<row id=\"");
                            base.Write(writer, System.Guid.NewGuid());
                            base.Write(writer, "\" rowHeight=\"100%\">\r\n");
                            foreach (object myColumn in myColumns.Members) {
                                base.Write(writer, "\t\t\t\t\t\t");
                                base.Write(writer, "<cell id=\"");
                                base.Write(writer, System.Guid.NewGuid());
                                base.Write(writer, "\">\r\n");
                                PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLevel myLevel;
                                // Each column member must be a TrnFormLevel. Any other type makes
                                // this cast throw an InvalidCastException.
                                myLevel = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLevel)(myColumn));
                                string myNodeName;
                                // The child's caption extends the parent's, so its generated names
                                // stay distinct. "Main" gives "MainCol1", and that child's first
                                // table is "TableMainCol11".
                                myNodeName = (this.FormCaption 
                                            + ("Col" + (myColumnCount.ToString() + "")));
                                myColumnCount = (myColumnCount + 1);
                                this.CompileSDTransactionData();
                                if ((null != this.m_SDTransactionData)) {
                                    // The child receives the same indent, prompt lists and model,
                                    // and its own level and caption. TableWidth and TableHeight
                                    // are not passed, so the child gets width and height of 100%.
                                    this.m_SDTransactionData.SetProperty("IndentLevel", this.IndentLevel);
                                    this.m_SDTransactionData.SetProperty("TrnFormLevel", myLevel);
                                    this.m_SDTransactionData.SetProperty("FormCaption", myNodeName);
                                    this.m_SDTransactionData.SetProperty("promptLists", this.promptLists);
                                    this.m_SDTransactionData.SetProperty("KBModel", this.KBModel);
                                    // The nested render continues on this template's Response. It
                                    // passes m_NewLinePending by reference, so a pending newline
                                    // carries over between parent and child.
                                    this.m_SDTransactionData.Render(this.Response, ref this.m_NewLinePending);
                                }
                                base.Write(writer, "\t\t\t\t\t\t");
                                base.Write(writer, "</cell>\r\n");
                            }
                            base.Write(writer, "\t\t\t\t\t");
                            base.Write(writer, "</row>\r\n\t\t\t\t</table>\r\n\t\t\t</cell>\r\n");
                        }
                        else {
                            // A rectangle wraps a nested render of itself between the begin and
                            // end markup from PXTForm, all inside one spanning cell.
                            if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRectangle)) {
                                PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRectangle myRectangle;
                                myRectangle = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormRectangle)(myControl));
                                string myNodeName;
                                // Rectangles use their own counter. "Main" gives "MainRec1",
                                // "MainRec2", and so on, independent of column numbering.
                                myNodeName = (this.FormCaption 
                                            + ("Rec" + (myRectangleCount.ToString() + "")));
                                myRectangleCount = (myRectangleCount + 1);
                                base.Write(writer, "\t\t\t");
                                base.Write(writer, "<cell id=\"");
                                base.Write(writer, System.Guid.NewGuid());
                                base.Write(writer, "\" ");
                                base.Write(writer, myColumnSpan);
                                base.Write(writer, ">\r\n\t\t\t\t");
                                base.Write(writer, PXTForm.BeginRectangle(PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel, myRectangle.Node));
                                base.Write(writer, "\r\n");
                                this.CompileSDTransactionData();
                                if ((null != this.m_SDTransactionData)) {
                                    this.m_SDTransactionData.SetProperty("IndentLevel", this.IndentLevel);
                                    // The rectangle object itself is stored as the child's
                                    // TrnFormLevel, and the child's getter casts it back when it
                                    // renders.
                                    this.m_SDTransactionData.SetProperty("TrnFormLevel", myRectangle);
                                    this.m_SDTransactionData.SetProperty("FormCaption", myNodeName);
                                    this.m_SDTransactionData.SetProperty("promptLists", this.promptLists);
                                    this.m_SDTransactionData.SetProperty("KBModel", this.KBModel);
                                    this.m_SDTransactionData.Render(this.Response, ref this.m_NewLinePending);
                                }
                                base.Write(writer, "\t\t\t\t");
                                base.Write(writer, PXTForm.EndRectangle(PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel, myRectangle.Node));
                                base.Write(writer, "\t\t\t\t\t\t\t\r\n\t\t\t");
                                base.Write(writer, "</cell>\r\n");
                            }
                            else {
                                // A label placed straight on the level gets its own spanning cell.
                                // An unnamed label draws on the same text counter as the row
                                // labels.
                                if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLabel)) {
                                    PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLabel myLabel;
                                    myLabel = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLabel)(myControl));
                                    string myControlName;
                                    myControlName = "";
                                    if ((PuntoExe.Patterns.PXTools.Helper.Global.NodeName(myLabel.Node) == string.Empty)) {
                                        myControlName = ("LabelText" 
                                                    + (this.FormCaption + (myTextCount.ToString() + "")));
                                        myTextCount = (myTextCount + 1);
                                    }
                                    else {
                                        // Here the name comes from the label's own node, while
                                        // labels inside rows take it from the cell node.
                                        myControlName = PuntoExe.Patterns.PXTools.Helper.Global.TextBlockName(myLabel.Node);
                                    }
                                    string myLabelClass;
                                    myLabelClass = PuntoExe.Patterns.PXTools.Helper.Global.LabelClass(myLabel.Node, this.TrnFormLevel.FormNode);
                                    base.Write(writer, "\t\t\t");
                                    base.Write(writer, "<cell id=\"");
                                    base.Write(writer, System.Guid.NewGuid());
                                    base.Write(writer, "\" ");
                                    base.Write(writer, myColumnSpan);
                                    base.Write(writer, ">\r\n\t\t\t\t");
                                    base.Write(writer, PXTForm.TextBlock(PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel, myControlName, PuntoExe.Patterns.PXTools.Helper.Global.NodeDescription(myLabel.Node), myLabelClass));
                                    base.Write(writer, "\r\n\t\t\t");
                                    base.Write(writer, "</cell>\r\n");
                                }
                                else {
                                    // A top-level action becomes one spanning cell holding the
                                    // form reference built with the shared action buttons.
                                    if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAction)) {
                                        PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAction myAction;
                                        myAction = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAction)(myControl));
                                        base.Write(writer, "\t\t\t");
                                        base.Write(writer, "<cell id=\"");
                                        base.Write(writer, System.Guid.NewGuid());
                                        base.Write(writer, "\" ");
                                        base.Write(writer, myColumnSpan);
                                        base.Write(writer, ">\r\n\t\t\t\t");
                                        base.Write(writer, PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWW.FormActionToFormReference(myAction.Node, myActionButtons));
                                        base.Write(writer, "\r\n\t\t\t");
                                        base.Write(writer, "</cell>\r\n");
                                    }
                                    else {
                                        // The cell attributes come from the attribute's node,
                                        // which GetSDCellAttributes receives even when that node
                                        // is null.
                                        if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAttribute)) {
                                            PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAttribute myAttribute;
                                            myAttribute = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormAttribute)(myControl));
                                            base.Write(writer, "\t\t\t");
                                            base.Write(writer, "<cell id=\"");
                                            base.Write(writer, System.Guid.NewGuid());
                                            base.Write(writer, "\" ");
                                            base.Write(writer, myColumnSpan);
                                            base.Write(writer, " ");
                                            base.Write(writer, myColumnsDependant.GetSDCellAttributes(myAttribute.Node));
                                            base.Write(writer, ">\r\n");
                                            // With a node, the control is built from the form
                                            // definition. Without one, it is built from the
                                            // transaction attribute's name and title.
                                            if ((myAttribute.Node != null)) {
                                                base.Write(writer, "\t\t\t\t");
                                                base.Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.AttributeInWebpanel(myAttribute.Node, this.TrnFormLevel.FormNode, this.KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel));
                                                base.Write(writer, "\r\n");
                                            }
                                            else {
                                                Artech.Genexus.Common.Parts.TransactionAttribute myAtt;
                                                myAtt = myAttribute.Attribute;
                                                string myAttributeClass;
                                                myAttributeClass = PuntoExe.Patterns.PXTools.Helper.Global.AttributeClass(myAtt.Name, this.KBModel);
                                                base.Write(writer, "\t\t\t\t");
                                                // The fallback control always passes true, "Platform
                                                // Default" and a null final argument. Only the name,
                                                // title and derived class vary.
                                                base.Write(writer, PXTForm.SDAttribute(myAtt.Name, true, "Platform Default", myAttribute.Title, myAttributeClass, null));
                                                base.Write(writer, "\r\n");
                                            }
                                            base.Write(writer, "\t\t\t");
                                            base.Write(writer, "</cell>\r\n");
                                        }
                                        else {
                                            // A top-level variable is handled like an attribute
                                            // that has a node, but there is no fallback when the
                                            // node is missing.
                                            if ((myControl is PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormVariable)) {
                                                PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormVariable myVariable;
                                                myVariable = ((PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormVariable)(myControl));
                                                base.Write(writer, "\t\t\t");
                                                base.Write(writer, "<cell id=\"");
                                                base.Write(writer, System.Guid.NewGuid());
                                                base.Write(writer, "\" ");
                                                base.Write(writer, myColumnSpan);
                                                base.Write(writer, " ");
                                                base.Write(writer, myColumnsDependant.GetSDCellAttributes(myVariable.Node));
                                                base.Write(writer, ">\r\n\t\t\t\t");
                                                base.Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.VariableInWebpanel(myVariable.Node, this.TrnFormLevel.FormNode, this.KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.WebPanel));
                                                base.Write(writer, "\r\n\t\t\t");
                                                base.Write(writer, "</cell>\r\n");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Closes the row opened for this member, whatever type the member was.
                    base.Write(writer, "\t\t");
                    base.Write(writer, "</row>\r\n");
                }
                base.Write(writer, "\t");
                base.Write(writer, "</table>\r\n");
            }
        }
        
        public virtual void DisposeDomain() {
        }
        
        /// <summary>
        /// Builds a table with one spec for each typed property, each with empty description and
        /// category strings. Every new instance, and every call to CreateEmptyPropertiesTable, gets
        /// a fresh table.
        /// </summary>
        private static Artech.Helper.PropertyTable CreatePropertiesTable() {
            Artech.Helper.PropertyTable table;
            table = new Artech.Helper.PropertyTable();
            Artech.Helper.PropertySpec spec;
            spec = new Artech.Helper.PropertySpec("TrnFormLevel", typeof(PuntoExe.Patterns.PXWorkWith.Helpers.TrnFormLevel), "", "");
            table.Properties.Add(spec);
            spec = new Artech.Helper.PropertySpec("FormCaption", typeof(string), "", "");
            table.Properties.Add(spec);
            spec = new Artech.Helper.PropertySpec("TableWidth", typeof(string), "", "");
            table.Properties.Add(spec);
            spec = new Artech.Helper.PropertySpec("TableHeight", typeof(string), "", "");
            table.Properties.Add(spec);
            spec = new Artech.Helper.PropertySpec("promptLists", typeof(PuntoExe.Patterns.PXTools.Helper.PromptLists), "", "");
            table.Properties.Add(spec);
            spec = new Artech.Helper.PropertySpec("KBModel", typeof(Artech.Architecture.Common.Objects.KBModel), "", "");
            table.Properties.Add(spec);
            return table;
        }
    }
}

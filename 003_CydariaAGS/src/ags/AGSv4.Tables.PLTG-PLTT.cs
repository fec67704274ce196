#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PLTGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnPLTG_DPTH;
            
            private global::System.Data.DataColumn columnPLTG_TESN;
            
            private global::System.Data.DataColumn columnPLTG_CYC;
            
            private global::System.Data.DataColumn columnPLTG_PDIA;
            
            private global::System.Data.DataColumn columnPLTG_SEAT;
            
            private global::System.Data.DataColumn columnPLTG_FA0;
            
            private global::System.Data.DataColumn columnPLTG_FA1;
            
            private global::System.Data.DataColumn columnPLTG_FA2;
            
            private global::System.Data.DataColumn columnPLTG_SMOD;
            
            private global::System.Data.DataColumn columnPLTG_EV2;
            
            private global::System.Data.DataColumn columnPLTG_MOSR;
            
            private global::System.Data.DataColumn columnPLTG_EMOD;
            
            private global::System.Data.DataColumn columnPLTG_DATE;
            
            private global::System.Data.DataColumn columnPLTG_STAB;
            
            private global::System.Data.DataColumn columnPLTG_STYP;
            
            private global::System.Data.DataColumn columnPLTG_REM;
            
            private global::System.Data.DataColumn columnPLTG_ENV;
            
            private global::System.Data.DataColumn columnPLTG_METH;
            
            private global::System.Data.DataColumn columnPLTG_CONT;
            
            private global::System.Data.DataColumn columnPLTG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnGEOL_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTGDataTable() {
                this.TableName = "PLTG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PLTGDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PLTGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_DPTHColumn {
                get {
                    return this.columnPLTG_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_TESNColumn {
                get {
                    return this.columnPLTG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_CYCColumn {
                get {
                    return this.columnPLTG_CYC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_PDIAColumn {
                get {
                    return this.columnPLTG_PDIA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_SEATColumn {
                get {
                    return this.columnPLTG_SEAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_FA0Column {
                get {
                    return this.columnPLTG_FA0;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_FA1Column {
                get {
                    return this.columnPLTG_FA1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_FA2Column {
                get {
                    return this.columnPLTG_FA2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_SMODColumn {
                get {
                    return this.columnPLTG_SMOD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_EV2Column {
                get {
                    return this.columnPLTG_EV2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_MOSRColumn {
                get {
                    return this.columnPLTG_MOSR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_EMODColumn {
                get {
                    return this.columnPLTG_EMOD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_DATEColumn {
                get {
                    return this.columnPLTG_DATE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_STABColumn {
                get {
                    return this.columnPLTG_STAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_STYPColumn {
                get {
                    return this.columnPLTG_STYP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_REMColumn {
                get {
                    return this.columnPLTG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_ENVColumn {
                get {
                    return this.columnPLTG_ENV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_METHColumn {
                get {
                    return this.columnPLTG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_CONTColumn {
                get {
                    return this.columnPLTG_CONT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_CREDColumn {
                get {
                    return this.columnPLTG_CRED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_STATColumn {
                get {
                    return this.columnGEOL_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTGRow this[int index] {
                get {
                    return ((PLTGRow)(this.Rows[index]));
                }
            }
            
            public event PLTGRowChangeEventHandler PLTGRowChanging;
            public event PLTGRowChangeEventHandler PLTGRowChanged;
            public event PLTGRowChangeEventHandler PLTGRowDeleting;
            public event PLTGRowChangeEventHandler PLTGRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPLTGRow(PLTGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTGRow AddPLTGRow(LOCARow parentLOCARowByPLTGLOCA, string PLTG_DPTH, string PLTG_TESN, string PLTG_CYC, string PLTG_PDIA, string PLTG_SEAT, string PLTG_FA0, string PLTG_FA1, string PLTG_FA2, string PLTG_SMOD, string PLTG_EV2, string PLTG_MOSR, string PLTG_EMOD, string PLTG_DATE, string PLTG_STAB, string PLTG_STYP, string PLTG_REM, string PLTG_ENV, string PLTG_METH, string PLTG_CONT, string PLTG_CRED, string TEST_STAT, string GEOL_STAT, string FILE_FSET) {
                PLTGRow rowPLTGRow = ((PLTGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        PLTG_DPTH,
                        PLTG_TESN,
                        PLTG_CYC,
                        PLTG_PDIA,
                        PLTG_SEAT,
                        PLTG_FA0,
                        PLTG_FA1,
                        PLTG_FA2,
                        PLTG_SMOD,
                        PLTG_EV2,
                        PLTG_MOSR,
                        PLTG_EMOD,
                        PLTG_DATE,
                        PLTG_STAB,
                        PLTG_STYP,
                        PLTG_REM,
                        PLTG_ENV,
                        PLTG_METH,
                        PLTG_CONT,
                        PLTG_CRED,
                        TEST_STAT,
                        GEOL_STAT,
                        FILE_FSET};
                if ((parentLOCARowByPLTGLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByPLTGLOCA[0];
                }
                rowPLTGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPLTGRow);
                return rowPLTGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTGRow FindByLOCA_IDPLTG_DPTHPLTG_TESNPLTG_CYC(string LOCA_ID, string PLTG_DPTH, string PLTG_TESN, string PLTG_CYC) {
                return ((PLTGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            PLTG_DPTH,
                            PLTG_TESN,
                            PLTG_CYC})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PLTGDataTable cln = ((PLTGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PLTGDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnPLTG_DPTH = base.Columns["PLTG_DPTH"];
                this.columnPLTG_TESN = base.Columns["PLTG_TESN"];
                this.columnPLTG_CYC = base.Columns["PLTG_CYC"];
                this.columnPLTG_PDIA = base.Columns["PLTG_PDIA"];
                this.columnPLTG_SEAT = base.Columns["PLTG_SEAT"];
                this.columnPLTG_FA0 = base.Columns["PLTG_FA0"];
                this.columnPLTG_FA1 = base.Columns["PLTG_FA1"];
                this.columnPLTG_FA2 = base.Columns["PLTG_FA2"];
                this.columnPLTG_SMOD = base.Columns["PLTG_SMOD"];
                this.columnPLTG_EV2 = base.Columns["PLTG_EV2"];
                this.columnPLTG_MOSR = base.Columns["PLTG_MOSR"];
                this.columnPLTG_EMOD = base.Columns["PLTG_EMOD"];
                this.columnPLTG_DATE = base.Columns["PLTG_DATE"];
                this.columnPLTG_STAB = base.Columns["PLTG_STAB"];
                this.columnPLTG_STYP = base.Columns["PLTG_STYP"];
                this.columnPLTG_REM = base.Columns["PLTG_REM"];
                this.columnPLTG_ENV = base.Columns["PLTG_ENV"];
                this.columnPLTG_METH = base.Columns["PLTG_METH"];
                this.columnPLTG_CONT = base.Columns["PLTG_CONT"];
                this.columnPLTG_CRED = base.Columns["PLTG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnGEOL_STAT = base.Columns["GEOL_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnPLTG_DPTH = new global::System.Data.DataColumn("PLTG_DPTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_DPTH);
                this.columnPLTG_TESN = new global::System.Data.DataColumn("PLTG_TESN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_TESN);
                this.columnPLTG_CYC = new global::System.Data.DataColumn("PLTG_CYC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_CYC);
                this.columnPLTG_PDIA = new global::System.Data.DataColumn("PLTG_PDIA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_PDIA);
                this.columnPLTG_SEAT = new global::System.Data.DataColumn("PLTG_SEAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_SEAT);
                this.columnPLTG_FA0 = new global::System.Data.DataColumn("PLTG_FA0", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_FA0);
                this.columnPLTG_FA1 = new global::System.Data.DataColumn("PLTG_FA1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_FA1);
                this.columnPLTG_FA2 = new global::System.Data.DataColumn("PLTG_FA2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_FA2);
                this.columnPLTG_SMOD = new global::System.Data.DataColumn("PLTG_SMOD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_SMOD);
                this.columnPLTG_EV2 = new global::System.Data.DataColumn("PLTG_EV2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_EV2);
                this.columnPLTG_MOSR = new global::System.Data.DataColumn("PLTG_MOSR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_MOSR);
                this.columnPLTG_EMOD = new global::System.Data.DataColumn("PLTG_EMOD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_EMOD);
                this.columnPLTG_DATE = new global::System.Data.DataColumn("PLTG_DATE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_DATE);
                this.columnPLTG_STAB = new global::System.Data.DataColumn("PLTG_STAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_STAB);
                this.columnPLTG_STYP = new global::System.Data.DataColumn("PLTG_STYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_STYP);
                this.columnPLTG_REM = new global::System.Data.DataColumn("PLTG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_REM);
                this.columnPLTG_ENV = new global::System.Data.DataColumn("PLTG_ENV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_ENV);
                this.columnPLTG_METH = new global::System.Data.DataColumn("PLTG_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_METH);
                this.columnPLTG_CONT = new global::System.Data.DataColumn("PLTG_CONT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_CONT);
                this.columnPLTG_CRED = new global::System.Data.DataColumn("PLTG_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnGEOL_STAT = new global::System.Data.DataColumn("GEOL_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyPLTG", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnPLTG_DPTH,
                                this.columnPLTG_TESN,
                                this.columnPLTG_CYC}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnPLTG_DPTH.AllowDBNull = false;
                this.columnPLTG_TESN.AllowDBNull = false;
                this.columnPLTG_CYC.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTGRow NewPLTGRow() {
                return ((PLTGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PLTGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PLTGRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PLTGRowChanged != null)) {
                    this.PLTGRowChanged(this, new PLTGRowChangeEvent(((PLTGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PLTGRowChanging != null)) {
                    this.PLTGRowChanging(this, new PLTGRowChangeEvent(((PLTGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PLTGRowDeleted != null)) {
                    this.PLTGRowDeleted(this, new PLTGRowChangeEvent(((PLTGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PLTGRowDeleting != null)) {
                    this.PLTGRowDeleting(this, new PLTGRowChangeEvent(((PLTGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePLTGRow(PLTGRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "PLTGDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                            for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                                schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                                s2.SetLength(0);
                                schema.Write(s2);
                                if ((s1.Length == s2.Length)) {
                                    s1.Position = 0;
                                    s2.Position = 0;
                                    for (; ((s1.Position != s1.Length) 
                                                && (s1.ReadByte() == s2.ReadByte())); ) {
                                        ;
                                    }
                                    if ((s1.Position == s1.Length)) {
                                        return type;
                                    }
                                }
                            }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PLTTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnPLTG_DPTH;
            
            private global::System.Data.DataColumn columnPLTG_TESN;
            
            private global::System.Data.DataColumn columnPLTG_CYC;
            
            private global::System.Data.DataColumn columnPLTT_STG;
            
            private global::System.Data.DataColumn columnPLTT_TIME;
            
            private global::System.Data.DataColumn columnPLTT_LOAD;
            
            private global::System.Data.DataColumn columnPLTT_SET1;
            
            private global::System.Data.DataColumn columnPLTT_SET2;
            
            private global::System.Data.DataColumn columnPLTT_SET3;
            
            private global::System.Data.DataColumn columnPLTT_SET4;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTTDataTable() {
                this.TableName = "PLTT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PLTTDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PLTTDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_DPTHColumn {
                get {
                    return this.columnPLTG_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_TESNColumn {
                get {
                    return this.columnPLTG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTG_CYCColumn {
                get {
                    return this.columnPLTG_CYC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTT_STGColumn {
                get {
                    return this.columnPLTT_STG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTT_TIMEColumn {
                get {
                    return this.columnPLTT_TIME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PLTT_LOADColumn {
                get {
                    return this.columnPLTT_LOAD;
                }
            }
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class CBRGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnSPEC_DESC;
            
            private global::System.Data.DataColumn columnSPEC_PREP;
            
            private global::System.Data.DataColumn columnCBRG_COND;
            
            private global::System.Data.DataColumn columnCBRG_NMC;
            
            private global::System.Data.DataColumn columnCBRG_200;
            
            private global::System.Data.DataColumn columnCBRG_STAB;
            
            private global::System.Data.DataColumn columnCBRG_STYP;
            
            private global::System.Data.DataColumn columnCBRG_REM;
            
            private global::System.Data.DataColumn columnCBRG_METH;
            
            private global::System.Data.DataColumn columnCBRG_LAB;
            
            private global::System.Data.DataColumn columnCBRG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            private CBRGRowChangeEventHandler bp;
            
            private CBRGRowChangeEventHandler bq;
            
            private CBRGRowChangeEventHandler br;
            
            private CBRGRowChangeEventHandler bs;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CBRGDataTable() {
                this.TableName = "CBRG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CBRGDataTable(global::System.Data.DataTable table) {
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
            protected CBRGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn SAMP_TOPColumn {
                get {
                    return this.columnSAMP_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SAMP_REFColumn {
                get {
                    return this.columnSAMP_REF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SAMP_TYPEColumn {
                get {
                    return this.columnSAMP_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SAMP_IDColumn {
                get {
                    return this.columnSAMP_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_REFColumn {
                get {
                    return this.columnSPEC_REF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_DPTHColumn {
                get {
                    return this.columnSPEC_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_DESCColumn {
                get {
                    return this.columnSPEC_DESC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_PREPColumn {
                get {
                    return this.columnSPEC_PREP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_CONDColumn {
                get {
                    return this.columnCBRG_COND;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_NMCColumn {
                get {
                    return this.columnCBRG_NMC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_200Column {
                get {
                    return this.columnCBRG_200;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_STABColumn {
                get {
                    return this.columnCBRG_STAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_STYPColumn {
                get {
                    return this.columnCBRG_STYP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_REMColumn {
                get {
                    return this.columnCBRG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_METHColumn {
                get {
                    return this.columnCBRG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_LABColumn {
                get {
                    return this.columnCBRG_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CBRG_CREDColumn {
                get {
                    return this.columnCBRG_CRED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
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
            public CBRGRow this[int index] {
                get {
                    return ((CBRGRow)(this.Rows[index]));
                }
            }
            
            public event CBRGRowChangeEventHandler CBRGRowChanging {
                add {
                    this.bp = ((CBRGRowChangeEventHandler)(global::System.Delegate.Combine(this.bp, value)));
                }
                remove {
                    this.bp = ((CBRGRowChangeEventHandler)(global::System.Delegate.Remove(this.bp, value)));
                }
            }
            
            public event CBRGRowChangeEventHandler CBRGRowChanged {
                add {
                    this.bq = ((CBRGRowChangeEventHandler)(global::System.Delegate.Combine(this.bq, value)));
                }
                remove {
                    this.bq = ((CBRGRowChangeEventHandler)(global::System.Delegate.Remove(this.bq, value)));
                }
            }
            
            public event CBRGRowChangeEventHandler CBRGRowDeleting {
                add {
                    this.br = ((CBRGRowChangeEventHandler)(global::System.Delegate.Combine(this.br, value)));
                }
                remove {
                    this.br = ((CBRGRowChangeEventHandler)(global::System.Delegate.Remove(this.br, value)));
                }
            }
            
            public event CBRGRowChangeEventHandler CBRGRowDeleted {
                add {
                    this.bs = ((CBRGRowChangeEventHandler)(global::System.Delegate.Combine(this.bs, value)));
                }
                remove {
                    this.bs = ((CBRGRowChangeEventHandler)(global::System.Delegate.Remove(this.bs, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCBRGRow(CBRGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CBRGRow AddCBRGRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string CBRG_COND, string CBRG_NMC, string CBRG_200, string CBRG_STAB, string CBRG_STYP, string CBRG_REM, string CBRG_METH, string CBRG_LAB, string CBRG_CRED, string TEST_STAT, string FILE_FSET) {
                CBRGRow rowCBRGRow = ((CBRGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        SPEC_DESC,
                        SPEC_PREP,
                        CBRG_COND,
                        CBRG_NMC,
                        CBRG_200,
                        CBRG_STAB,
                        CBRG_STYP,
                        CBRG_REM,
                        CBRG_METH,
                        CBRG_LAB,
                        CBRG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowCBRGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCBRGRow);
                return rowCBRGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CBRGRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((CBRGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CBRGDataTable table = ((CBRGDataTable)(base.Clone()));
                table.InitVars();
                return table;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CBRGDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnSAMP_TOP = base.Columns["SAMP_TOP"];
                this.columnSAMP_REF = base.Columns["SAMP_REF"];
                this.columnSAMP_TYPE = base.Columns["SAMP_TYPE"];
                this.columnSAMP_ID = base.Columns["SAMP_ID"];
                this.columnSPEC_REF = base.Columns["SPEC_REF"];
                this.columnSPEC_DPTH = base.Columns["SPEC_DPTH"];
                this.columnSPEC_DESC = base.Columns["SPEC_DESC"];
                this.columnSPEC_PREP = base.Columns["SPEC_PREP"];
                this.columnCBRG_COND = base.Columns["CBRG_COND"];
                this.columnCBRG_NMC = base.Columns["CBRG_NMC"];
                this.columnCBRG_200 = base.Columns["CBRG_200"];
                this.columnCBRG_STAB = base.Columns["CBRG_STAB"];
                this.columnCBRG_STYP = base.Columns["CBRG_STYP"];
                this.columnCBRG_REM = base.Columns["CBRG_REM"];
                this.columnCBRG_METH = base.Columns["CBRG_METH"];
                this.columnCBRG_LAB = base.Columns["CBRG_LAB"];
                this.columnCBRG_CRED = base.Columns["CBRG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new global::System.Data.DataColumn("SAMP_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new global::System.Data.DataColumn("SAMP_REF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new global::System.Data.DataColumn("SAMP_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new global::System.Data.DataColumn("SAMP_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new global::System.Data.DataColumn("SPEC_REF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new global::System.Data.DataColumn("SPEC_DPTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnSPEC_DESC = new global::System.Data.DataColumn("SPEC_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new global::System.Data.DataColumn("SPEC_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnCBRG_COND = new global::System.Data.DataColumn("CBRG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_COND);
                this.columnCBRG_NMC = new global::System.Data.DataColumn("CBRG_NMC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_NMC);
                this.columnCBRG_200 = new global::System.Data.DataColumn("CBRG_200", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_200);
                this.columnCBRG_STAB = new global::System.Data.DataColumn("CBRG_STAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_STAB);
                this.columnCBRG_STYP = new global::System.Data.DataColumn("CBRG_STYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_STYP);
                this.columnCBRG_REM = new global::System.Data.DataColumn("CBRG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_REM);
                this.columnCBRG_METH = new global::System.Data.DataColumn("CBRG_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_METH);
                this.columnCBRG_LAB = new global::System.Data.DataColumn("CBRG_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_LAB);
                this.columnCBRG_CRED = new global::System.Data.DataColumn("CBRG_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyCBRG", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CBRGRow NewCBRGRow() {
                return ((CBRGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CBRGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CBRGRow);
            }
        }
        
        public partial class BKFLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BKFLRow AddBKFLRow(LOCARow parentLOCARowByBKFLLOCA, string BKFL_TOP, string BKFL_BASE, string BKFL_DESC, string BKFL_LEG, string BKFL_DATE, string BKFL_REM, string FILE_FSET) {
                BKFLRow rowBKFLRow = ((BKFLRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        BKFL_TOP,
                        BKFL_BASE,
                        BKFL_DESC,
                        BKFL_LEG,
                        BKFL_DATE,
                        BKFL_REM,
                        FILE_FSET};
                if ((parentLOCARowByBKFLLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByBKFLLOCA[0];
                }
                rowBKFLRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowBKFLRow);
                return rowBKFLRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BKFLRow FindByLOCA_IDBKFL_TOP(string LOCA_ID, string BKFL_TOP) {
                return ((BKFLRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            BKFL_TOP})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                BKFLDataTable table = ((BKFLDataTable)(base.Clone()));
                table.InitVars();
                return table;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BKFLDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnBKFL_TOP = base.Columns["BKFL_TOP"];
                this.columnBKFL_BASE = base.Columns["BKFL_BASE"];
                this.columnBKFL_DESC = base.Columns["BKFL_DESC"];
                this.columnBKFL_LEG = base.Columns["BKFL_LEG"];
                this.columnBKFL_DATE = base.Columns["BKFL_DATE"];
                this.columnBKFL_REM = base.Columns["BKFL_REM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnBKFL_TOP = new global::System.Data.DataColumn("BKFL_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBKFL_TOP);
                this.columnBKFL_BASE = new global::System.Data.DataColumn("BKFL_BASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBKFL_BASE);
                this.columnBKFL_DESC = new global::System.Data.DataColumn("BKFL_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBKFL_DESC);
                this.columnBKFL_LEG = new global::System.Data.DataColumn("BKFL_LEG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBKFL_LEG);
                this.columnBKFL_DATE = new global::System.Data.DataColumn("BKFL_DATE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBKFL_DATE);
                this.columnBKFL_REM = new global::System.Data.DataColumn("BKFL_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBKFL_REM);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyBKFL", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnBKFL_TOP}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnBKFL_TOP.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BKFLRow NewBKFLRow() {
                return ((BKFLRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BKFLRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(BKFLRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.bm != null)) {
                    this.bm(this, new BKFLRowChangeEvent(((BKFLRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.bl != null)) {
                    this.bl(this, new BKFLRowChangeEvent(((BKFLRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bo != null)) {
                    this.bo(this, new BKFLRowChangeEvent(((BKFLRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.bn != null)) {
                    this.bn(this, new BKFLRowChangeEvent(((BKFLRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveBKFLRow(BKFLRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType complexType = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                AGSv4 dataSet = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny anySchema = new global::System.Xml.Schema.XmlSchemaAny();
                anySchema.Namespace = "http://www.w3.org/2001/XMLSchema";
                anySchema.MinOccurs = new decimal(0);
                anySchema.MaxOccurs = decimal.MaxValue;
                anySchema.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(anySchema);
                global::System.Xml.Schema.XmlSchemaAny anyDiffgram = new global::System.Xml.Schema.XmlSchemaAny();
                anyDiffgram.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                anyDiffgram.MinOccurs = new decimal(1);
                anyDiffgram.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(anyDiffgram);
                global::System.Xml.Schema.XmlSchemaAttribute namespaceAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                namespaceAttribute.Name = "namespace";
                namespaceAttribute.FixedValue = dataSet.Namespace;
                complexType.Attributes.Add(namespaceAttribute);
                global::System.Xml.Schema.XmlSchemaAttribute tableTypeAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                tableTypeAttribute.Name = "tableTypeName";
                tableTypeAttribute.FixedValue = "BKFLDataTable";
                complexType.Attributes.Add(tableTypeAttribute);
                complexType.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();
                if (xs.Contains(dataSetSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream ownStream = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream otherStream = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema existingSchema = null;
                        dataSetSchema.Write(ownStream);
                        global::System.Collections.IEnumerator schemas = xs.Schemas(dataSetSchema.TargetNamespace).GetEnumerator();
                        while (schemas.MoveNext()) {
                            existingSchema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            otherStream.SetLength(0);
                            existingSchema.Write(otherStream);
                            if ((ownStream.Length == otherStream.Length)) {
                                ownStream.Position = 0;
                                otherStream.Position = 0;
                                while (((ownStream.Position != ownStream.Length) 
                                            && (ownStream.ReadByte() == otherStream.ReadByte()))) {
                                }
                                if ((ownStream.Position == ownStream.Length)) {
                                    return complexType;
                                }
                            }
                        }
                    }
                    finally {
                        if ((ownStream != null)) {
                            ownStream.Close();
                        }
                        if ((otherStream != null)) {
                            otherStream.Close();
                        }
                    }
                }
                xs.Add(dataSetSchema);
                return complexType;
            }
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    public partial class AGSv4 : DataSet {
        public partial class ISATDataTable : DataTable, System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISATRowChangeEventHandler ISATRowChanging {
                add {
                    ig = (ISATRowChangeEventHandler)global::System.Delegate.Combine(ig, value);
                }
                remove {
                    ig = (ISATRowChangeEventHandler)global::System.Delegate.Remove(ig, value);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISATRowChangeEventHandler ISATRowChanged {
                add {
                    ih = (ISATRowChangeEventHandler)global::System.Delegate.Combine(ih, value);
                }
                remove {
                    ih = (ISATRowChangeEventHandler)global::System.Delegate.Remove(ih, value);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISATRowChangeEventHandler ISATRowDeleting {
                add {
                    ii = (ISATRowChangeEventHandler)global::System.Delegate.Combine(ii, value);
                }
                remove {
                    ii = (ISATRowChangeEventHandler)global::System.Delegate.Remove(ii, value);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISATRowChangeEventHandler ISATRowDeleted {
                add {
                    ij = (ISATRowChangeEventHandler)global::System.Delegate.Combine(ij, value);
                }
                remove {
                    ij = (ISATRowChangeEventHandler)global::System.Delegate.Remove(ij, value);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddISATRow(ISATRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISATRow AddISATRow(string LOCA_ID, string ISAG_TESN, string ISAT_TIME, string ISAT_DPTH, string ISAT_REM, string FILE_FSET) {
                ISATRow rowISATRow = ((ISATRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        ISAG_TESN,
                        ISAT_TIME,
                        ISAT_DPTH,
                        ISAT_REM,
                        FILE_FSET};
                rowISATRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowISATRow);
                return rowISATRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISATRow FindByLOCA_IDISAG_TESNISAT_TIME(string LOCA_ID, string ISAG_TESN, string ISAT_TIME) {
                return ((ISATRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            ISAG_TESN,
                            ISAT_TIME})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ISATDataTable cln = ((ISATDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Data.DataTable CreateInstance() {
                return new ISATDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnISAG_TESN = base.Columns["ISAG_TESN"];
                this.columnISAT_TIME = base.Columns["ISAT_TIME"];
                this.columnISAT_DPTH = base.Columns["ISAT_DPTH"];
                this.columnISAT_REM = base.Columns["ISAT_REM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnISAG_TESN = new DataColumn("ISAG_TESN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnISAG_TESN);
                this.columnISAT_TIME = new DataColumn("ISAT_TIME", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnISAT_TIME);
                this.columnISAT_DPTH = new DataColumn("ISAT_DPTH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnISAT_DPTH);
                this.columnISAT_REM = new DataColumn("ISAT_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnISAT_REM);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyISAT", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnISAG_TESN,
                                this.columnISAT_TIME}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnISAG_TESN.AllowDBNull = false;
                this.columnISAT_TIME.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISATRow NewISATRow() {
                return ((ISATRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ISATRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ISATRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ih != null)) {
                    this.ih(this, new ISATRowChangeEvent(((ISATRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ig != null)) {
                    this.ig(this, new ISATRowChangeEvent(((ISATRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ij != null)) {
                    this.ij(this, new ISATRowChangeEvent(((ISATRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ii != null)) {
                    this.ii(this, new ISATRowChangeEvent(((ISATRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveISATRow(ISATRow row) {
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
                attribute2.FixedValue = "ISATDataTable";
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ISPTDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnLOCA_ID;
            
            private DataColumn columnISPT_TOP;
            
            private DataColumn columnISPT_SEAT;
            
            private DataColumn columnISPT_MAIN;
            
            private DataColumn columnISPT_NPEN;
            
            private DataColumn columnISPT_NVAL;
            
            private DataColumn columnISPT_REP;
            
            private DataColumn columnISPT_CAS;
            
            private DataColumn columnISPT_WAT;
            
            private DataColumn columnISPT_TYPE;
            
            private DataColumn columnISPT_HAM;
            
            private DataColumn columnISPT_ERAT;
            
            private DataColumn columnISPT_SWP;
            
            private DataColumn columnISPT_INC1;
            
            private DataColumn columnISPT_INC2;
            
            private DataColumn columnISPT_INC3;
            
            private DataColumn columnISPT_INC4;
            
            private DataColumn columnISPT_INC5;
            
            private DataColumn columnISPT_INC6;
            
            private DataColumn columnISPT_PEN1;
            
            private DataColumn columnISPT_PEN2;
            
            private DataColumn columnISPT_PEN3;
            
            private DataColumn columnISPT_PEN4;
            
            private DataColumn columnISPT_PEN5;
            
            private DataColumn columnISPT_PEN6;
            
            private DataColumn columnISPT_ROCK;
            
            private DataColumn columnISPT_REM;
            
            private DataColumn columnISPT_ENV;
            
            private DataColumn columnISPT_METH;
            
            private DataColumn columnISPT_CRED;
            
            private DataColumn columnTEST_STAT;
            
            private DataColumn columnFILE_FSET;
            
            private ISPTRowChangeEventHandler ISPTRowChangingEvent;
            
            private ISPTRowChangeEventHandler ISPTRowChangedEvent;
            
            private ISPTRowChangeEventHandler ISPTRowDeletingEvent;
            
            private ISPTRowChangeEventHandler ISPTRowDeletedEvent;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISPTDataTable() {
                this.TableName = "ISPT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ISPTDataTable(DataTable table) {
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
            protected ISPTDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_TOPColumn {
                get {
                    return this.columnISPT_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_SEATColumn {
                get {
                    return this.columnISPT_SEAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_MAINColumn {
                get {
                    return this.columnISPT_MAIN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_NPENColumn {
                get {
                    return this.columnISPT_NPEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_NVALColumn {
                get {
                    return this.columnISPT_NVAL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_REPColumn {
                get {
                    return this.columnISPT_REP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_CASColumn {
                get {
                    return this.columnISPT_CAS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_WATColumn {
                get {
                    return this.columnISPT_WAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_TYPEColumn {
                get {
                    return this.columnISPT_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_HAMColumn {
                get {
                    return this.columnISPT_HAM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_ERATColumn {
                get {
                    return this.columnISPT_ERAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_SWPColumn {
                get {
                    return this.columnISPT_SWP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_INC1Column {
                get {
                    return this.columnISPT_INC1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_INC2Column {
                get {
                    return this.columnISPT_INC2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_INC3Column {
                get {
                    return this.columnISPT_INC3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_INC4Column {
                get {
                    return this.columnISPT_INC4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_INC5Column {
                get {
                    return this.columnISPT_INC5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_INC6Column {
                get {
                    return this.columnISPT_INC6;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_PEN1Column {
                get {
                    return this.columnISPT_PEN1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_PEN2Column {
                get {
                    return this.columnISPT_PEN2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_PEN3Column {
                get {
                    return this.columnISPT_PEN3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_PEN4Column {
                get {
                    return this.columnISPT_PEN4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_PEN5Column {
                get {
                    return this.columnISPT_PEN5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_PEN6Column {
                get {
                    return this.columnISPT_PEN6;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_ROCKColumn {
                get {
                    return this.columnISPT_ROCK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_REMColumn {
                get {
                    return this.columnISPT_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_ENVColumn {
                get {
                    return this.columnISPT_ENV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_METHColumn {
                get {
                    return this.columnISPT_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISPT_CREDColumn {
                get {
                    return this.columnISPT_CRED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FILE_FSETColumn {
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
            public ISPTRow this[int index] {
                get {
                    return ((ISPTRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISPTRowChangeEventHandler ISPTRowChanging {
                add {
                    this.ISPTRowChangingEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Combine(this.ISPTRowChangingEvent, value));
                }
                remove {
                    this.ISPTRowChangingEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Remove(this.ISPTRowChangingEvent, value));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISPTRowChangeEventHandler ISPTRowChanged {
                add {
                    this.ISPTRowChangedEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Combine(this.ISPTRowChangedEvent, value));
                }
                remove {
                    this.ISPTRowChangedEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Remove(this.ISPTRowChangedEvent, value));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISPTRowChangeEventHandler ISPTRowDeleting {
                add {
                    this.ISPTRowDeletingEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Combine(this.ISPTRowDeletingEvent, value));
                }
                remove {
                    this.ISPTRowDeletingEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Remove(this.ISPTRowDeletingEvent, value));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event ISPTRowChangeEventHandler ISPTRowDeleted {
                add {
                    this.ISPTRowDeletedEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Combine(this.ISPTRowDeletedEvent, value));
                }
                remove {
                    this.ISPTRowDeletedEvent = ((ISPTRowChangeEventHandler)global::System.Delegate.Remove(this.ISPTRowDeletedEvent, value));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddISPTRow(ISPTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISPTRow AddISPTRow(LOCARow parentLOCARowByISPTLOCA, string ISPT_TOP, string ISPT_SEAT, string ISPT_MAIN, string ISPT_NPEN, string ISPT_NVAL, string ISPT_REP, string ISPT_CAS, string ISPT_WAT, string ISPT_TYPE, string ISPT_HAM, string ISPT_ERAT, string ISPT_SWP, string ISPT_INC1, string ISPT_INC2, string ISPT_INC3, string ISPT_INC4, string ISPT_INC5, string ISPT_INC6, string ISPT_PEN1, string ISPT_PEN2, string ISPT_PEN3, string ISPT_PEN4, string ISPT_PEN5, string ISPT_PEN6, string ISPT_ROCK, string ISPT_REM, string ISPT_ENV, string ISPT_METH, string ISPT_CRED, string TEST_STAT, string FILE_FSET) {
                ISPTRow rowISPTRow = ((ISPTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        ISPT_TOP,
                        ISPT_SEAT,
                        ISPT_MAIN,
                        ISPT_NPEN,
                        ISPT_NVAL,
                        ISPT_REP,
                        ISPT_CAS,
                        ISPT_WAT,
                        ISPT_TYPE,
                        ISPT_HAM,
                        ISPT_ERAT,
                        ISPT_SWP,
                        ISPT_INC1,
                        ISPT_INC2,
                        ISPT_INC3,
                        ISPT_INC4,
                        ISPT_INC5,
                        ISPT_INC6,
                        ISPT_PEN1,
                        ISPT_PEN2,
                        ISPT_PEN3,
                        ISPT_PEN4,
                        ISPT_PEN5,
                        ISPT_PEN6,
                        ISPT_ROCK,
                        ISPT_REM,
                        ISPT_ENV,
                        ISPT_METH,
                        ISPT_CRED,
                        TEST_STAT,
                        FILE_FSET};
                if ((parentLOCARowByISPTLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByISPTLOCA[0];
                }
                rowISPTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowISPTRow);
                return rowISPTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISPTRow FindByLOCA_IDISPT_TOP(string LOCA_ID, string ISPT_TOP) {
                return ((ISPTRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            ISPT_TOP})));
            }
        }
    }
}

#pragma warning restore 1591

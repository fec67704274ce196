#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IPRGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnIPRG_TOP;
            
            private global::System.Data.DataColumn columnIPRG_TESN;
            
            private global::System.Data.DataColumn columnIPRG_BASE;
            
            private global::System.Data.DataColumn columnIPRG_STG;
            
            private global::System.Data.DataColumn columnIPRG_TYPE;
            
            private global::System.Data.DataColumn columnIPRG_PRWL;
            
            private global::System.Data.DataColumn columnIPRG_SWAL;
            
            private global::System.Data.DataColumn columnIPRG_TDIA;
            
            private global::System.Data.DataColumn columnIPRG_SDIA;
            
            private global::System.Data.DataColumn columnIPRG_IPRM;
            
            private global::System.Data.DataColumn columnIPRG_FLOW;
            
            private global::System.Data.DataColumn columnIPRG_AWL;
            
            private global::System.Data.DataColumn columnIPRG_HEAD;
            
            private global::System.Data.DataColumn columnIPRG_DATE;
            
            private global::System.Data.DataColumn columnIPRG_REM;
            
            private global::System.Data.DataColumn columnIPRG_ENV;
            
            private global::System.Data.DataColumn columnIPRG_METH;
            
            private global::System.Data.DataColumn columnIPRG_CONT;
            
            private global::System.Data.DataColumn columnIPRG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPRGDataTable() {
                this.TableName = "IPRG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IPRGDataTable(global::System.Data.DataTable table) {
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
            protected IPRGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn IPRG_TOPColumn {
                get {
                    return this.columnIPRG_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_TESNColumn {
                get {
                    return this.columnIPRG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_BASEColumn {
                get {
                    return this.columnIPRG_BASE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_STGColumn {
                get {
                    return this.columnIPRG_STG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_TYPEColumn {
                get {
                    return this.columnIPRG_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_PRWLColumn {
                get {
                    return this.columnIPRG_PRWL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_SWALColumn {
                get {
                    return this.columnIPRG_SWAL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_TDIAColumn {
                get {
                    return this.columnIPRG_TDIA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_SDIAColumn {
                get {
                    return this.columnIPRG_SDIA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_IPRMColumn {
                get {
                    return this.columnIPRG_IPRM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_FLOWColumn {
                get {
                    return this.columnIPRG_FLOW;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_AWLColumn {
                get {
                    return this.columnIPRG_AWL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_HEADColumn {
                get {
                    return this.columnIPRG_HEAD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_DATEColumn {
                get {
                    return this.columnIPRG_DATE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_REMColumn {
                get {
                    return this.columnIPRG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_ENVColumn {
                get {
                    return this.columnIPRG_ENV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_METHColumn {
                get {
                    return this.columnIPRG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_CONTColumn {
                get {
                    return this.columnIPRG_CONT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_CREDColumn {
                get {
                    return this.columnIPRG_CRED;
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
            public IPRGRow this[int index] {
                get {
                    return ((IPRGRow)(this.Rows[index]));
                }
            }
            
            public event IPRGRowChangeEventHandler IPRGRowChanging;
            
            public event IPRGRowChangeEventHandler IPRGRowChanged;

            public event IPRGRowChangeEventHandler IPRGRowDeleting;
            
            public event IPRGRowChangeEventHandler IPRGRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIPRGRow(IPRGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPRGRow AddIPRGRow(LOCARow parentLOCARowByIPRGLOCA, string IPRG_TOP, string IPRG_TESN, string IPRG_BASE, string IPRG_STG, string IPRG_TYPE, string IPRG_PRWL, string IPRG_SWAL, string IPRG_TDIA, string IPRG_SDIA, string IPRG_IPRM, string IPRG_FLOW, string IPRG_AWL, string IPRG_HEAD, string IPRG_DATE, string IPRG_REM, string IPRG_ENV, string IPRG_METH, string IPRG_CONT, string IPRG_CRED, string TEST_STAT, string FILE_FSET) {
                IPRGRow rowIPRGRow = ((IPRGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IPRG_TOP,
                        IPRG_TESN,
                        IPRG_BASE,
                        IPRG_STG,
                        IPRG_TYPE,
                        IPRG_PRWL,
                        IPRG_SWAL,
                        IPRG_TDIA,
                        IPRG_SDIA,
                        IPRG_IPRM,
                        IPRG_FLOW,
                        IPRG_AWL,
                        IPRG_HEAD,
                        IPRG_DATE,
                        IPRG_REM,
                        IPRG_ENV,
                        IPRG_METH,
                        IPRG_CONT,
                        IPRG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                if ((parentLOCARowByIPRGLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByIPRGLOCA[0];
                }
                rowIPRGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIPRGRow);
                return rowIPRGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPRGRow FindByLOCA_IDIPRG_TOPIPRG_TESNIPRG_BASEIPRG_STG(string LOCA_ID, string IPRG_TOP, string IPRG_TESN, string IPRG_BASE, string IPRG_STG) {
                return ((IPRGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            IPRG_TOP,
                            IPRG_TESN,
                            IPRG_BASE,
                            IPRG_STG})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IPRGDataTable cln = ((IPRGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IPRGDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnIPRG_TOP = base.Columns["IPRG_TOP"];
                this.columnIPRG_TESN = base.Columns["IPRG_TESN"];
                this.columnIPRG_BASE = base.Columns["IPRG_BASE"];
                this.columnIPRG_STG = base.Columns["IPRG_STG"];
                this.columnIPRG_TYPE = base.Columns["IPRG_TYPE"];
                this.columnIPRG_PRWL = base.Columns["IPRG_PRWL"];
                this.columnIPRG_SWAL = base.Columns["IPRG_SWAL"];
                this.columnIPRG_TDIA = base.Columns["IPRG_TDIA"];
                this.columnIPRG_SDIA = base.Columns["IPRG_SDIA"];
                this.columnIPRG_IPRM = base.Columns["IPRG_IPRM"];
                this.columnIPRG_FLOW = base.Columns["IPRG_FLOW"];
                this.columnIPRG_AWL = base.Columns["IPRG_AWL"];
                this.columnIPRG_HEAD = base.Columns["IPRG_HEAD"];
                this.columnIPRG_DATE = base.Columns["IPRG_DATE"];
                this.columnIPRG_REM = base.Columns["IPRG_REM"];
                this.columnIPRG_ENV = base.Columns["IPRG_ENV"];
                this.columnIPRG_METH = base.Columns["IPRG_METH"];
                this.columnIPRG_CONT = base.Columns["IPRG_CONT"];
                this.columnIPRG_CRED = base.Columns["IPRG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                columnIPRG_TOP = new global::System.Data.DataColumn("IPRG_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_TOP);
                this.columnIPRG_TESN = new global::System.Data.DataColumn("IPRG_TESN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_TESN);
                this.columnIPRG_BASE = new global::System.Data.DataColumn("IPRG_BASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_BASE);
                this.columnIPRG_STG = new global::System.Data.DataColumn("IPRG_STG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_STG);
                this.columnIPRG_TYPE = new global::System.Data.DataColumn("IPRG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_TYPE);
                this.columnIPRG_PRWL = new global::System.Data.DataColumn("IPRG_PRWL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_PRWL);
                this.columnIPRG_SWAL = new global::System.Data.DataColumn("IPRG_SWAL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_SWAL);
                this.columnIPRG_TDIA = new global::System.Data.DataColumn("IPRG_TDIA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_TDIA);
                this.columnIPRG_SDIA = new global::System.Data.DataColumn("IPRG_SDIA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_SDIA);
                this.columnIPRG_IPRM = new global::System.Data.DataColumn("IPRG_IPRM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_IPRM);
                this.columnIPRG_FLOW = new global::System.Data.DataColumn("IPRG_FLOW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_FLOW);
                this.columnIPRG_AWL = new global::System.Data.DataColumn("IPRG_AWL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_AWL);
                this.columnIPRG_HEAD = new global::System.Data.DataColumn("IPRG_HEAD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_HEAD);
                this.columnIPRG_DATE = new global::System.Data.DataColumn("IPRG_DATE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_DATE);
                this.columnIPRG_REM = new global::System.Data.DataColumn("IPRG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_REM);
                this.columnIPRG_ENV = new global::System.Data.DataColumn("IPRG_ENV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_ENV);
                this.columnIPRG_METH = new global::System.Data.DataColumn("IPRG_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_METH);
                this.columnIPRG_CONT = new global::System.Data.DataColumn("IPRG_CONT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_CONT);
                this.columnIPRG_CRED = new global::System.Data.DataColumn("IPRG_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPRG_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyIPRG", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnIPRG_TOP,
                                this.columnIPRG_TESN,
                                this.columnIPRG_BASE,
                                this.columnIPRG_STG}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnIPRG_TOP.AllowDBNull = false;
                this.columnIPRG_TESN.AllowDBNull = false;
                this.columnIPRG_BASE.AllowDBNull = false;
                this.columnIPRG_STG.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPRGRow NewIPRGRow() {
                return ((IPRGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IPRGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IPRGRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IPRGRowChanged != null)) {
                    this.IPRGRowChanged(this, new IPRGRowChangeEvent(((IPRGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IPRGRowChanging != null)) {
                    this.IPRGRowChanging(this, new IPRGRowChangeEvent(((IPRGRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.IPRGRowDeleted != null)) {
                    this.IPRGRowDeleted(this, new IPRGRowChangeEvent(((IPRGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.IPRGRowDeleting != null)) {
                    this.IPRGRowDeleting(this, new IPRGRowChangeEvent(((IPRGRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIPRGRow(IPRGRow row) {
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
                attribute2.FixedValue = "IPRGDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ((global::System.Xml.Schema.XmlSchema)(ds.GetSchemaSerializable()));
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream 
                            s1 = new global::System.IO.MemoryStream();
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

        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IPRTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnIPRG_TOP;
            
            private global::System.Data.DataColumn columnIPRG_TESN;
            
            private global::System.Data.DataColumn columnIPRG_BASE;
            
            private global::System.Data.DataColumn columnIPRG_STG;
            
            private global::System.Data.DataColumn columnIPRT_TIME;
            
            private global::System.Data.DataColumn columnIPRT_DPTH;
            
            private global::System.Data.DataColumn columnIPRT_REM;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPRTDataTable() {
                this.TableName = "IPRT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IPRTDataTable(global::System.Data.DataTable table) {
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
            protected IPRTDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn IPRG_TOPColumn {
                get {
                    return this.columnIPRG_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_TESNColumn {
                get {
                    return this.columnIPRG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_BASEColumn {
                get {
                    return this.columnIPRG_BASE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRG_STGColumn {
                get {
                    return this.columnIPRG_STG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRT_TIMEColumn {
                get {
                    return this.columnIPRT_TIME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRT_DPTHColumn {
                get {
                    return this.columnIPRT_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPRT_REMColumn {
                get {
                    return this.columnIPRT_REM;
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
            public IPRTRow this[int index] {
                get {
                    return ((IPRTRow)(this.Rows[index]));
                }
            }
        }
    }
}

#pragma warning restore 1591

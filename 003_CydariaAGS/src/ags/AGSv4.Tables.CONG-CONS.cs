#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class CONGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CONGDataTable cln = ((CONGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CONGDataTable();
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
                this.columnCONG_TYPE = base.Columns["CONG_TYPE"];
                this.columnCONG_COND = base.Columns["CONG_COND"];
                this.columnCONG_SDIA = base.Columns["CONG_SDIA"];
                this.columnCONG_HIGT = base.Columns["CONG_HIGT"];
                this.columnCONG_MCI = base.Columns["CONG_MCI"];
                this.columnCONG_MCF = base.Columns["CONG_MCF"];
                this.columnCONG_BDEN = base.Columns["CONG_BDEN"];
                this.columnCONG_DDEN = base.Columns["CONG_DDEN"];
                this.columnCONG_PDEN = base.Columns["CONG_PDEN"];
                this.columnCONG_SATR = base.Columns["CONG_SATR"];
                this.columnCONG_SPRS = base.Columns["CONG_SPRS"];
                this.columnCONG_SATH = base.Columns["CONG_SATH"];
                this.columnCONG_IVR = base.Columns["CONG_IVR"];
                this.columnCONG_REM = base.Columns["CONG_REM"];
                this.columnCONG_METH = base.Columns["CONG_METH"];
                this.columnCONG_LAB = base.Columns["CONG_LAB"];
                this.columnCONG_CRED = base.Columns["CONG_CRED"];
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
                this.columnCONG_TYPE = new global::System.Data.DataColumn("CONG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_TYPE);
                this.columnCONG_COND = new global::System.Data.DataColumn("CONG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_COND);
                this.columnCONG_SDIA = new global::System.Data.DataColumn("CONG_SDIA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_SDIA);
                this.columnCONG_HIGT = new global::System.Data.DataColumn("CONG_HIGT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_HIGT);
                this.columnCONG_MCI = new global::System.Data.DataColumn("CONG_MCI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_MCI);
                this.columnCONG_MCF = new global::System.Data.DataColumn("CONG_MCF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_MCF);
                this.columnCONG_BDEN = new global::System.Data.DataColumn("CONG_BDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_BDEN);
                this.columnCONG_DDEN = new global::System.Data.DataColumn("CONG_DDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_DDEN);
                this.columnCONG_PDEN = new global::System.Data.DataColumn("CONG_PDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_PDEN);
                this.columnCONG_SATR = new global::System.Data.DataColumn("CONG_SATR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_SATR);
                this.columnCONG_SPRS = new global::System.Data.DataColumn("CONG_SPRS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_SPRS);
                this.columnCONG_SATH = new global::System.Data.DataColumn("CONG_SATH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_SATH);
                this.columnCONG_IVR = new global::System.Data.DataColumn("CONG_IVR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_IVR);
                this.columnCONG_REM = new global::System.Data.DataColumn("CONG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_REM);
                this.columnCONG_METH = new global::System.Data.DataColumn("CONG_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_METH);
                this.columnCONG_LAB = new global::System.Data.DataColumn("CONG_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_LAB);
                this.columnCONG_CRED = new global::System.Data.DataColumn("CONG_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyCONG", new global::System.Data.DataColumn[] {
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
            public CONGRow NewCONGRow() {
                return ((CONGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CONGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CONGRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ct != null)) {
                    this.ct(this, new CONGRowChangeEvent(((CONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.cs != null)) {
                    this.cs(this, new CONGRowChangeEvent(((CONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.cv != null)) {
                    this.cv(this, new CONGRowChangeEvent(((CONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.cu != null)) {
                    this.cu(this, new CONGRowChangeEvent(((CONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCONGRow(CONGRow row) {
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
                attribute2.FixedValue = "CONGDataTable";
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
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class CONSDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnCONS_INCN;
            
            private global::System.Data.DataColumn columnCONS_IVR;
            
            private global::System.Data.DataColumn columnCONS_INCF;
            
            private global::System.Data.DataColumn columnCONS_INCE;
            
            private global::System.Data.DataColumn columnCONS_INMV;
            
            private global::System.Data.DataColumn columnCONS_INSC;
            
            private global::System.Data.DataColumn columnCONS_CVRT;
            
            private global::System.Data.DataColumn columnCONS_CVLG;
            
            private global::System.Data.DataColumn columnCONS_TEMP;
            
            private global::System.Data.DataColumn columnCONS_REM;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONSDataTable() {
                this.TableName = "CONS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CONSDataTable(global::System.Data.DataTable table) {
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
            protected CONSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn CONS_INCNColumn {
                get {
                    return this.columnCONS_INCN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_IVRColumn {
                get {
                    return this.columnCONS_IVR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_INCFColumn {
                get {
                    return this.columnCONS_INCF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_INCEColumn {
                get {
                    return this.columnCONS_INCE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_INMVColumn {
                get {
                    return this.columnCONS_INMV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_INSCColumn {
                get {
                    return this.columnCONS_INSC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_CVRTColumn {
                get {
                    return this.columnCONS_CVRT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_CVLGColumn {
                get {
                    return this.columnCONS_CVLG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_TEMPColumn {
                get {
                    return this.columnCONS_TEMP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONS_REMColumn {
                get {
                    return this.columnCONS_REM;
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
            public CONSRow this[int index] {
                get {
                    return ((CONSRow)(this.Rows[index]));
                }
            }
            
            public event CONSRowChangeEventHandler CONSRowChanging;
            
            public event CONSRowChangeEventHandler CONSRowChanged;
            
            public event CONSRowChangeEventHandler CONSRowDeleting;
            
            public event CONSRowChangeEventHandler CONSRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCONSRow(CONSRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONSRow AddCONSRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string CONS_INCN, string CONS_IVR, string CONS_INCF, string CONS_INCE, string CONS_INMV, string CONS_INSC, string CONS_CVRT, string CONS_CVLG, string CONS_TEMP, string CONS_REM, string FILE_FSET) {
                CONSRow rowCONSRow = ((CONSRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        CONS_INCN,
                        CONS_IVR,
                        CONS_INCF,
                        CONS_INCE,
                        CONS_INMV,
                        CONS_INSC,
                        CONS_CVRT,
                        CONS_CVLG,
                        CONS_TEMP,
                        CONS_REM,
                        FILE_FSET};
                rowCONSRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCONSRow);
                return rowCONSRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONSRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTHCONS_INCN(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string CONS_INCN) {
                return ((CONSRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH,
                            CONS_INCN})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CONSDataTable cln = ((CONSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CONSDataTable();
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
                this.columnCONS_INCN = base.Columns["CONS_INCN"];
                this.columnCONS_IVR = base.Columns["CONS_IVR"];
                this.columnCONS_INCF = base.Columns["CONS_INCF"];
                this.columnCONS_INCE = base.Columns["CONS_INCE"];
                this.columnCONS_INMV = base.Columns["CONS_INMV"];
                this.columnCONS_INSC = base.Columns["CONS_INSC"];
                this.columnCONS_CVRT = base.Columns["CONS_CVRT"];
                this.columnCONS_CVLG = base.Columns["CONS_CVLG"];
                this.columnCONS_TEMP = base.Columns["CONS_TEMP"];
                this.columnCONS_REM = base.Columns["CONS_REM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CMPGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_200Column {
                get {
                    return this.columnCMPG_200;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_PDENColumn {
                get {
                    return this.columnCMPG_PDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_MAXDColumn {
                get {
                    return this.columnCMPG_MAXD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_MCOPColumn {
                get {
                    return this.columnCMPG_MCOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_STABColumn {
                get {
                    return this.columnCMPG_STAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_STYPColumn {
                get {
                    return this.columnCMPG_STYP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_REMColumn {
                get {
                    return this.columnCMPG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_METHColumn {
                get {
                    return this.columnCMPG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_LABColumn {
                get {
                    return this.columnCMPG_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPG_CREDColumn {
                get {
                    return this.columnCMPG_CRED;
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
            public CMPGRow this[int index] {
                get {
                    return ((CMPGRow)(this.Rows[index]));
                }
            }
            
            public event CMPGRowChangeEventHandler CMPGRowChanging {
                add {
                    this.ck += value;
                }
                remove {
                    this.ck -= value;
                }
            }
            
            public event CMPGRowChangeEventHandler CMPGRowChanged {
                add {
                    this.cl += value;
                }
                remove {
                    this.cl -= value;
                }
            }

            public event CMPGRowChangeEventHandler CMPGRowDeleting {
                add {
                    this.cm += value;
                }
                remove {
                    this.cm -= value;
                }
            }
            
            public event CMPGRowChangeEventHandler CMPGRowDeleted {
                add {
                    this.cn += value;
                }
                remove {
                    this.cn -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCMPGRow(CMPGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPGRow AddCMPGRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string CMPG_TESN, string SPEC_PREP, string SPEC_DESC, string CMPG_TYPE, string CMPG_MOLD, string CMPG_375, string CMPG_200, string CMPG_PDEN, string CMPG_MAXD, string CMPG_MCOP, string CMPG_STAB, string CMPG_STYP, string CMPG_REM, string CMPG_METH, string CMPG_LAB, string CMPG_CRED, string TEST_STAT, string FILE_FSET) {
                CMPGRow rowCMPGRow = ((CMPGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        CMPG_TESN,
                        SPEC_PREP,
                        SPEC_DESC,
                        CMPG_TYPE,
                        CMPG_MOLD,
                        CMPG_375,
                        CMPG_200,
                        CMPG_PDEN,
                        CMPG_MAXD,
                        CMPG_MCOP,
                        CMPG_STAB,
                        CMPG_STYP,
                        CMPG_REM,
                        CMPG_METH,
                        CMPG_LAB,
                        CMPG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowCMPGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCMPGRow);
                return rowCMPGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPGRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTHCMPG_TESN(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string CMPG_TESN) {
                return ((CMPGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH,
                            CMPG_TESN})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CMPGDataTable cln = ((CMPGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CMPGDataTable();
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
                this.columnCMPG_TESN = base.Columns["CMPG_TESN"];
                this.columnSPEC_PREP = base.Columns["SPEC_PREP"];
                this.columnSPEC_DESC = base.Columns["SPEC_DESC"];
                this.columnCMPG_TYPE = base.Columns["CMPG_TYPE"];
                this.columnCMPG_MOLD = base.Columns["CMPG_MOLD"];
                this.columnCMPG_375 = base.Columns["CMPG_375"];
                this.columnCMPG_200 = base.Columns["CMPG_200"];
                this.columnCMPG_PDEN = base.Columns["CMPG_PDEN"];
                this.columnCMPG_MAXD = base.Columns["CMPG_MAXD"];
                this.columnCMPG_MCOP = base.Columns["CMPG_MCOP"];
                this.columnCMPG_STAB = base.Columns["CMPG_STAB"];
                this.columnCMPG_STYP = base.Columns["CMPG_STYP"];
                this.columnCMPG_REM = base.Columns["CMPG_REM"];
                this.columnCMPG_METH = base.Columns["CMPG_METH"];
                this.columnCMPG_LAB = base.Columns["CMPG_LAB"];
                this.columnCMPG_CRED = base.Columns["CMPG_CRED"];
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
                this.columnCMPG_TESN = new global::System.Data.DataColumn("CMPG_TESN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_TESN);
                this.columnSPEC_PREP = new global::System.Data.DataColumn("SPEC_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnSPEC_DESC = new global::System.Data.DataColumn("SPEC_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnCMPG_TYPE = new global::System.Data.DataColumn("CMPG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_TYPE);
                this.columnCMPG_MOLD = new global::System.Data.DataColumn("CMPG_MOLD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_MOLD);
                this.columnCMPG_375 = new global::System.Data.DataColumn("CMPG_375", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_375);
                this.columnCMPG_200 = new global::System.Data.DataColumn("CMPG_200", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_200);
                this.columnCMPG_PDEN = new global::System.Data.DataColumn("CMPG_PDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_PDEN);
                this.columnCMPG_MAXD = new global::System.Data.DataColumn("CMPG_MAXD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_MAXD);
                this.columnCMPG_MCOP = new global::System.Data.DataColumn("CMPG_MCOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_MCOP);
                this.columnCMPG_STAB = new global::System.Data.DataColumn("CMPG_STAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_STAB);
                this.columnCMPG_STYP = new global::System.Data.DataColumn("CMPG_STYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_STYP);
                this.columnCMPG_REM = new global::System.Data.DataColumn("CMPG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_REM);
                this.columnCMPG_METH = new global::System.Data.DataColumn("CMPG_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_METH);
                this.columnCMPG_LAB = new global::System.Data.DataColumn("CMPG_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_LAB);
                this.columnCMPG_CRED = new global::System.Data.DataColumn("CMPG_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyCMPG", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH,
                                this.columnCMPG_TESN}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
                this.columnCMPG_TESN.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPGRow NewCMPGRow() {
                return ((CMPGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CMPGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CMPGRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.cl != null)) {
                    this.cl(this, new CMPGRowChangeEvent(((CMPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ck != null)) {
                    this.ck(this, new CMPGRowChangeEvent(((CMPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.cn != null)) {
                    this.cn(this, new CMPGRowChangeEvent(((CMPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.cm != null)) {
                    this.cm(this, new CMPGRowChangeEvent(((CMPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCMPGRow(CMPGRow row) {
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
                attribute2.FixedValue = "CMPGDataTable";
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
        public partial class CMPTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnCMPG_TESN;

            private global::System.Data.DataColumn columnCMPT_TESN;
            
            private global::System.Data.DataColumn columnCMPT_MC;
            
            private global::System.Data.DataColumn columnCMPT_DDEN;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            private CMPTRowChangeEventHandler co;

            private CMPTRowChangeEventHandler cp;

            private CMPTRowChangeEventHandler cq;

            private CMPTRowChangeEventHandler cr;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPTDataTable() {
                this.TableName = "CMPT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CMPTDataTable(global::System.Data.DataTable table) {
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
            protected CMPTDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn CMPG_TESNColumn {
                get {
                    return this.columnCMPG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPT_TESNColumn {
                get {
                    return this.columnCMPT_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPT_MCColumn {
                get {
                    return this.columnCMPT_MC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CMPT_DDENColumn {
                get {
                    return this.columnCMPT_DDEN;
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
            public CMPTRow this[int index] {
                get {
                    return ((CMPTRow)(this.Rows[index]));
                }
            }
            
            public event CMPTRowChangeEventHandler CMPTRowChanging {
                add {
                    this.co += value;
                }
                remove {
                    this.co -= value;
                }
            }
            
            public event CMPTRowChangeEventHandler CMPTRowChanged {
                add {
                    this.cp += value;
                }
                remove {
                    this.cp -= value;
                }
            }
        }
    }
}

#pragma warning restore 1591

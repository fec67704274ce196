namespace Cydaria.AGS.ags {
    using System;
    
    public partial class AGSv4 : System.Data.DataSet {
        public partial class RUCSDataTable : global::System.Data.DataTable, System.Collections.IEnumerable {
            
            [method: System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event RUCSRowChangeEventHandler RUCSRowDeleted;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRUCSRow(RUCSRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RUCSRow AddRUCSRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string RUCS_SDIA, string RUCS_LEN, string RUCS_MC, string RUCS_COND, string RUCS_DURN, string RUCS_STRA, string RUCS_UCS, string RUCS_MODE, string RUCS_E, string RUCS_MU, string RUCS_ESTR, string RUCS_ETYP, string RUCS_MACH, string RUCS_REM, string RUCS_METH, string RUCS_LAB, string RUCS_CRED, string TEST_STAT, string FILE_FSET) {
                RUCSRow rowRUCSRow = ((RUCSRow)(this.NewRow()));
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
                        RUCS_SDIA,
                        RUCS_LEN,
                        RUCS_MC,
                        RUCS_COND,
                        RUCS_DURN,
                        RUCS_STRA,
                        RUCS_UCS,
                        RUCS_MODE,
                        RUCS_E,
                        RUCS_MU,
                        RUCS_ESTR,
                        RUCS_ETYP,
                        RUCS_MACH,
                        RUCS_REM,
                        RUCS_METH,
                        RUCS_LAB,
                        RUCS_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowRUCSRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRUCSRow);
                return rowRUCSRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RUCSRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((RUCSRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RUCSDataTable cln = ((RUCSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RUCSDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                this.columnRUCS_SDIA = base.Columns["RUCS_SDIA"];
                this.columnRUCS_LEN = base.Columns["RUCS_LEN"];
                this.columnRUCS_MC = base.Columns["RUCS_MC"];
                this.columnRUCS_COND = base.Columns["RUCS_COND"];
                this.columnRUCS_DURN = base.Columns["RUCS_DURN"];
                this.columnRUCS_STRA = base.Columns["RUCS_STRA"];
                this.columnRUCS_UCS = base.Columns["RUCS_UCS"];
                this.columnRUCS_MODE = base.Columns["RUCS_MODE"];
                this.columnRUCS_E = base.Columns["RUCS_E"];
                this.columnRUCS_MU = base.Columns["RUCS_MU"];
                this.columnRUCS_ESTR = base.Columns["RUCS_ESTR"];
                this.columnRUCS_ETYP = base.Columns["RUCS_ETYP"];
                this.columnRUCS_MACH = base.Columns["RUCS_MACH"];
                this.columnRUCS_REM = base.Columns["RUCS_REM"];
                this.columnRUCS_METH = base.Columns["RUCS_METH"];
                this.columnRUCS_LAB = base.Columns["RUCS_LAB"];
                this.columnRUCS_CRED = base.Columns["RUCS_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new global::System.Data.DataColumn("SAMP_TOP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new global::System.Data.DataColumn("SAMP_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new global::System.Data.DataColumn("SAMP_TYPE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new global::System.Data.DataColumn("SAMP_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new global::System.Data.DataColumn("SPEC_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new global::System.Data.DataColumn("SPEC_DPTH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnSPEC_DESC = new global::System.Data.DataColumn("SPEC_DESC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new global::System.Data.DataColumn("SPEC_PREP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnRUCS_SDIA = new global::System.Data.DataColumn("RUCS_SDIA", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_SDIA);
                this.columnRUCS_LEN = new global::System.Data.DataColumn("RUCS_LEN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_LEN);
                this.columnRUCS_MC = new global::System.Data.DataColumn("RUCS_MC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_MC);
                this.columnRUCS_COND = new global::System.Data.DataColumn("RUCS_COND", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_COND);
                this.columnRUCS_DURN = new global::System.Data.DataColumn("RUCS_DURN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_DURN);
                this.columnRUCS_STRA = new global::System.Data.DataColumn("RUCS_STRA", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_STRA);
                this.columnRUCS_UCS = new global::System.Data.DataColumn("RUCS_UCS", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_UCS);
                this.columnRUCS_MODE = new global::System.Data.DataColumn("RUCS_MODE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_MODE);
                this.columnRUCS_E = new global::System.Data.DataColumn("RUCS_E", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_E);
                this.columnRUCS_MU = new global::System.Data.DataColumn("RUCS_MU", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_MU);
                this.columnRUCS_ESTR = new global::System.Data.DataColumn("RUCS_ESTR", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_ESTR);
                this.columnRUCS_ETYP = new global::System.Data.DataColumn("RUCS_ETYP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_ETYP);
                this.columnRUCS_MACH = new global::System.Data.DataColumn("RUCS_MACH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_MACH);
                this.columnRUCS_REM = new global::System.Data.DataColumn("RUCS_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_REM);
                this.columnRUCS_METH = new global::System.Data.DataColumn("RUCS_METH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_METH);
                this.columnRUCS_LAB = new global::System.Data.DataColumn("RUCS_LAB", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_LAB);
                this.columnRUCS_CRED = new global::System.Data.DataColumn("RUCS_CRED", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyRUCS", new global::System.Data.DataColumn[] {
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
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RUCSRow NewRUCSRow() {
                return ((RUCSRow)(this.NewRow()));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RUCSRow(builder);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RUCSRow);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RUCSRowChanged != null)) {
                    this.RUCSRowChanged(this, new RUCSRowChangeEvent(((RUCSRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RUCSRowChanging != null)) {
                    this.RUCSRowChanging(this, new RUCSRowChangeEvent(((RUCSRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RUCSRowDeleted != null)) {
                    this.RUCSRowDeleted(this, new RUCSRowChangeEvent(((RUCSRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RUCSRowDeleting != null)) {
                    this.RUCSRowDeleting(this, new RUCSRowChangeEvent(((RUCSRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRUCSRow(RUCSRow row) {
                this.Rows.Remove(row);
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                AGSv4 ds = new AGSv4();
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "RUCSDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((System.Xml.Schema.XmlSchema)(schemas.Current));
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
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RWCODataTable : global::System.Data.DataTable, System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnSPEC_DESC;
            
            private global::System.Data.DataColumn columnSPEC_PREP;
            
            private global::System.Data.DataColumn columnRWCO_MC;
            
            private global::System.Data.DataColumn columnRWCO_REM;
            
            private global::System.Data.DataColumn columnRWCO_METH;
            
            private global::System.Data.DataColumn columnRWCO_LAB;
            
            private global::System.Data.DataColumn columnRWCO_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;

            [method: global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event RWCORowChangeEventHandler RWCORowChanging;
            
            [method: global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event RWCORowChangeEventHandler RWCORowChanged;
            
            [method: global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event RWCORowChangeEventHandler RWCORowDeleting;
            
            [method: global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public event RWCORowChangeEventHandler RWCORowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RWCODataTable() {
                this.TableName = "RWCO";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RWCODataTable(global::System.Data.DataTable table) {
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
            protected RWCODataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn RWCO_MCColumn {
                get {
                    return this.columnRWCO_MC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RWCO_REMColumn {
                get {
                    return this.columnRWCO_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RWCO_METHColumn {
                get {
                    return this.columnRWCO_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RWCO_LABColumn {
                get {
                    return this.columnRWCO_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RWCO_CREDColumn {
                get {
                    return this.columnRWCO_CRED;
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
            public RWCORow this[int index] {
                get {
                    return ((RWCORow)(this.Rows[index]));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRWCORow(RWCORow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RWCORow AddRWCORow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string RWCO_MC, string RWCO_REM, string RWCO_METH, string RWCO_LAB, string RWCO_CRED, string TEST_STAT, string FILE_FSET) {
                RWCORow rowRWCORow = ((RWCORow)(this.NewRow()));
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
                        RWCO_MC,
                        RWCO_REM,
                        RWCO_METH,
                        RWCO_LAB,
                        RWCO_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowRWCORow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRWCORow);
                return rowRWCORow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RWCORow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((RWCORow)(this.Rows.Find(new object[] {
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
        }
    }
}
#pragma warning restore 1591

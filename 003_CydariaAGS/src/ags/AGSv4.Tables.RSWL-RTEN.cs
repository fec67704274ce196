namespace Cydaria.AGS.ags {
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RSWLDataTable : System.Data.DataTable, System.Collections.IEnumerable {
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RSWLRow this[int index] {
                get {
                    return ((RSWLRow)(this.Rows[index]));
                }
            }
            
            public event RSWLRowChangeEventHandler RSWLRowChanging {
                add {
                    this.om += value;
                }
                remove {
                    this.om -= value;
                }
            }
            
            public event RSWLRowChangeEventHandler RSWLRowChanged {
                add {
                    this.oo += value;
                }
                remove {
                    this.oo -= value;
                }
            }
            
            public event RSWLRowChangeEventHandler RSWLRowDeleting {
                add {
                    this.op += value;
                }
                remove {
                    this.op -= value;
                }
            }
            
            public event RSWLRowChangeEventHandler RSWLRowDeleted {
                add {
                    this.oq += value;
                }
                remove {
                    this.oq -= value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRSWLRow(RSWLRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RSWLRow AddRSWLRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string RSWL_SWPR, string RSWL_SWSI, string RSWL_MCI, string RSWL_SDIA, string RSWL_THCK, string RSWL_BDEN, string RSWL_DDEN, string RSWL_REM, string RSWL_METH, string RSWL_LAB, string RSWL_CRED, string TEST_STAT, string FILE_FSET) {
                RSWLRow rowRSWLRow = ((RSWLRow)(this.NewRow()));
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
                        RSWL_SWPR,
                        RSWL_SWSI,
                        RSWL_MCI,
                        RSWL_SDIA,
                        RSWL_THCK,
                        RSWL_BDEN,
                        RSWL_DDEN,
                        RSWL_REM,
                        RSWL_METH,
                        RSWL_LAB,
                        RSWL_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowRSWLRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRSWLRow);
                return rowRSWLRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RSWLRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((RSWLRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override System.Data.DataTable Clone() {
                RSWLDataTable cln = ((RSWLDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Data.DataTable CreateInstance() {
                return new RSWLDataTable();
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
                this.columnRSWL_SWPR = base.Columns["RSWL_SWPR"];
                this.columnRSWL_SWSI = base.Columns["RSWL_SWSI"];
                this.columnRSWL_MCI = base.Columns["RSWL_MCI"];
                this.columnRSWL_SDIA = base.Columns["RSWL_SDIA"];
                this.columnRSWL_THCK = base.Columns["RSWL_THCK"];
                this.columnRSWL_BDEN = base.Columns["RSWL_BDEN"];
                this.columnRSWL_DDEN = base.Columns["RSWL_DDEN"];
                this.columnRSWL_REM = base.Columns["RSWL_REM"];
                this.columnRSWL_METH = base.Columns["RSWL_METH"];
                this.columnRSWL_LAB = base.Columns["RSWL_LAB"];
                this.columnRSWL_CRED = base.Columns["RSWL_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new System.Data.DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new System.Data.DataColumn("SAMP_TOP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new System.Data.DataColumn("SAMP_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new System.Data.DataColumn("SAMP_TYPE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new System.Data.DataColumn("SAMP_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new System.Data.DataColumn("SPEC_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new System.Data.DataColumn("SPEC_DPTH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnSPEC_DESC = new System.Data.DataColumn("SPEC_DESC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new System.Data.DataColumn("SPEC_PREP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnRSWL_SWPR = new System.Data.DataColumn("RSWL_SWPR", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_SWPR);
                this.columnRSWL_SWSI = new System.Data.DataColumn("RSWL_SWSI", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_SWSI);
                this.columnRSWL_MCI = new System.Data.DataColumn("RSWL_MCI", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_MCI);
                this.columnRSWL_SDIA = new System.Data.DataColumn("RSWL_SDIA", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_SDIA);
                this.columnRSWL_THCK = new System.Data.DataColumn("RSWL_THCK", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_THCK);
                this.columnRSWL_BDEN = new System.Data.DataColumn("RSWL_BDEN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_BDEN);
                this.columnRSWL_DDEN = new System.Data.DataColumn("RSWL_DDEN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_DDEN);
                this.columnRSWL_REM = new System.Data.DataColumn("RSWL_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_REM);
                this.columnRSWL_METH = new System.Data.DataColumn("RSWL_METH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_METH);
                this.columnRSWL_LAB = new System.Data.DataColumn("RSWL_LAB", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_LAB);
                this.columnRSWL_CRED = new System.Data.DataColumn("RSWL_CRED", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSWL_CRED);
                this.columnTEST_STAT = new System.Data.DataColumn("TEST_STAT", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new System.Data.DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new System.Data.UniqueConstraint("AGSfileKeyRSWL", new System.Data.DataColumn[] {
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
            public RSWLRow NewRSWLRow() {
                return ((RSWLRow)(this.NewRow()));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new RSWLRow(builder);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(RSWLRow);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.oo != null)) {
                    this.oo(this, new RSWLRowChangeEvent(((RSWLRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.om != null)) {
                    this.om(this, new RSWLRowChangeEvent(((RSWLRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.oq != null)) {
                    this.oq(this, new RSWLRowChangeEvent(((RSWLRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.op != null)) {
                    this.op(this, new RSWLRowChangeEvent(((RSWLRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRSWLRow(RSWLRow row) {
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
                attribute2.FixedValue = "RSWLDataTable";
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
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [XmlSchemaProvider("GetTypedTableSchema")]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RTENDataTable : System.Data.DataTable, System.Collections.IEnumerable {
            
            private System.Data.DataColumn columnLOCA_ID;
            private System.Data.DataColumn columnSAMP_TOP;
            private System.Data.DataColumn columnSAMP_REF;
            private System.Data.DataColumn columnSAMP_TYPE;
            private System.Data.DataColumn columnSAMP_ID;
            private System.Data.DataColumn columnSPEC_REF;
            private System.Data.DataColumn columnSPEC_DPTH;
            private System.Data.DataColumn columnRTEN_TESN;
            private System.Data.DataColumn columnSPEC_DESC;
            private System.Data.DataColumn columnSPEC_PREP;
            private System.Data.DataColumn columnRTEN_SDIA;
            private System.Data.DataColumn columnRTEN_LEN;
            private System.Data.DataColumn columnRTEN_MC;
            private System.Data.DataColumn columnRTEN_COND;
            private System.Data.DataColumn columnRTEN_DURN;
            private System.Data.DataColumn columnRTEN_STRA;
            private System.Data.DataColumn columnRTEN_TENS;
            private System.Data.DataColumn columnRTEN_MODE;
            private System.Data.DataColumn columnRTEN_MACH;
            private System.Data.DataColumn columnRTEN_REM;
            private System.Data.DataColumn columnRTEN_METH;
            private System.Data.DataColumn columnRTEN_LAB;
            private System.Data.DataColumn columnRTEN_CRED;
            private System.Data.DataColumn columnTEST_STAT;
            private System.Data.DataColumn columnFILE_FSET;
            
            private RTENRowChangeEventHandler rtenRowChanging;
            
            private RTENRowChangeEventHandler rtenRowChanged;
            
            private RTENRowChangeEventHandler rtenRowDeleting;
            
            private RTENRowChangeEventHandler rtenRowDeleted;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RTENDataTable() {
                this.TableName = "RTEN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RTENDataTable(System.Data.DataTable table) {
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
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RTENDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SAMP_TOPColumn {
                get {
                    return this.columnSAMP_TOP;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SAMP_REFColumn {
                get {
                    return this.columnSAMP_REF;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SAMP_TYPEColumn {
                get {
                    return this.columnSAMP_TYPE;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SAMP_IDColumn {
                get {
                    return this.columnSAMP_ID;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SPEC_REFColumn {
                get {
                    return this.columnSPEC_REF;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SPEC_DPTHColumn {
                get {
                    return this.columnSPEC_DPTH;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_TESNColumn {
                get {
                    return this.columnRTEN_TESN;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SPEC_DESCColumn {
                get {
                    return this.columnSPEC_DESC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn SPEC_PREPColumn {
                get {
                    return this.columnSPEC_PREP;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_SDIAColumn {
                get {
                    return this.columnRTEN_SDIA;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_LENColumn {
                get {
                    return this.columnRTEN_LEN;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_MCColumn {
                get {
                    return this.columnRTEN_MC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_CONDColumn {
                get {
                    return this.columnRTEN_COND;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_DURNColumn {
                get {
                    return this.columnRTEN_DURN;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_STRAColumn {
                get {
                    return this.columnRTEN_STRA;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_TENSColumn {
                get {
                    return this.columnRTEN_TENS;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_MODEColumn {
                get {
                    return this.columnRTEN_MODE;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_MACHColumn {
                get {
                    return this.columnRTEN_MACH;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_REMColumn {
                get {
                    return this.columnRTEN_REM;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_METHColumn {
                get {
                    return this.columnRTEN_METH;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_LABColumn {
                get {
                    return this.columnRTEN_LAB;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn RTEN_CREDColumn {
                get {
                    return this.columnRTEN_CRED;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Data.DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RTENRow this[int index] {
                get {
                    return ((RTENRow)(this.Rows[index]));
                }
            }
            
            public event RTENRowChangeEventHandler RTENRowChanging {
                add {
                    this.rtenRowChanging += value;
                }
                remove {
                    this.rtenRowChanging -= value;
                }
            }
            
            public event RTENRowChangeEventHandler RTENRowChanged {
                add {
                    this.rtenRowChanged += value;
                }
                remove {
                    this.rtenRowChanged -= value;
                }
            }
        }
    }
}

#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        
        public partial class GCHMDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GCHMRow AddGCHMRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string GCHM_TYPE, string GCHM_TTYP, string SPEC_DESC, string SPEC_PREP, string GCHM_RESL, string GCHM_UNIT, string GCHM_NAME, string GCHM_PREP, string GCHM_REM, string GCHM_METH, string GCHM_LAB, string GCHM_CRED, string TEST_STAT, string FILE_FSET) {
                GCHMRow rowGCHMRow = ((GCHMRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        GCHM_TYPE,
                        GCHM_TTYP,
                        SPEC_DESC,
                        SPEC_PREP,
                        GCHM_RESL,
                        GCHM_UNIT,
                        GCHM_NAME,
                        GCHM_PREP,
                        GCHM_REM,
                        GCHM_METH,
                        GCHM_LAB,
                        GCHM_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowGCHMRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGCHMRow);
                return rowGCHMRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GCHMRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTHGCHM_TYPEGCHM_TTYP(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string GCHM_TYPE, string GCHM_TTYP) {
                return ((GCHMRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH,
                            GCHM_TYPE,
                            GCHM_TTYP})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GCHMDataTable cln = ((GCHMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GCHMDataTable();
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
                this.columnGCHM_TYPE = base.Columns["GCHM_TYPE"];
                this.columnGCHM_TTYP = base.Columns["GCHM_TTYP"];
                this.columnSPEC_DESC = base.Columns["SPEC_DESC"];
                this.columnSPEC_PREP = base.Columns["SPEC_PREP"];
                this.columnGCHM_RESL = base.Columns["GCHM_RESL"];
                this.columnGCHM_UNIT = base.Columns["GCHM_UNIT"];
                this.columnGCHM_NAME = base.Columns["GCHM_NAME"];
                this.columnGCHM_PREP = base.Columns["GCHM_PREP"];
                this.columnGCHM_REM = base.Columns["GCHM_REM"];
                this.columnGCHM_METH = base.Columns["GCHM_METH"];
                this.columnGCHM_LAB = base.Columns["GCHM_LAB"];
                this.columnGCHM_CRED = base.Columns["GCHM_CRED"];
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
                this.columnGCHM_TYPE = new global::System.Data.DataColumn("GCHM_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_TYPE);
                this.columnGCHM_TTYP = new global::System.Data.DataColumn("GCHM_TTYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_TTYP);
                this.columnSPEC_DESC = new global::System.Data.DataColumn("SPEC_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new global::System.Data.DataColumn("SPEC_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnGCHM_RESL = new global::System.Data.DataColumn("GCHM_RESL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_RESL);
                this.columnGCHM_UNIT = new global::System.Data.DataColumn("GCHM_UNIT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_UNIT);
                this.columnGCHM_NAME = new global::System.Data.DataColumn("GCHM_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_NAME);
                this.columnGCHM_PREP = new global::System.Data.DataColumn("GCHM_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_PREP);
                this.columnGCHM_REM = new global::System.Data.DataColumn("GCHM_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_REM);
                this.columnGCHM_METH = new global::System.Data.DataColumn("GCHM_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_METH);
                this.columnGCHM_LAB = new global::System.Data.DataColumn("GCHM_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_LAB);
                this.columnGCHM_CRED = new global::System.Data.DataColumn("GCHM_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyGCHM", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH,
                                this.columnGCHM_TYPE,
                                this.columnGCHM_TTYP}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
                this.columnGCHM_TYPE.AllowDBNull = false;
                this.columnGCHM_TTYP.AllowDBNull = false;

            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GCHMRow NewGCHMRow() {
                return ((GCHMRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GCHMRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GCHMRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.fu != null)) {
                    this.fu(this, new GCHMRowChangeEvent(((GCHMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ft != null)) {
                    this.ft(this, new GCHMRowChangeEvent(((GCHMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.fw != null)) {
                    this.fw(this, new GCHMRowChangeEvent(((GCHMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fv != null)) {
                    this.fv(this, new GCHMRowChangeEvent(((GCHMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveGCHMRow(GCHMRow row) {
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
                attribute2.FixedValue = "GCHMDataTable";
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
        public partial class GEOLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnGEOL_TOP;
            
            private global::System.Data.DataColumn columnGEOL_BASE;
            
            private global::System.Data.DataColumn columnGEOL_DESC;
            
            private global::System.Data.DataColumn columnGEOL_LEG;
            
            private global::System.Data.DataColumn columnGEOL_GEOL;
            
            private global::System.Data.DataColumn columnGEOL_GEO2;
            
            private global::System.Data.DataColumn columnGEOL_STAT;

            private global::System.Data.DataColumn columnGEOL_BGS;
            
            private global::System.Data.DataColumn columnGEOL_FORM;

            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GEOLDataTable() {
                this.TableName = "GEOL";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GEOLDataTable(global::System.Data.DataTable table) {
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
            protected GEOLDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn GEOL_TOPColumn {
                get {
                    return this.columnGEOL_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_BASEColumn {
                get {
                    return this.columnGEOL_BASE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_DESCColumn {
                get {
                    return this.columnGEOL_DESC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_LEGColumn {
                get {
                    return this.columnGEOL_LEG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_GEOLColumn {
                get {
                    return this.columnGEOL_GEOL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_GEO2Column {
                get {
                    return this.columnGEOL_GEO2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_STATColumn {
                get {
                    return this.columnGEOL_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_BGSColumn {
                get {
                    return this.columnGEOL_BGS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_FORMColumn {
                get {
                    return this.columnGEOL_FORM;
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
            public GEOLRow this[int index] {
                get {
                    return ((GEOLRow)(this.Rows[index]));
                }
            }
            
            public event GEOLRowChangeEventHandler GEOLRowChanging;
            
            public event GEOLRowChangeEventHandler GEOLRowChanged;
            
            public event GEOLRowChangeEventHandler GEOLRowDeleting;
            
            public event GEOLRowChangeEventHandler GEOLRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGEOLRow(GEOLRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GEOLRow AddGEOLRow(LOCARow parentLOCARowByGEOLLOCA, string GEOL_TOP, string GEOL_BASE, string GEOL_DESC, string GEOL_LEG, string GEOL_GEOL, string GEOL_GEO2, string GEOL_STAT, string GEOL_BGS, string GEOL_FORM, string FILE_FSET) {
                GEOLRow rowGEOLRow = ((GEOLRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        GEOL_TOP,
                        GEOL_BASE,
                        GEOL_DESC,
                        GEOL_LEG,
                        GEOL_GEOL,
                        GEOL_GEO2,
                        GEOL_STAT,
                        GEOL_BGS,
                        GEOL_FORM,
                        FILE_FSET};
                if ((parentLOCARowByGEOLLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByGEOLLOCA[0];
                }
                rowGEOLRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGEOLRow);
                return rowGEOLRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GEOLRow FindByLOCA_IDGEOL_TOPGEOL_BASE(string LOCA_ID, string GEOL_TOP, string GEOL_BASE) {
                return ((GEOLRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            GEOL_TOP,
                            GEOL_BASE})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GEOLDataTable cln = ((GEOLDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GEOLDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnGEOL_TOP = base.Columns["GEOL_TOP"];
                this.columnGEOL_BASE = base.Columns["GEOL_BASE"];
                this.columnGEOL_DESC = base.Columns["GEOL_DESC"];
                this.columnGEOL_LEG = base.Columns["GEOL_LEG"];
                this.columnGEOL_GEOL = base.Columns["GEOL_GEOL"];
                this.columnGEOL_GEO2 = base.Columns["GEOL_GEO2"];
                this.columnGEOL_STAT = base.Columns["GEOL_STAT"];
                this.columnGEOL_BGS = base.Columns["GEOL_BGS"];
                this.columnGEOL_FORM = base.Columns["GEOL_FORM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnGEOL_TOP = new global::System.Data.DataColumn("GEOL_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_TOP);
                this.columnGEOL_BASE = new global::System.Data.DataColumn("GEOL_BASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_BASE);
                this.columnGEOL_DESC = new global::System.Data.DataColumn("GEOL_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_DESC);
                this.columnGEOL_LEG = new global::System.Data.DataColumn("GEOL_LEG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_LEG);
                this.columnGEOL_GEOL = new global::System.Data.DataColumn("GEOL_GEOL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_GEOL);
                this.columnGEOL_GEO2 = new global::System.Data.DataColumn("GEOL_GEO2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_GEO2);
                this.columnGEOL_STAT = new global::System.Data.DataColumn("GEOL_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_STAT);
                this.columnGEOL_BGS = new global::System.Data.DataColumn("GEOL_BGS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_BGS);
                this.columnGEOL_FORM = new global::System.Data.DataColumn("GEOL_FORM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_FORM);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyGEOL", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnGEOL_TOP,
                                this.columnGEOL_BASE}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnGEOL_TOP.AllowDBNull = false;
                this.columnGEOL_BASE.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GEOLRow NewGEOLRow() {
                return ((GEOLRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GEOLRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GEOLRow);
            }
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    using System;
    
    
    public partial class AGSv4 : global::System.Data.DataSet {

        public partial class SUCTDataTable : global::System.Data.DataTable, System.Collections.IEnumerable {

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
            public global::System.Data.DataColumn SUCT_DIAMColumn {
                get {
                    return this.columnSUCT_DIAM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_LENColumn {
                get {
                    return this.columnSUCT_LEN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_CONDColumn {
                get {
                    return this.columnSUCT_COND;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_BDENColumn {
                get {
                    return this.columnSUCT_BDEN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_DDENColumn {
                get {
                    return this.columnSUCT_DDEN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_MCColumn {
                get {
                    return this.columnSUCT_MC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_VALColumn {
                get {
                    return this.columnSUCT_VAL;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_REMColumn {
                get {
                    return this.columnSUCT_REM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_METHColumn {
                get {
                    return this.columnSUCT_METH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_LABColumn {
                get {
                    return this.columnSUCT_LAB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SUCT_CREDColumn {
                get {
                    return this.columnSUCT_CRED;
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
            public SUCTRow this[int index] {
                get {
                    return ((SUCTRow)(this.Rows[index]));
                }
            }

            public event SUCTRowChangeEventHandler SUCTRowChanging {
                add {
                    this.qo += value;
                }
                remove {
                    this.qo -= value;
                }
            }

            public event SUCTRowChangeEventHandler SUCTRowChanged {
                add {
                    this.qp += value;
                }
                remove {
                    this.qp -= value;
                }
            }

            public event SUCTRowChangeEventHandler SUCTRowDeleting {
                add {
                    this.qq += value;
                }
                remove {
                    this.qq -= value;
                }
            }

            public event SUCTRowChangeEventHandler SUCTRowDeleted {
                add {
                    this.qr += value;
                }
                remove {
                    this.qr -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSUCTRow(SUCTRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SUCTRow AddSUCTRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string SUCT_DIAM, string SUCT_LEN, string SUCT_COND, string SUCT_BDEN, string SUCT_DDEN, string SUCT_MC, string SUCT_VAL, string SUCT_REM, string SUCT_METH, string SUCT_LAB, string SUCT_CRED, string TEST_STAT, string FILE_FSET) {
                SUCTRow rowSUCTRow = ((SUCTRow)(this.NewRow()));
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
                        SUCT_DIAM,
                        SUCT_LEN,
                        SUCT_COND,
                        SUCT_BDEN,
                        SUCT_DDEN,
                        SUCT_MC,
                        SUCT_VAL,
                        SUCT_REM,
                        SUCT_METH,
                        SUCT_LAB,
                        SUCT_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowSUCTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSUCTRow);
                return rowSUCTRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SUCTRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((SUCTRow)(this.Rows.Find(new object[] {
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
                SUCTDataTable cln = ((SUCTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SUCTDataTable();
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
                this.columnSUCT_DIAM = base.Columns["SUCT_DIAM"];
                this.columnSUCT_LEN = base.Columns["SUCT_LEN"];
                this.columnSUCT_COND = base.Columns["SUCT_COND"];
                this.columnSUCT_BDEN = base.Columns["SUCT_BDEN"];
                this.columnSUCT_DDEN = base.Columns["SUCT_DDEN"];
                this.columnSUCT_MC = base.Columns["SUCT_MC"];
                this.columnSUCT_VAL = base.Columns["SUCT_VAL"];
                this.columnSUCT_REM = base.Columns["SUCT_REM"];
                this.columnSUCT_METH = base.Columns["SUCT_METH"];
                this.columnSUCT_LAB = base.Columns["SUCT_LAB"];
                this.columnSUCT_CRED = base.Columns["SUCT_CRED"];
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
                this.columnSUCT_DIAM = new global::System.Data.DataColumn("SUCT_DIAM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_DIAM);
                this.columnSUCT_LEN = new global::System.Data.DataColumn("SUCT_LEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_LEN);
                this.columnSUCT_COND = new global::System.Data.DataColumn("SUCT_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_COND);
                this.columnSUCT_BDEN = new global::System.Data.DataColumn("SUCT_BDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_BDEN);
                this.columnSUCT_DDEN = new global::System.Data.DataColumn("SUCT_DDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_DDEN);
                this.columnSUCT_MC = new global::System.Data.DataColumn("SUCT_MC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_MC);
                this.columnSUCT_VAL = new global::System.Data.DataColumn("SUCT_VAL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_VAL);
                this.columnSUCT_REM = new global::System.Data.DataColumn("SUCT_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_REM);
                this.columnSUCT_METH = new global::System.Data.DataColumn("SUCT_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_METH);
                this.columnSUCT_LAB = new global::System.Data.DataColumn("SUCT_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_LAB);
                this.columnSUCT_CRED = new global::System.Data.DataColumn("SUCT_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeySUCT", new global::System.Data.DataColumn[] {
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
            public SUCTRow NewSUCTRow() {
                return ((SUCTRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SUCTRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SUCTRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.qp != null)) {
                    this.qp(this, new SUCTRowChangeEvent(((SUCTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.qo != null)) {
                    this.qo(this, new SUCTRowChangeEvent(((SUCTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.qr != null)) {
                    this.qr(this, new SUCTRowChangeEvent(((SUCTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.qq != null)) {
                    this.qq(this, new SUCTRowChangeEvent(((SUCTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSUCTRow(SUCTRow row) {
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
                attribute2.FixedValue = "SUCTDataTable";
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
        public partial class TNPCDataTable : global::System.Data.DataTable, System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnLOCA_ID;

            private global::System.Data.DataColumn columnSAMP_TOP;

            private global::System.Data.DataColumn columnSAMP_REF;

            private global::System.Data.DataColumn columnSAMP_TYPE;

            private global::System.Data.DataColumn columnSAMP_ID;

            private global::System.Data.DataColumn columnSPEC_REF;

            private global::System.Data.DataColumn columnSPEC_DPTH;

            private global::System.Data.DataColumn columnTNPC_TESN;

            private global::System.Data.DataColumn columnSPEC_DESC;

            private global::System.Data.DataColumn columnSPEC_PREP;

            private global::System.Data.DataColumn columnTNPC_DRY;

            private global::System.Data.DataColumn columnTNPC_WET;

            private global::System.Data.DataColumn columnTNPC_REM;

            private global::System.Data.DataColumn columnTNPC_METH;

            private global::System.Data.DataColumn columnTNPC_LAB;

            private global::System.Data.DataColumn columnTNPC_CRED;

            private global::System.Data.DataColumn columnTEST_STAT;

            private global::System.Data.DataColumn columnFILE_FSET;

            private TNPCRowChangeEventHandler qs;

            private TNPCRowChangeEventHandler qt;

            private TNPCRowChangeEventHandler qu;

            private TNPCRowChangeEventHandler qv;

            #region Ctor

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TNPCDataTable() {
                this.TableName = "TNPC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TNPCDataTable(global::System.Data.DataTable table) {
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
            protected TNPCDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            #endregion

            #region Columns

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
            public global::System.Data.DataColumn TNPC_TESNColumn {
                get {
                    return this.columnTNPC_TESN;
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
            public global::System.Data.DataColumn TNPC_DRYColumn {
                get {
                    return this.columnTNPC_DRY;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TNPC_WETColumn {
                get {
                    return this.columnTNPC_WET;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TNPC_REMColumn {
                get {
                    return this.columnTNPC_REM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TNPC_METHColumn {
                get {
                    return this.columnTNPC_METH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TNPC_LABColumn {
                get {
                    return this.columnTNPC_LAB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TNPC_CREDColumn {
                get {
                    return this.columnTNPC_CRED;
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

            #endregion

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TNPCRow this[int index] {
                get {
                    return ((TNPCRow)(this.Rows[index]));
                }
            }

            public event TNPCRowChangeEventHandler TNPCRowChanging {
                add {
                    this.qs += value;
                }
                remove {
                    this.qs -= value;
                }
            }
        }
    }
}

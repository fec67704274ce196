#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CMPTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event CMPTRowChangeEventHandler CMPTRowDeleting {
                add {
                    this.cq += value;
                }
                remove {
                    this.cq -= value;
                }
            }
            
            public event CMPTRowChangeEventHandler CMPTRowDeleted {
                add {
                    this.cr += value;
                }
                remove {
                    this.cr -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCMPTRow(CMPTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPTRow AddCMPTRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string CMPG_TESN, string CMPT_TESN, string CMPT_MC, string CMPT_DDEN, string FILE_FSET) {
                CMPTRow rowCMPTRow = ((CMPTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        CMPG_TESN,
                        CMPT_TESN,
                        CMPT_MC,
                        CMPT_DDEN,
                        FILE_FSET};
                rowCMPTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCMPTRow);
                return rowCMPTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPTRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTHCMPG_TESNCMPT_TESN(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string CMPG_TESN, string CMPT_TESN) {
                return ((CMPTRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH,
                            CMPG_TESN,
                            CMPT_TESN})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CMPTDataTable cln = ((CMPTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CMPTDataTable();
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
                this.columnCMPT_TESN = base.Columns["CMPT_TESN"];
                this.columnCMPT_MC = base.Columns["CMPT_MC"];
                this.columnCMPT_DDEN = base.Columns["CMPT_DDEN"];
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
                this.columnCMPT_TESN = new global::System.Data.DataColumn("CMPT_TESN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPT_TESN);
                this.columnCMPT_MC = new global::System.Data.DataColumn("CMPT_MC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPT_MC);
                this.columnCMPT_DDEN = new global::System.Data.DataColumn("CMPT_DDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPT_DDEN);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyCMPT", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH,
                                this.columnCMPG_TESN,
                                this.columnCMPT_TESN}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
                this.columnCMPG_TESN.AllowDBNull = false;
                this.columnCMPT_TESN.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPTRow NewCMPTRow() {
                return ((CMPTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CMPTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CMPTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.cp != null)) {
                    this.cp(this, new CMPTRowChangeEvent(((CMPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.co != null)) {
                    this.co(this, new CMPTRowChangeEvent(((CMPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.cr != null)) {
                    this.cr(this, new CMPTRowChangeEvent(((CMPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.cq != null)) {
                    this.cq(this, new CMPTRowChangeEvent(((CMPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCMPTRow(CMPTRow row) {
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
                attribute2.FixedValue = "CMPTDataTable";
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
        public partial class CONGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnSPEC_DESC;
            
            private global::System.Data.DataColumn columnSPEC_PREP;
            
            private global::System.Data.DataColumn columnCONG_TYPE;
            
            private global::System.Data.DataColumn columnCONG_COND;
            
            private global::System.Data.DataColumn columnCONG_SDIA;
            
            private global::System.Data.DataColumn columnCONG_HIGT;
            
            private global::System.Data.DataColumn columnCONG_MCI;
            
            private global::System.Data.DataColumn columnCONG_MCF;
            
            private global::System.Data.DataColumn columnCONG_BDEN;
            
            private global::System.Data.DataColumn columnCONG_DDEN;
            
            private global::System.Data.DataColumn columnCONG_PDEN;
            
            private global::System.Data.DataColumn columnCONG_SATR;
            
            private global::System.Data.DataColumn columnCONG_SPRS;
            
            private global::System.Data.DataColumn columnCONG_SATH;
            
            private global::System.Data.DataColumn columnCONG_IVR;
            
            private global::System.Data.DataColumn columnCONG_REM;
            
            private global::System.Data.DataColumn columnCONG_METH;
            
            private global::System.Data.DataColumn columnCONG_LAB;
            
            private global::System.Data.DataColumn columnCONG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            private CONGRowChangeEventHandler congRowChangingEventHandler;
            
            private CONGRowChangeEventHandler congRowChangedEventHandler;
            
            private CONGRowChangeEventHandler congRowDeletingEventHandler;
            
            private CONGRowChangeEventHandler congRowDeletedEventHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONGDataTable() {
                this.TableName = "CONG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CONGDataTable(global::System.Data.DataTable table) {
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
            protected CONGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn CONG_TYPEColumn {
                get {
                    return this.columnCONG_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_CONDColumn {
                get {
                    return this.columnCONG_COND;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_SDIAColumn {
                get {
                    return this.columnCONG_SDIA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_HIGTColumn {
                get {
                    return this.columnCONG_HIGT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_MCIColumn {
                get {
                    return this.columnCONG_MCI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_MCFColumn {
                get {
                    return this.columnCONG_MCF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_BDENColumn {
                get {
                    return this.columnCONG_BDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_DDENColumn {
                get {
                    return this.columnCONG_DDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_PDENColumn {
                get {
                    return this.columnCONG_PDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_SATRColumn {
                get {
                    return this.columnCONG_SATR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_SPRSColumn {
                get {
                    return this.columnCONG_SPRS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_SATHColumn {
                get {
                    return this.columnCONG_SATH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_IVRColumn {
                get {
                    return this.columnCONG_IVR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_REMColumn {
                get {
                    return this.columnCONG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_METHColumn {
                get {
                    return this.columnCONG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_LABColumn {
                get {
                    return this.columnCONG_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONG_CREDColumn {
                get {
                    return this.columnCONG_CRED;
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
            public CONGRow this[int index] {
                get {
                    return ((CONGRow)(this.Rows[index]));
                }
            }

            public event CONGRowChangeEventHandler CONGRowChanging {
                add {
                    this.congRowChangingEventHandler += value;
                }
                remove {
                    this.congRowChangingEventHandler -= value;
                }
            }
            
            public event CONGRowChangeEventHandler CONGRowChanged {
                add {
                    this.congRowChangedEventHandler += value;
                }
                remove {
                    this.congRowChangedEventHandler -= value;
                }
            }
            
            public event CONGRowChangeEventHandler CONGRowDeleting {
                add {
                    this.congRowDeletingEventHandler += value;
                }
                remove {
                    this.congRowDeletingEventHandler -= value;
                }
            }
            
            public event CONGRowChangeEventHandler CONGRowDeleted {
                add {
                    this.congRowDeletedEventHandler += value;
                }
                remove {
                    this.congRowDeletedEventHandler -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCONGRow(CONGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONGRow AddCONGRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string CONG_TYPE, string CONG_COND, string CONG_SDIA, string CONG_HIGT, string CONG_MCI, string CONG_MCF, string CONG_BDEN, string CONG_DDEN, string CONG_PDEN, string CONG_SATR, string CONG_SPRS, string CONG_SATH, string CONG_IVR, string CONG_REM, string CONG_METH, string CONG_LAB, string CONG_CRED, string TEST_STAT, string FILE_FSET) {
                CONGRow rowCONGRow = ((CONGRow)(this.NewRow()));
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
                        CONG_TYPE,
                        CONG_COND,
                        CONG_SDIA,
                        CONG_HIGT,
                        CONG_MCI,
                        CONG_MCF,
                        CONG_BDEN,
                        CONG_DDEN,
                        CONG_PDEN,
                        CONG_SATR,
                        CONG_SPRS,
                        CONG_SATH,
                        CONG_IVR,
                        CONG_REM,
                        CONG_METH,
                        CONG_LAB,
                        CONG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowCONGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCONGRow);
                return rowCONGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONGRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((CONGRow)(this.Rows.Find(new object[] {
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

namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SCPTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSCPG_TESN = new global::System.Data.DataColumn("SCPG_TESN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPG_TESN);
                this.columnSCPT_DPTH = new global::System.Data.DataColumn("SCPT_DPTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_DPTH);
                this.columnSCPT_RES = new global::System.Data.DataColumn("SCPT_RES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_RES);
                this.columnSCPT_FRES = new global::System.Data.DataColumn("SCPT_FRES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_FRES);
                this.columnSCPT_PWP1 = new global::System.Data.DataColumn("SCPT_PWP1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_PWP1);
                this.columnSCPT_PWP2 = new global::System.Data.DataColumn("SCPT_PWP2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_PWP2);
                this.columnSCPT_PWP3 = new global::System.Data.DataColumn("SCPT_PWP3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_PWP3);
                this.columnSCPT_CON = new global::System.Data.DataColumn("SCPT_CON", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_CON);
                this.columnSCPT_TEMP = new global::System.Data.DataColumn("SCPT_TEMP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_TEMP);
                this.columnSCPT_PH = new global::System.Data.DataColumn("SCPT_PH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_PH);
                this.columnSCPT_SLP1 = new global::System.Data.DataColumn("SCPT_SLP1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_SLP1);
                this.columnSCPT_SLP2 = new global::System.Data.DataColumn("SCPT_SLP2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_SLP2);
                this.columnSCPT_REDX = new global::System.Data.DataColumn("SCPT_REDX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_REDX);
                this.columnSCPT_MAGT = new global::System.Data.DataColumn("SCPT_MAGT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_MAGT);
                this.columnSCPT_MAGX = new global::System.Data.DataColumn("SCPT_MAGX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_MAGX);
                this.columnSCPT_MAGY = new global::System.Data.DataColumn("SCPT_MAGY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_MAGY);
                this.columnSCPT_MAGZ = new global::System.Data.DataColumn("SCPT_MAGZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_MAGZ);
                this.columnSCPT_SMP = new global::System.Data.DataColumn("SCPT_SMP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_SMP);
                this.columnSCPT_NGAM = new global::System.Data.DataColumn("SCPT_NGAM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_NGAM);
                this.columnSCPT_REM = new global::System.Data.DataColumn("SCPT_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_REM);
                this.columnSCPT_FRR = new global::System.Data.DataColumn("SCPT_FRR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_FRR);
                this.columnSCPT_QT = new global::System.Data.DataColumn("SCPT_QT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_QT);
                this.columnSCPT_FT = new global::System.Data.DataColumn("SCPT_FT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_FT);
                this.columnSCPT_QE = new global::System.Data.DataColumn("SCPT_QE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_QE);
                this.columnSCPT_BDEN = new global::System.Data.DataColumn("SCPT_BDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_BDEN);
                this.columnSCPT_CPO = new global::System.Data.DataColumn("SCPT_CPO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_CPO);
                this.columnSCPT_CPOD = new global::System.Data.DataColumn("SCPT_CPOD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_CPOD);
                this.columnSCPT_QNET = new global::System.Data.DataColumn("SCPT_QNET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_QNET);
                this.columnSCPT_FRRC = new global::System.Data.DataColumn("SCPT_FRRC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_FRRC);
                this.columnSCPT_EXPP = new global::System.Data.DataColumn("SCPT_EXPP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_EXPP);
                this.columnSCPT_BQ = new global::System.Data.DataColumn("SCPT_BQ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_BQ);
                this.columnSCPT_DPR = new global::System.Data.DataColumn("SCPT_DPR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_DPR);
                this.columnSCPT_ISPP = new global::System.Data.DataColumn("SCPT_ISPP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_ISPP);
                this.columnSCPT_NQT = new global::System.Data.DataColumn("SCPT_NQT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_NQT);
                this.columnSCPT_NFR = new global::System.Data.DataColumn("SCPT_NFR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPT_NFR);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeySCPT", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSCPG_TESN,
                                this.columnSCPT_DPTH}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSCPG_TESN.AllowDBNull = false;
                this.columnSCPT_DPTH.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCPTRow NewSCPTRow() {
                return ((SCPTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SCPTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SCPTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.pz != null)) {
                    this.pz(this, new SCPTRowChangeEvent(((SCPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.py != null)) {
                    this.py(this, new SCPTRowChangeEvent(((SCPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.qb != null)) {
                    this.qb(this, new SCPTRowChangeEvent(((SCPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.qa != null)) {
                    this.qa(this, new SCPTRowChangeEvent(((SCPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSCPTRow(SCPTRow row) {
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
                attribute2.FixedValue = "SCPTDataTable";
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class SHBGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnSPEC_DESC;
            
            private global::System.Data.DataColumn columnSPEC_PREP;
            
            private global::System.Data.DataColumn columnSHBG_TYPE;
            
            private global::System.Data.DataColumn columnSHBG_COND;
            
            private global::System.Data.DataColumn columnSHBG_CONS;
            
            private global::System.Data.DataColumn columnSHBG_PCOH;
            
            private global::System.Data.DataColumn columnSHBG_PHI;
            
            private global::System.Data.DataColumn columnSHBG_RCOH;
            
            private global::System.Data.DataColumn columnSHBG_RPHI;
            
            private global::System.Data.DataColumn columnSHBG_ENCA;
            
            private global::System.Data.DataColumn columnSHBG_REM;
            
            private global::System.Data.DataColumn columnSHBG_METH;
            
            private global::System.Data.DataColumn columnSHBG_LAB;
            
            private global::System.Data.DataColumn columnSHBG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;

            private global::System.Data.DataColumn columnFILE_FSET;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SHBGDataTable() {
                this.TableName = "SHBG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SHBGDataTable(global::System.Data.DataTable table) {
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
            protected SHBGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn SHBG_TYPEColumn {
                get {
                    return this.columnSHBG_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_CONDColumn {
                get {
                    return this.columnSHBG_COND;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_CONSColumn {
                get {
                    return this.columnSHBG_CONS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_PCOHColumn {
                get {
                    return this.columnSHBG_PCOH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_PHIColumn {
                get {
                    return this.columnSHBG_PHI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_RCOHColumn {
                get {
                    return this.columnSHBG_RCOH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_RPHIColumn {
                get {
                    return this.columnSHBG_RPHI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_ENCAColumn {
                get {
                    return this.columnSHBG_ENCA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_REMColumn {
                get {
                    return this.columnSHBG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_METHColumn {
                get {
                    return this.columnSHBG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_LABColumn {
                get {
                    return this.columnSHBG_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SHBG_CREDColumn {
                get {
                    return this.columnSHBG_CRED;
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
            public SHBGRow this[int index] {
                get {
                    return ((SHBGRow)(this.Rows[index]));
                }
            }
            
            public event SHBGRowChangeEventHandler SHBGRowChanging;

            public event SHBGRowChangeEventHandler SHBGRowChanged;

            public event SHBGRowChangeEventHandler SHBGRowDeleting;

            public event SHBGRowChangeEventHandler SHBGRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSHBGRow(SHBGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SHBGRow AddSHBGRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string SHBG_TYPE, string SHBG_COND, string SHBG_CONS, string SHBG_PCOH, string SHBG_PHI, string SHBG_RCOH, string SHBG_RPHI, string SHBG_ENCA, string SHBG_REM, string SHBG_METH, string SHBG_LAB, string SHBG_CRED, string TEST_STAT, string FILE_FSET) {
                SHBGRow rowSHBGRow = ((SHBGRow)(this.NewRow()));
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
                        SHBG_TYPE,
                        SHBG_COND,
                        SHBG_CONS,
                        SHBG_PCOH,
                        SHBG_PHI,
                        SHBG_RCOH,
                        SHBG_RPHI,
                        SHBG_ENCA,
                        SHBG_REM,
                        SHBG_METH,
                        SHBG_LAB,
                        SHBG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowSHBGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSHBGRow);
                return rowSHBGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SHBGRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((SHBGRow)(this.Rows.Find(new object[] {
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
                SHBGDataTable cln = ((SHBGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SHBGDataTable();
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
                this.columnSHBG_TYPE = base.Columns["SHBG_TYPE"];
                this.columnSHBG_COND = base.Columns["SHBG_COND"];
                this.columnSHBG_CONS = base.Columns["SHBG_CONS"];
                this.columnSHBG_PCOH = base.Columns["SHBG_PCOH"];
                this.columnSHBG_PHI = base.Columns["SHBG_PHI"];
                this.columnSHBG_RCOH = base.Columns["SHBG_RCOH"];
                this.columnSHBG_RPHI = base.Columns["SHBG_RPHI"];
                this.columnSHBG_ENCA = base.Columns["SHBG_ENCA"];
                this.columnSHBG_REM = base.Columns["SHBG_REM"];
                this.columnSHBG_METH = base.Columns["SHBG_METH"];
                this.columnSHBG_LAB = base.Columns["SHBG_LAB"];
                this.columnSHBG_CRED = base.Columns["SHBG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
        }
    }
}

#pragma warning restore 1591

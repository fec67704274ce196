namespace Cydaria.AGS.ags {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class AGSv4 : global::System.Data.DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class SAMPDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnSAMP_TOP = base.Columns["SAMP_TOP"];
                this.columnSAMP_REF = base.Columns["SAMP_REF"];
                this.columnSAMP_TYPE = base.Columns["SAMP_TYPE"];
                this.columnSAMP_ID = base.Columns["SAMP_ID"];
                this.columnSAMP_BASE = base.Columns["SAMP_BASE"];
                this.columnSAMP_DTIM = base.Columns["SAMP_DTIM"];
                this.columnSAMP_UBLO = base.Columns["SAMP_UBLO"];
                this.columnSAMP_CONT = base.Columns["SAMP_CONT"];
                this.columnSAMP_PREP = base.Columns["SAMP_PREP"];
                this.columnSAMP_SDIA = base.Columns["SAMP_SDIA"];
                this.columnSAMP_WDEP = base.Columns["SAMP_WDEP"];
                this.columnSAMP_RECV = base.Columns["SAMP_RECV"];
                this.columnSAMP_TECH = base.Columns["SAMP_TECH"];
                this.columnSAMP_MATX = base.Columns["SAMP_MATX"];
                this.columnSAMP_TYPC = base.Columns["SAMP_TYPC"];
                this.columnSAMP_WHO = base.Columns["SAMP_WHO"];
                this.columnSAMP_WHY = base.Columns["SAMP_WHY"];
                this.columnSAMP_REM = base.Columns["SAMP_REM"];
                this.columnSAMP_DESC = base.Columns["SAMP_DESC"];
                this.columnSAMP_DESD = base.Columns["SAMP_DESD"];
                this.columnSAMP_LOG = base.Columns["SAMP_LOG"];
                this.columnSAMP_COND = base.Columns["SAMP_COND"];
                this.columnSAMP_CLSS = base.Columns["SAMP_CLSS"];
                this.columnSAMP_BAR = base.Columns["SAMP_BAR"];
                this.columnSAMP_TEMP = base.Columns["SAMP_TEMP"];
                this.columnSAMP_PRES = base.Columns["SAMP_PRES"];
                this.columnSAMP_FLOW = base.Columns["SAMP_FLOW"];
                this.columnSAMP_ETIM = base.Columns["SAMP_ETIM"];
                this.columnSAMP_DURN = base.Columns["SAMP_DURN"];
                this.columnSAMP_CAPT = base.Columns["SAMP_CAPT"];
                this.columnRECD_LINK = base.Columns["RECD_LINK"];
                this.columnGEOL_STAT = base.Columns["GEOL_STAT"];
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
                this.columnSAMP_BASE = new global::System.Data.DataColumn("SAMP_BASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_BASE);
                this.columnSAMP_DTIM = new global::System.Data.DataColumn("SAMP_DTIM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_DTIM);
                this.columnSAMP_UBLO = new global::System.Data.DataColumn("SAMP_UBLO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_UBLO);
                this.columnSAMP_CONT = new global::System.Data.DataColumn("SAMP_CONT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_CONT);
                this.columnSAMP_PREP = new global::System.Data.DataColumn("SAMP_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_PREP);
                this.columnSAMP_SDIA = new global::System.Data.DataColumn("SAMP_SDIA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_SDIA);
                this.columnSAMP_WDEP = new global::System.Data.DataColumn("SAMP_WDEP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_WDEP);
                this.columnSAMP_RECV = new global::System.Data.DataColumn("SAMP_RECV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_RECV);
                this.columnSAMP_TECH = new global::System.Data.DataColumn("SAMP_TECH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TECH);
                this.columnSAMP_MATX = new global::System.Data.DataColumn("SAMP_MATX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_MATX);
                this.columnSAMP_TYPC = new global::System.Data.DataColumn("SAMP_TYPC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPC);
                this.columnSAMP_WHO = new global::System.Data.DataColumn("SAMP_WHO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_WHO);
                this.columnSAMP_WHY = new global::System.Data.DataColumn("SAMP_WHY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_WHY);
                this.columnSAMP_REM = new global::System.Data.DataColumn("SAMP_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_REM);
                this.columnSAMP_DESC = new global::System.Data.DataColumn("SAMP_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_DESC);
                this.columnSAMP_DESD = new global::System.Data.DataColumn("SAMP_DESD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_DESD);
                this.columnSAMP_LOG = new global::System.Data.DataColumn("SAMP_LOG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_LOG);
                this.columnSAMP_COND = new global::System.Data.DataColumn("SAMP_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_COND);
                this.columnSAMP_CLSS = new global::System.Data.DataColumn("SAMP_CLSS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_CLSS);
                this.columnSAMP_BAR = new global::System.Data.DataColumn("SAMP_BAR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_BAR);
                this.columnSAMP_TEMP = new global::System.Data.DataColumn("SAMP_TEMP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TEMP);
                this.columnSAMP_PRES = new global::System.Data.DataColumn("SAMP_PRES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_PRES);
                this.columnSAMP_FLOW = new global::System.Data.DataColumn("SAMP_FLOW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_FLOW);
                this.columnSAMP_ETIM = new global::System.Data.DataColumn("SAMP_ETIM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_ETIM);
                this.columnSAMP_DURN = new global::System.Data.DataColumn("SAMP_DURN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_DURN);
                this.columnSAMP_CAPT = new global::System.Data.DataColumn("SAMP_CAPT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_CAPT);
                this.columnRECD_LINK = new global::System.Data.DataColumn("RECD_LINK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECD_LINK);
                this.columnGEOL_STAT = new global::System.Data.DataColumn("GEOL_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeySAMP", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow NewSAMPRow() {
                return ((SAMPRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SAMPRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SAMPRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SAMPRowChanged != null)) {
                    this.SAMPRowChanged(this, new SAMPRowChangeEvent(((SAMPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SAMPRowChanging != null)) {
                    this.SAMPRowChanging(this, new SAMPRowChangeEvent(((SAMPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SAMPRowDeleted != null)) {
                    this.SAMPRowDeleted(this, new SAMPRowChangeEvent(((SAMPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SAMPRowDeleting != null)) {
                    this.SAMPRowDeleting(this, new SAMPRowChangeEvent(((SAMPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSAMPRow(SAMPRow row) {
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
                attribute2.FixedValue = "SAMPDataTable";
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
        
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SCDGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSCPG_TESN;

            private global::System.Data.DataColumn columnSCDG_DPTH;
            
            private global::System.Data.DataColumn columnSCDG_PWPI;

            private global::System.Data.DataColumn columnSCDG_PWPE;
            
            private global::System.Data.DataColumn columnSCDG_DDIS;

            private global::System.Data.DataColumn columnSCDG_T;

            private global::System.Data.DataColumn columnSCDG_CV;

            private global::System.Data.DataColumn columnSCDG_CVMT;
            
            private global::System.Data.DataColumn columnSCDG_REM;

            private global::System.Data.DataColumn columnTEST_STAT;

            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCDGDataTable() {
                this.TableName = "SCDG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SCDGDataTable(global::System.Data.DataTable table) {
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
            protected SCDGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn SCPG_TESNColumn {
                get {
                    return this.columnSCPG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_DPTHColumn {
                get {
                    return this.columnSCDG_DPTH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_PWPIColumn {
                get {
                    return this.columnSCDG_PWPI;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_PWPEColumn {
                get {
                    return this.columnSCDG_PWPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_DDISColumn {
                get {
                    return this.columnSCDG_DDIS;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_TColumn {
                get {
                    return this.columnSCDG_T;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_CVColumn {
                get {
                    return this.columnSCDG_CV;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_CVMTColumn {
                get {
                    return this.columnSCDG_CVMT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDG_REMColumn {
                get {
                    return this.columnSCDG_REM;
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
            public SCDGRow this[int index] {
                get {
                    return ((SCDGRow)(this.Rows[index]));
                }
            }
            
            public event SCDGRowChangeEventHandler SCDGRowChanging;
            
            public event SCDGRowChangeEventHandler SCDGRowChanged;
            
            public event SCDGRowChangeEventHandler SCDGRowDeleting;
            
            public event SCDGRowChangeEventHandler SCDGRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSCDGRow(SCDGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCDGRow AddSCDGRow(string LOCA_ID, string SCPG_TESN, string SCDG_DPTH, string SCDG_PWPI, string SCDG_PWPE, string SCDG_DDIS, string SCDG_T, string SCDG_CV, string SCDG_CVMT, string SCDG_REM, string TEST_STAT, string FILE_FSET) {
                SCDGRow rowSCDGRow = ((SCDGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SCPG_TESN,
                        SCDG_DPTH,
                        SCDG_PWPI, 
                        SCDG_PWPE,
                        SCDG_DDIS,
                        SCDG_T, 
                        SCDG_CV,
                        SCDG_CVMT,
                        SCDG_REM, 
                        TEST_STAT,
                        FILE_FSET};
                rowSCDGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSCDGRow);
                return rowSCDGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCDGRow FindByLOCA_IDSCPG_TESNSCDG_DPTH(string LOCA_ID, string SCPG_TESN, string SCDG_DPTH) {
                return ((SCDGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SCPG_TESN,
                            SCDG_DPTH})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SCDGDataTable cln = ((SCDGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SCDGDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnSCPG_TESN = base.Columns["SCPG_TESN"];
                this.columnSCDG_DPTH = base.Columns["SCDG_DPTH"];
                this.columnSCDG_PWPI = base.Columns["SCDG_PWPI"];
                this.columnSCDG_PWPE = base.Columns["SCDG_PWPE"];
                this.columnSCDG_DDIS = base.Columns["SCDG_DDIS"];
                this.columnSCDG_T = base.Columns["SCDG_T"]; 
                this.columnSCDG_CV = base.Columns["SCDG_CV"];
                this.columnSCDG_CVMT = base.Columns["SCDG_CVMT"];
                this.columnSCDG_REM = base.Columns["SCDG_REM"]; 
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSCPG_TESN = new global::System.Data.DataColumn("SCPG_TESN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPG_TESN);
                this.columnSCDG_DPTH = new global::System.Data.DataColumn("SCDG_DPTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_DPTH);
                this.columnSCDG_PWPI = new global::System.Data.DataColumn("SCDG_PWPI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_PWPI);
                this.columnSCDG_PWPE = new global::System.Data.DataColumn("SCDG_PWPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_PWPE);
                this.columnSCDG_DDIS = new global::System.Data.DataColumn("SCDG_DDIS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_DDIS);
                this.columnSCDG_T = new global::System.Data.DataColumn("SCDG_T", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_T);
                this.columnSCDG_CV = new global::System.Data.DataColumn("SCDG_CV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_CV);
                this.columnSCDG_CVMT = new global::System.Data.DataColumn("SCDG_CVMT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_CVMT);
                this.columnSCDG_REM = new global::System.Data.DataColumn("SCDG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDG_REM);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeySCDG", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSCPG_TESN,
                                this.columnSCDG_DPTH}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSCPG_TESN.AllowDBNull = false;
                this.columnSCDG_DPTH.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCDGRow NewSCDGRow() {
                return ((SCDGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SCDGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SCDGRow);
            }
        }
    }
}

#pragma warning restore 1591

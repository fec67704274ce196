#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ISPTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ISPTDataTable cln = ((ISPTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ISPTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnISPT_TOP = base.Columns["ISPT_TOP"];
                this.columnISPT_SEAT = base.Columns["ISPT_SEAT"];
                this.columnISPT_MAIN = base.Columns["ISPT_MAIN"];
                this.columnISPT_NPEN = base.Columns["ISPT_NPEN"];
                this.columnISPT_NVAL = base.Columns["ISPT_NVAL"];
                this.columnISPT_REP = base.Columns["ISPT_REP"];
                this.columnISPT_CAS = base.Columns["ISPT_CAS"];
                this.columnISPT_WAT = base.Columns["ISPT_WAT"];
                this.columnISPT_TYPE = base.Columns["ISPT_TYPE"];
                this.columnISPT_HAM = base.Columns["ISPT_HAM"];
                this.columnISPT_ERAT = base.Columns["ISPT_ERAT"];
                this.columnISPT_SWP = base.Columns["ISPT_SWP"];
                this.columnISPT_INC1 = base.Columns["ISPT_INC1"];
                this.columnISPT_INC2 = base.Columns["ISPT_INC2"];
                this.columnISPT_INC3 = base.Columns["ISPT_INC3"];
                this.columnISPT_INC4 = base.Columns["ISPT_INC4"];
                this.columnISPT_INC5 = base.Columns["ISPT_INC5"];
                this.columnISPT_INC6 = base.Columns["ISPT_INC6"];
                this.columnISPT_PEN1 = base.Columns["ISPT_PEN1"];
                this.columnISPT_PEN2 = base.Columns["ISPT_PEN2"];
                this.columnISPT_PEN3 = base.Columns["ISPT_PEN3"];
                this.columnISPT_PEN4 = base.Columns["ISPT_PEN4"];
                this.columnISPT_PEN5 = base.Columns["ISPT_PEN5"];
                this.columnISPT_PEN6 = base.Columns["ISPT_PEN6"];
                this.columnISPT_ROCK = base.Columns["ISPT_ROCK"];
                this.columnISPT_REM = base.Columns["ISPT_REM"];
                this.columnISPT_ENV = base.Columns["ISPT_ENV"];
                this.columnISPT_METH = base.Columns["ISPT_METH"];
                this.columnISPT_CRED = base.Columns["ISPT_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnISPT_TOP = new global::System.Data.DataColumn("ISPT_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_TOP);
                this.columnISPT_SEAT = new global::System.Data.DataColumn("ISPT_SEAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_SEAT);
                this.columnISPT_MAIN = new global::System.Data.DataColumn("ISPT_MAIN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_MAIN);
                this.columnISPT_NPEN = new global::System.Data.DataColumn("ISPT_NPEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_NPEN);
                this.columnISPT_NVAL = new global::System.Data.DataColumn("ISPT_NVAL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_NVAL);
                this.columnISPT_REP = new global::System.Data.DataColumn("ISPT_REP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_REP);
                this.columnISPT_CAS = new global::System.Data.DataColumn("ISPT_CAS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_CAS);
                this.columnISPT_WAT = new global::System.Data.DataColumn("ISPT_WAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_WAT);
                this.columnISPT_TYPE = new global::System.Data.DataColumn("ISPT_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_TYPE);
                this.columnISPT_HAM = new global::System.Data.DataColumn("ISPT_HAM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_HAM);
                this.columnISPT_ERAT = new global::System.Data.DataColumn("ISPT_ERAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_ERAT);
                this.columnISPT_SWP = new global::System.Data.DataColumn("ISPT_SWP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_SWP);
                this.columnISPT_INC1 = new global::System.Data.DataColumn("ISPT_INC1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_INC1);
                this.columnISPT_INC2 = new global::System.Data.DataColumn("ISPT_INC2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_INC2);
                this.columnISPT_INC3 = new global::System.Data.DataColumn("ISPT_INC3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_INC3);
                this.columnISPT_INC4 = new global::System.Data.DataColumn("ISPT_INC4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_INC4);
                this.columnISPT_INC5 = new global::System.Data.DataColumn("ISPT_INC5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_INC5);
                this.columnISPT_INC6 = new global::System.Data.DataColumn("ISPT_INC6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_INC6);
                this.columnISPT_PEN1 = new global::System.Data.DataColumn("ISPT_PEN1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_PEN1);
                this.columnISPT_PEN2 = new global::System.Data.DataColumn("ISPT_PEN2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_PEN2);
                this.columnISPT_PEN3 = new global::System.Data.DataColumn("ISPT_PEN3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_PEN3);
                this.columnISPT_PEN4 = new global::System.Data.DataColumn("ISPT_PEN4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_PEN4);
                this.columnISPT_PEN5 = new global::System.Data.DataColumn("ISPT_PEN5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_PEN5);
                this.columnISPT_PEN6 = new global::System.Data.DataColumn("ISPT_PEN6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_PEN6);
                this.columnISPT_ROCK = new global::System.Data.DataColumn("ISPT_ROCK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_ROCK);
                this.columnISPT_REM = new global::System.Data.DataColumn("ISPT_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_REM);
                this.columnISPT_ENV = new global::System.Data.DataColumn("ISPT_ENV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_ENV);
                this.columnISPT_METH = new global::System.Data.DataColumn("ISPT_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_METH);
                this.columnISPT_CRED = new global::System.Data.DataColumn("ISPT_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyISPT", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnISPT_TOP}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnISPT_TOP.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISPTRow NewISPTRow() {
                return ((ISPTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ISPTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ISPTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.il != null)) {
                    this.il(this, new ISPTRowChangeEvent(((ISPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ik != null)) {
                    this.ik(this, new ISPTRowChangeEvent(((ISPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.io != null)) {
                    this.io(this, new ISPTRowChangeEvent(((ISPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.im != null)) {
                    this.im(this, new ISPTRowChangeEvent(((ISPTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveISPTRow(ISPTRow row) {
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
                attribute2.FixedValue = "ISPTDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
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
        public partial class IVANDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnIVAN_DPTH;
            
            private global::System.Data.DataColumn columnIVAN_TESN;
            
            private global::System.Data.DataColumn columnIVAN_TYPE;
            
            private global::System.Data.DataColumn columnIVAN_IVAN;
            
            private global::System.Data.DataColumn columnIVAN_IVAR;
            
            private global::System.Data.DataColumn columnIVAN_DATE;
            
            private global::System.Data.DataColumn columnIVAN_REM;
            
            private global::System.Data.DataColumn columnIVAN_ENV;
            
            private global::System.Data.DataColumn columnIVAN_METH;
            
            private global::System.Data.DataColumn columnIVAN_CONT;
            
            private global::System.Data.DataColumn columnIVAN_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnGEOL_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IVANDataTable() {
                this.TableName = "IVAN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IVANDataTable(global::System.Data.DataTable table) {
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
            protected IVANDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn IVAN_DPTHColumn {
                get {
                    return this.columnIVAN_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_TESNColumn {
                get {
                    return this.columnIVAN_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_TYPEColumn {
                get {
                    return this.columnIVAN_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_IVANColumn {
                get {
                    return this.columnIVAN_IVAN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_IVARColumn {
                get {
                    return this.columnIVAN_IVAR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_DATEColumn {
                get {
                    return this.columnIVAN_DATE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_REMColumn {
                get {
                    return this.columnIVAN_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_ENVColumn {
                get {
                    return this.columnIVAN_ENV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_METHColumn {
                get {
                    return this.columnIVAN_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_CONTColumn {
                get {
                    return this.columnIVAN_CONT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IVAN_CREDColumn {
                get {
                    return this.columnIVAN_CRED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GEOL_STATColumn {
                get {
                    return this.columnGEOL_STAT;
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
            public IVANRow this[int index] {
                get {
                    return ((IVANRow)(this.Rows[index]));
                }
            }
            
            public event IVANRowChangeEventHandler IVANRowChanging;
            
            public event IVANRowChangeEventHandler IVANRowChanged;
            
            public event IVANRowChangeEventHandler IVANRowDeleting;
            
            public event IVANRowChangeEventHandler IVANRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIVANRow(IVANRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IVANRow AddIVANRow(LOCARow parentLOCARowByIVANLOCA, string IVAN_DPTH, string IVAN_TESN, string IVAN_TYPE, string IVAN_IVAN, string IVAN_IVAR, string IVAN_DATE, string IVAN_REM, string IVAN_ENV, string IVAN_METH, string IVAN_CONT, string IVAN_CRED, string TEST_STAT, string GEOL_STAT, string FILE_FSET) {
                IVANRow rowIVANRow = ((IVANRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IVAN_DPTH,
                        IVAN_TESN,
                        IVAN_TYPE,
                        IVAN_IVAN,
                        IVAN_IVAR,
                        IVAN_DATE,
                        IVAN_REM,
                        IVAN_ENV,
                        IVAN_METH,
                        IVAN_CONT,
                        IVAN_CRED,
                        TEST_STAT,
                        GEOL_STAT,
                        FILE_FSET};
                if ((parentLOCARowByIVANLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByIVANLOCA[0];
                }
                rowIVANRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIVANRow);
                return rowIVANRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IVANRow FindByLOCA_IDIVAN_DPTHIVAN_TESN(string LOCA_ID, string IVAN_DPTH, string IVAN_TESN) {
                return ((IVANRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            IVAN_DPTH,
                            IVAN_TESN})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IVANDataTable cln = ((IVANDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IVANDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnIVAN_DPTH = base.Columns["IVAN_DPTH"];
                this.columnIVAN_TESN = base.Columns["IVAN_TESN"];
                this.columnIVAN_TYPE = base.Columns["IVAN_TYPE"];
                this.columnIVAN_IVAN = base.Columns["IVAN_IVAN"];
                this.columnIVAN_IVAR = base.Columns["IVAN_IVAR"];
                this.columnIVAN_DATE = base.Columns["IVAN_DATE"];
                this.columnIVAN_REM = base.Columns["IVAN_REM"];
                this.columnIVAN_ENV = base.Columns["IVAN_ENV"];
                this.columnIVAN_METH = base.Columns["IVAN_METH"];
                this.columnIVAN_CONT = base.Columns["IVAN_CONT"];
                this.columnIVAN_CRED = base.Columns["IVAN_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnGEOL_STAT = base.Columns["GEOL_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
        }
    }
}

#pragma warning restore 1591

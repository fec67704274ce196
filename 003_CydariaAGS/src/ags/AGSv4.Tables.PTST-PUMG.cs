namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PTSTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PTSTRow this[int index] {
                get {
                    return ((PTSTRow)(this.Rows[index]));
                }
            }

            public event PTSTRowChangeEventHandler PTSTRowChanging {
                add {
                    PTSTRowChangeEventHandler current = this.my;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.my, ((PTSTRowChangeEventHandler)(global::System.Delegate.Combine(previous, value))), previous);
                    } while ((current != previous));
                }
                remove {
                    PTSTRowChangeEventHandler current = this.my;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.my, ((PTSTRowChangeEventHandler)(global::System.Delegate.Remove(previous, value))), previous);
                    } while ((current != previous));
                }
            }

            public event PTSTRowChangeEventHandler PTSTRowChanged {
                add {
                    PTSTRowChangeEventHandler current = this.mz;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.mz, ((PTSTRowChangeEventHandler)(global::System.Delegate.Combine(previous, value))), previous);
                    } while ((current != previous));
                }
                remove {
                    PTSTRowChangeEventHandler current = this.mz;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.mz, ((PTSTRowChangeEventHandler)(global::System.Delegate.Remove(previous, value))), previous);
                    } while ((current != previous));
                }
            }

            public event PTSTRowChangeEventHandler PTSTRowDeleting {
                add {
                    PTSTRowChangeEventHandler current = this.na;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.na, ((PTSTRowChangeEventHandler)(global::System.Delegate.Combine(previous, value))), previous);
                    } while ((current != previous));
                }
                remove {
                    PTSTRowChangeEventHandler current = this.na;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.na, ((PTSTRowChangeEventHandler)(global::System.Delegate.Remove(previous, value))), previous);
                    } while ((current != previous));
                }
            }

            public event PTSTRowChangeEventHandler PTSTRowDeleted {
                add {
                    PTSTRowChangeEventHandler current = this.nb;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.nb, ((PTSTRowChangeEventHandler)(global::System.Delegate.Combine(previous, value))), previous);
                    } while ((current != previous));
                }
                remove {
                    PTSTRowChangeEventHandler current = this.nb;
                    PTSTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.nb, ((PTSTRowChangeEventHandler)(global::System.Delegate.Remove(previous, value))), previous);
                    } while ((current != previous));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPTSTRow(PTSTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PTSTRow AddPTSTRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string PTST_COND, string PTST_SZUN, string PTST_UNS, string PTST_DIAM, string PTST_LEN, string PTST_MC, string PTST_BDEN, string PTST_DDEN, string PTST_IDIA, string PTST_DMET, string PTST_VOID, string PTST_K, string PTST_TSTR, string PTST_HYGR, string PTST_ISAT, string PTST_SAT, string PTST_CONS, string PTST_PDEN, string PTST_TYPE, string PTST_CELL, string PTST_REM, string PTST_METH, string PTST_LAB, string PTST_CRED, string TEST_STAT, string FILE_FSET) {
                PTSTRow rowPTSTRow = ((PTSTRow)(this.NewRow()));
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
                        PTST_COND,
                        PTST_SZUN,
                        PTST_UNS,
                        PTST_DIAM,
                        PTST_LEN,
                        PTST_MC,
                        PTST_BDEN,
                        PTST_DDEN,
                        PTST_IDIA,
                        PTST_DMET,
                        PTST_VOID,
                        PTST_K,
                        PTST_TSTR,
                        PTST_HYGR,
                        PTST_ISAT,
                        PTST_SAT,
                        PTST_CONS,
                        PTST_PDEN,
                        PTST_TYPE,
                        PTST_CELL,
                        PTST_REM,
                        PTST_METH,
                        PTST_LAB,
                        PTST_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowPTSTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPTSTRow);
                return rowPTSTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PTSTRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((PTSTRow)(this.Rows.Find(new object[] {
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
                PTSTDataTable cln = ((PTSTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PTSTDataTable();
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
                this.columnPTST_COND = base.Columns["PTST_COND"];
                this.columnPTST_SZUN = base.Columns["PTST_SZUN"];
                this.columnPTST_UNS = base.Columns["PTST_UNS"];
                this.columnPTST_DIAM = base.Columns["PTST_DIAM"];
                this.columnPTST_LEN = base.Columns["PTST_LEN"];
                this.columnPTST_MC = base.Columns["PTST_MC"];
                this.columnPTST_BDEN = base.Columns["PTST_BDEN"];
                this.columnPTST_DDEN = base.Columns["PTST_DDEN"];
                this.columnPTST_IDIA = base.Columns["PTST_IDIA"];
                this.columnPTST_DMET = base.Columns["PTST_DMET"];
                this.columnPTST_VOID = base.Columns["PTST_VOID"];
                this.columnPTST_K = base.Columns["PTST_K"];
                this.columnPTST_TSTR = base.Columns["PTST_TSTR"];
                this.columnPTST_HYGR = base.Columns["PTST_HYGR"];
                this.columnPTST_ISAT = base.Columns["PTST_ISAT"];
                this.columnPTST_SAT = base.Columns["PTST_SAT"];
                this.columnPTST_CONS = base.Columns["PTST_CONS"];
                this.columnPTST_PDEN = base.Columns["PTST_PDEN"];
                this.columnPTST_TYPE = base.Columns["PTST_TYPE"];
                this.columnPTST_CELL = base.Columns["PTST_CELL"];
                this.columnPTST_REM = base.Columns["PTST_REM"];
                this.columnPTST_METH = base.Columns["PTST_METH"];
                this.columnPTST_LAB = base.Columns["PTST_LAB"];
                this.columnPTST_CRED = base.Columns["PTST_CRED"];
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
                this.columnPTST_COND = new global::System.Data.DataColumn("PTST_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_COND);
                this.columnPTST_SZUN = new global::System.Data.DataColumn("PTST_SZUN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_SZUN);
                this.columnPTST_UNS = new global::System.Data.DataColumn("PTST_UNS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_UNS);
                this.columnPTST_DIAM = new global::System.Data.DataColumn("PTST_DIAM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_DIAM);
                this.columnPTST_LEN = new global::System.Data.DataColumn("PTST_LEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_LEN);
                this.columnPTST_MC = new global::System.Data.DataColumn("PTST_MC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_MC);
                this.columnPTST_BDEN = new global::System.Data.DataColumn("PTST_BDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_BDEN);
                this.columnPTST_DDEN = new global::System.Data.DataColumn("PTST_DDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_DDEN);
                this.columnPTST_IDIA = new global::System.Data.DataColumn("PTST_IDIA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_IDIA);
                this.columnPTST_DMET = new global::System.Data.DataColumn("PTST_DMET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_DMET);
                this.columnPTST_VOID = new global::System.Data.DataColumn("PTST_VOID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_VOID);
                this.columnPTST_K = new global::System.Data.DataColumn("PTST_K", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_K);
                this.columnPTST_TSTR = new global::System.Data.DataColumn("PTST_TSTR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_TSTR);
                this.columnPTST_HYGR = new global::System.Data.DataColumn("PTST_HYGR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_HYGR);
                this.columnPTST_ISAT = new global::System.Data.DataColumn("PTST_ISAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_ISAT);
                this.columnPTST_SAT = new global::System.Data.DataColumn("PTST_SAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_SAT);
                this.columnPTST_CONS = new global::System.Data.DataColumn("PTST_CONS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_CONS);
                this.columnPTST_PDEN = new global::System.Data.DataColumn("PTST_PDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_PDEN);
                this.columnPTST_TYPE = new global::System.Data.DataColumn("PTST_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_TYPE);
                this.columnPTST_CELL = new global::System.Data.DataColumn("PTST_CELL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_CELL);
                this.columnPTST_REM = new global::System.Data.DataColumn("PTST_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_REM);
                this.columnPTST_METH = new global::System.Data.DataColumn("PTST_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_METH);
                this.columnPTST_LAB = new global::System.Data.DataColumn("PTST_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_LAB);
                this.columnPTST_CRED = new global::System.Data.DataColumn("PTST_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyPTST", new global::System.Data.DataColumn[] {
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
            public PTSTRow NewPTSTRow() {
                return ((PTSTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PTSTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PTSTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.mz != null)) {
                    this.mz(this, new PTSTRowChangeEvent(((PTSTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.my != null)) {
                    this.my(this, new PTSTRowChangeEvent(((PTSTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.nb != null)) {
                    this.nb(this, new PTSTRowChangeEvent(((PTSTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.na != null)) {
                    this.na(this, new PTSTRowChangeEvent(((PTSTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePTSTRow(PTSTRow row) {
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
                attribute2.FixedValue = "PTSTDataTable";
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PUMGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnPUMG_TEST;
            
            private global::System.Data.DataColumn columnPUMG_CONT;
            
            private global::System.Data.DataColumn columnPUMG_METH;
            
            private global::System.Data.DataColumn columnPUMG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnPUMG_ENV;
            
            private global::System.Data.DataColumn columnPUMG_REM;
            
            private global::System.Data.DataColumn columnFILE_FSET;

            private PUMGRowChangeEventHandler nc;

            private PUMGRowChangeEventHandler nd;

            private PUMGRowChangeEventHandler ne;

            private PUMGRowChangeEventHandler nf;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PUMGDataTable() {
                this.TableName = "PUMG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PUMGDataTable(global::System.Data.DataTable table) {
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
            protected PUMGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn PUMG_TESTColumn {
                get {
                    return this.columnPUMG_TEST;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PUMG_CONTColumn {
                get {
                    return this.columnPUMG_CONT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PUMG_METHColumn {
                get {
                    return this.columnPUMG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PUMG_CREDColumn {
                get {
                    return this.columnPUMG_CRED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PUMG_ENVColumn {
                get {
                    return this.columnPUMG_ENV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PUMG_REMColumn {
                get {
                    return this.columnPUMG_REM;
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
            public PUMGRow this[int index] {
                get {
                    return ((PUMGRow)(this.Rows[index]));
                }
            }

            public event PUMGRowChangeEventHandler PUMGRowChanging {
                add {
                    PUMGRowChangeEventHandler current = this.nc;
                    PUMGRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.nc, ((PUMGRowChangeEventHandler)(global::System.Delegate.Combine(previous, value))), previous);
                    } while ((current != previous));
                }
                remove {
                    PUMGRowChangeEventHandler current = this.nc;
                    PUMGRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.nc, ((PUMGRowChangeEventHandler)(global::System.Delegate.Remove(previous, value))), previous);
                    } while ((current != previous));
                }
            }

            public event PUMGRowChangeEventHandler PUMGRowChanged {
                add {
                    PUMGRowChangeEventHandler current = this.nd;
                    PUMGRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.nd, ((PUMGRowChangeEventHandler)(global::System.Delegate.Combine(previous, value))), previous);
                    } while ((current != previous));
                }
                remove {
                    PUMGRowChangeEventHandler current = this.nd;
                    PUMGRowChangeEventHandler previous;
                    do {
                        previous = current;
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.nd, ((PUMGRowChangeEventHandler)(global::System.Delegate.Remove(previous, value))), previous);
                    } while ((current != previous));
                }
            }
        }
    }
}
#pragma warning restore 1591

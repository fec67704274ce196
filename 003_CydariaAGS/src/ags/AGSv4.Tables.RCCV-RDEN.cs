/*
 * Defines two typed tables inside the AGSv4 DataSet, RCCV and RDEN, whose columns all hold
 * strings. For RCCV, the public constructor runs InitClass between BeginInit and EndInit.
 * InitClass creates the columns and a seven-column primary key, and caches each column in a field
 * that the accessors return. When a table arrives by deserialization or Clone, InitClass does not
 * run, so InitVars points the cached fields at the columns by name instead. Rows are created as
 * RCCVRow through NewRowFromBuilder, which is why the indexer, Find and the event overrides can
 * cast them. GetTypedTableSchema supplies the XML schema type used when the table is serialized,
 * and adds the DataSet schema to the schema set unless a matching one is already there.
 */
namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        
        /// <summary>
        /// XmlSchemaProvider names GetTypedTableSchema as the source of this table's XML schema
        /// type. Enumerating the table yields the objects in Rows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public class RCCVDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached column references, set by InitClass for a new table and by InitVars after
            /// deserialization or cloning. This field and the next six (through SPEC_DPTH) form the
            /// table's unique key and may not hold DBNull.
            /// </summary>
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            /// <summary>
            /// SPEC_DESC and every column after it is outside the key and accepts DBNull.
            /// </summary>
            private global::System.Data.DataColumn columnSPEC_DESC;
            
            private global::System.Data.DataColumn columnSPEC_PREP;
            
            /// <summary>
            /// The RCCV_-prefixed columns are plain string columns with no key role or default
            /// value.
            /// </summary>
            private global::System.Data.DataColumn columnRCCV_MC;
            
            private global::System.Data.DataColumn columnRCCV_CCV;
            
            private global::System.Data.DataColumn columnRCCV_10;
            
            private global::System.Data.DataColumn columnRCCV_REM;
            
            private global::System.Data.DataColumn columnRCCV_METH;
            
            private global::System.Data.DataColumn columnRCCV_LAB;
            
            private global::System.Data.DataColumn columnRCCV_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RCCVDataTable() {
                this.TableName = "RCCV";
                // InitClass runs between BeginInit and EndInit, so adding the columns and the key
                // constraint is handled as one initialization of the table.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies table-level settings from an untyped table, but no columns and no rows, and
            /// it leaves the column fields unassigned. table.DataSet must be non-null, because the
            /// comparisons below read its properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RCCVDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // Case sensitivity, locale and namespace are copied only when they differ from the
                // owning DataSet's values. Otherwise this table keeps the value it inherits.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string names rather than by reference.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The base constructor restores columns and rows from the serialized data and
            /// InitClass is not run. InitVars must therefore rebind every cached field by column
            /// name, or the accessors would return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RCCVDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// Each accessor returns its cached field. The result is null if InitVars found no
            /// column with that exact name.
            /// </summary>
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
            public global::System.Data.DataColumn RCCV_MCColumn {
                get {
                    return this.columnRCCV_MC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RCCV_CCVColumn {
                get {
                    return this.columnRCCV_CCV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RCCV_10Column {
                get {
                    return this.columnRCCV_10;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RCCV_REMColumn {
                get {
                    return this.columnRCCV_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RCCV_METHColumn {
                get {
                    return this.columnRCCV_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RCCV_LABColumn {
                get {
                    return this.columnRCCV_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RCCV_CREDColumn {
                get {
                    return this.columnRCCV_CRED;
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
            
            /// <summary>
            /// Count is the same as Rows.Count and includes rows marked Deleted but not yet
            /// accepted. Browsable(false) keeps it out of property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast holds because NewRowFromBuilder creates every row as an RCCVRow. An index
            /// outside 0..Count-1 throws from the Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RCCVRow this[int index] {
                get {
                    return ((RCCVRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The four typed events are raised by the OnRow* overrides below, after the base
            /// untyped events. Each is null while it has no subscribers.
            /// </summary>
            public event RCCVRowChangeEventHandler RCCVRowChanging;
            
            public event RCCVRowChangeEventHandler RCCVRowChanged;
            
            public event RCCVRowChangeEventHandler RCCVRowDeleting;
            
            public event RCCVRowChangeEventHandler RCCVRowDeleted;
            
            /// <summary>
            /// The row should come from NewRCCVRow. The add fails if a key column still holds
            /// DBNull, if the seven key values duplicate another row's, or if the row already
            /// belongs to a table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRCCVRow(RCCVRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values are assigned to columns by position, so the array order must match the column
            /// order in InitClass. For example, SPEC_PREP is the ninth argument and the ninth
            /// column. Because every column is a string, "2.5" and "2.50" for SAMP_TOP count as
            /// different keys. Unless CaseSensitive is set, "bh1" and "BH1" for LOCA_ID count as
            /// the same key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RCCVRow AddRCCVRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string RCCV_MC, string RCCV_CCV, string RCCV_10, string RCCV_REM, string RCCV_METH, string RCCV_LAB, string RCCV_CRED, string TEST_STAT, string FILE_FSET) {
                RCCVRow rowRCCVRow = ((RCCVRow)(this.NewRow()));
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
                        RCCV_MC,
                        RCCV_CCV,
                        RCCV_10,
                        RCCV_REM,
                        RCCV_METH,
                        RCCV_LAB,
                        RCCV_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // A null array entry leaves that column at DBNull. For a key argument, the Add on
                // the next line then fails the non-null rule.
                rowRCCVRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRCCVRow);
                return rowRCCVRow;
            }
            
            /// <summary>
            /// Searches the primary key set up in InitClass, with the arguments in the constraint's
            /// column order. It returns null when no row matches. Passing ("BH1","2.50",...) after
            /// a row was added with "2.5" finds nothing, because matching compares strings.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RCCVRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((RCCVRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            /// <summary>
            /// Yields rows typed as object. A foreach with an RCCVRow loop variable casts each one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone builds the copy through CreateInstance and copies the schema, but no
            /// rows. InitVars then points the clone's fields at the columns the clone actually
            /// holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RCCVDataTable cln = ((RCCVDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base class calls this whenever it needs a new instance of this table, for
            /// example in Clone, so copies stay RCCVDataTable rather than plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RCCVDataTable();
            }
            
            /// <summary>
            /// Looks columns up by name, so each string here must match the name given in InitClass
            /// exactly. A mismatch leaves that field null without raising an error.
            /// </summary>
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
                this.columnRCCV_MC = base.Columns["RCCV_MC"];
                this.columnRCCV_CCV = base.Columns["RCCV_CCV"];
                this.columnRCCV_10 = base.Columns["RCCV_10"];
                this.columnRCCV_REM = base.Columns["RCCV_REM"];
                this.columnRCCV_METH = base.Columns["RCCV_METH"];
                this.columnRCCV_LAB = base.Columns["RCCV_LAB"];
                this.columnRCCV_CRED = base.Columns["RCCV_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Adds 18 string columns in a fixed order that defines ItemArray positions.
            /// MappingType.Element writes each value as an XML child element. The key constraint
            /// and the non-null rules are applied after all columns exist.
            /// </summary>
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
                this.columnRCCV_MC = new global::System.Data.DataColumn("RCCV_MC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRCCV_MC);
                this.columnRCCV_CCV = new global::System.Data.DataColumn("RCCV_CCV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRCCV_CCV);
                this.columnRCCV_10 = new global::System.Data.DataColumn("RCCV_10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRCCV_10);
                this.columnRCCV_REM = new global::System.Data.DataColumn("RCCV_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRCCV_REM);
                this.columnRCCV_METH = new global::System.Data.DataColumn("RCCV_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRCCV_METH);
                this.columnRCCV_LAB = new global::System.Data.DataColumn("RCCV_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRCCV_LAB);
                this.columnRCCV_CRED = new global::System.Data.DataColumn("RCCV_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRCCV_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The final true marks this constraint as the table's primary key. That is what
                // Rows.Find in the Find method searches, and it rejects a second row with the same
                // seven values with a ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyRCCV", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // Setting a primary key already makes its columns non-nullable, and these lines
                // state the same rule for each key column explicitly.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row whose columns start at DBNull. All seven key columns must be
            /// set before it is passed to AddRCCVRow(RCCVRow).
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RCCVRow NewRCCVRow() {
                return ((RCCVRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Supplying RCCVRow here is what makes every row in this table an RCCVRow, including
            /// rows made by NewRow or by loading data.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RCCVRow(builder);
            }
            
            /// <summary>
            /// Tells the base class the row type to use, for example when it builds row arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RCCVRow);
            }
            
            /// <summary>
            /// The base call runs first, so untyped RowChanged handlers see the change before typed
            /// RCCVRowChanged handlers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RCCVRowChanged != null)) {
                    this.RCCVRowChanged(this, new RCCVRowChangeEvent(((RCCVRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the change is applied. An exception thrown by a handler propagates to
            /// the code that made the change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RCCVRowChanging != null)) {
                    this.RCCVRowChanging(this, new RCCVRowChangeEvent(((RCCVRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// By this point the row is in the Deleted state, so handlers can read its values only
            /// through DataRowVersion.Original.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RCCVRowDeleted != null)) {
                    this.RCCVRowDeleted(this, new RCCVRowChangeEvent(((RCCVRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before deletion, while the row's current values can still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RCCVRowDeleting != null)) {
                    this.RCCVRowDeleting(this, new RCCVRowChangeEvent(((RCCVRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the table at once. Unlike row.Delete, it leaves no
            /// Deleted row for a later AcceptChanges or RejectChanges to act on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRCCVRow(RCCVRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the complex type used to serialize this table as XML. It is a sequence of an
            /// optional, unbounded wildcard from the XML Schema namespace, followed by one required
            /// wildcard from the diffgram namespace, plus fixed namespace and tableTypeName
            /// attributes. It also registers the AGSv4 schema in xs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh AGSv4 is created only to read its Namespace and its serializable schema.
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                // This wildcard admits the inline schema, and MinOccurs 0 lets it be absent.
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                // This wildcard admits the diffgram holding the row data. MaxOccurs is left at its
                // default of one.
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
                attribute2.FixedValue = "RCCVDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // A duplicate search runs only when xs already holds schemas for the dataset's
                // target namespace. Otherwise the schema is added straight away at the end.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The dataset schema is written once to s1. Each existing schema in that
                        // namespace is then written to s2 and compared with it.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is reused for each candidate, so it is emptied before each write.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Schemas whose written lengths differ are skipped without a byte
                            // comparison.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Both streams are read in step until a pair of bytes differs or
                                // s1 is exhausted. Example: with two 10-byte streams that differ
                                // at the fourth byte, the loop stops with Position at 4, not 10,
                                // so the next schema is tried.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match. The type is returned
                                // without adding the schema, and the finally block still closes
                                // both streams.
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
                // Reached when the namespace was absent or no candidate matched. The method
                // returns the same type in every case.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class RDENDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached column references read by the accessors below. The first nine carry the same
            /// names as in RCCVDataTable, so code that uses those shared columns can address both
            /// tables by the same names. The RDEN_-prefixed fields follow, then TEST_STAT and
            /// FILE_FSET, 21 in all.
            /// </summary>
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnSPEC_DESC;
            
            private global::System.Data.DataColumn columnSPEC_PREP;
            
            /// <summary>
            /// The RDEN_-prefixed fields have no RCCV counterparts, so code moving data between the
            /// two tables cannot map these columns by name.
            /// </summary>
            private global::System.Data.DataColumn columnRDEN_MC;
            
            private global::System.Data.DataColumn columnRDEN_SMC;
            
            private global::System.Data.DataColumn columnRDEN_BDEN;
            
            private global::System.Data.DataColumn columnRDEN_DDEN;
            
            private global::System.Data.DataColumn columnRDEN_PORO;
            
            private global::System.Data.DataColumn columnRDEN_PDEN;
            
            private global::System.Data.DataColumn columnRDEN_REM;
            
            private global::System.Data.DataColumn columnRDEN_METH;
            
            private global::System.Data.DataColumn columnRDEN_LAB;
            
            private global::System.Data.DataColumn columnRDEN_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;

            /// <summary>
            /// Same construction sequence as RCCVDataTable, using this class's own InitClass inside
            /// the BeginInit and EndInit bracket.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RDENDataTable() {
                this.TableName = "RDEN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Follows the same rules as RCCVDataTable's copy constructor. It needs table.DataSet
            /// to be non-null, copies case sensitivity, locale and namespace only when they differ
            /// from the DataSet's, and copies no columns or rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RDENDataTable(global::System.Data.DataTable table) {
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
            
            /// <summary>
            /// As in RCCVDataTable, the base constructor restores the schema and rows, and InitVars
            /// rebinds the cached fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RDENDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// Each accessor returns its cached field, which is null if no column with that name
            /// was bound.
            /// </summary>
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
            public global::System.Data.DataColumn RDEN_MCColumn {
                get {
                    return this.columnRDEN_MC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_SMCColumn {
                get {
                    return this.columnRDEN_SMC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_BDENColumn {
                get {
                    return this.columnRDEN_BDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_DDENColumn {
                get {
                    return this.columnRDEN_DDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_POROColumn {
                get {
                    return this.columnRDEN_PORO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_PDENColumn {
                get {
                    return this.columnRDEN_PDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_REMColumn {
                get {
                    return this.columnRDEN_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_METHColumn {
                get {
                    return this.columnRDEN_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_LABColumn {
                get {
                    return this.columnRDEN_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RDEN_CREDColumn {
                get {
                    return this.columnRDEN_CRED;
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
            
            /// <summary>
            /// Count is the same as Rows.Count, including rows marked Deleted but not yet accepted.
            /// Browsable(false) hides it from property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
        }
    }
}

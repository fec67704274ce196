#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        
        public partial class LPDNDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Creates the seventeen LPDN columns as strings, so depths and other numeric-looking
            /// values stay as text exactly as read. The order of the Add calls fixes each column's
            /// ordinal, running from LOCA_ID at 0 to FILE_FSET at 16. Any positional access such as
            /// ItemArray depends on that order.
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
                this.columnLPDN_PDEN = new global::System.Data.DataColumn("LPDN_PDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPDN_PDEN);
                this.columnLPDN_TYPE = new global::System.Data.DataColumn("LPDN_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPDN_TYPE);
                this.columnLPDN_REM = new global::System.Data.DataColumn("LPDN_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPDN_REM);
                this.columnLPDN_METH = new global::System.Data.DataColumn("LPDN_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPDN_METH);
                this.columnLPDN_LAB = new global::System.Data.DataColumn("LPDN_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPDN_LAB);
                this.columnLPDN_CRED = new global::System.Data.DataColumn("LPDN_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPDN_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The last argument, true, makes this constraint the table's primary key over the
                // seven columns, and Rows.Find depends on it. A second row whose seven key strings
                // equal an existing row's is rejected with a ConstraintException while constraints
                // are enforced. String equality follows the table's CaseSensitive and Locale
                // settings.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyLPDN", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // Only the seven key columns refuse DBNull, so a row missing any key value fails
                // when it is added. The other ten columns accept nulls.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            /// <summary>
            /// NewRow goes through the NewRowFromBuilder override below, which is why this cast
            /// succeeds. The returned row is detached until it is added to Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LPDNRow NewLPDNRow() {
                return ((LPDNRow)(this.NewRow()));
            }
            
            /// <summary>
            /// This is the hook DataTable uses to build each row, and it makes every row in this
            /// table an LPDNRow. Without it, the casts in NewLPDNRow and the event overrides would
            /// fail.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LPDNRow(builder);
            }
            
            /// <summary>
            /// Reports LPDNRow as the row type, which the base class uses when it needs arrays or
            /// typed instances of this table's rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LPDNRow);
            }
            
            /// <summary>
            /// The base call runs first, so the plain RowChanged event fires before jx. The jx
            /// delegate is invoked only when it is non-null, and it receives this table and a
            /// LPDNRowChangeEvent that carries the cast row and the action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.jx != null)) {
                    this.jx(this, new LPDNRowChangeEvent(((LPDNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the change is applied. The base RowChanging handlers fire first, then jw
            /// if it is set, with the same typed event arguments as the other overrides.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.jw != null)) {
                    this.jw(this, new LPDNRowChangeEvent(((LPDNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Fires after a row is marked deleted, with base handlers first and jz second. The row
            /// passed along is in the Deleted state, so reading its current values from a handler
            /// fails.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.jz != null)) {
                    this.jz(this, new LPDNRowChangeEvent(((LPDNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Fires before deletion, while the row still holds its values. Base handlers run
            /// first, then jy if it is not null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.jy != null)) {
                    this.jy(this, new LPDNRowChangeEvent(((LPDNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the table entirely instead of marking it Deleted.
            /// No pending deletion is left behind for GetChanges or an adapter update to see.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLPDNRow(LPDNRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the XML schema type used when this table is serialized on its own. The
            /// sequence accepts any XSD-namespace content, zero or more times, followed by at least
            /// one diffgram element. Two fixed attributes record the DataSet namespace and the
            /// table type name. The method also makes sure the set xs holds the AGSv4 schema before
            /// returning.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh AGSv4 instance is created only to read its Namespace and its
                // serializable schema; no data is loaded into it.
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // decimal.MaxValue is how XmlSchemaAny expresses an unbounded maxOccurs.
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
                attribute2.FixedValue = "LPDNDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // When xs already has schemas under the same target namespace, each one is written
                // out and compared with this DataSet's schema before deciding whether to add it.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Every schema registered under the target namespace is checked in turn.
                        // s2 is truncated to zero at the start of each pass so that bytes from the
                        // previous schema never linger.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different lengths are skipped without reading. Equal
                            // lengths trigger a byte-by-byte walk from position 0 in both streams.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Each test reads one byte from each stream, and the loop stops
                                // when s1 reaches its end or a pair of bytes differs. Reaching the
                                // end of s1 means the schema counts as already present, and type
                                // is returned without adding anything.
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
                        // Both memory streams are closed on every path, including the early return
                        // from inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when no registered schema matched, or when the namespace was absent. The
                // DataSet schema is added so that references to it in type can resolve.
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
        public partial class LPENDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// The seventeen column fields cache references into base.Columns for the accessor
            /// properties. InitClass sets them on a new table, and InitVars sets them on
            /// deserialized or cloned tables. They stay null until one of the two runs.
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
            
            private global::System.Data.DataColumn columnLPEN_PPEN;
            
            private global::System.Data.DataColumn columnLPEN_MC;
            
            private global::System.Data.DataColumn columnLPEN_REM;
            
            private global::System.Data.DataColumn columnLPEN_METH;
            
            private global::System.Data.DataColumn columnLPEN_LAB;
            
            private global::System.Data.DataColumn columnLPEN_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            /// <summary>
            /// Sets the XML/table name to LPEN, then builds the columns and key constraint inside
            /// the BeginInit/EndInit initialization phase.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LPENDataTable() {
                this.TableName = "LPEN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings and creates no columns, so the column fields remain
            /// null here until something calls InitVars. CaseSensitive, Locale and Namespace are
            /// copied only when they differ from the source DataSet's values; otherwise this table
            /// takes them from the DataSet it later joins. table.DataSet must not be null, or the
            /// comparisons throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LPENDataTable(global::System.Data.DataTable table) {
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
            /// The base constructor restores the columns from the serialized data. InitVars then
            /// finds them by name, because InitClass is not run on this path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected LPENDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each column property simply returns its cached field. These properties return null
            /// on a table built by the internal copy constructor until InitVars runs.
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
            public global::System.Data.DataColumn LPEN_PPENColumn {
                get {
                    return this.columnLPEN_PPEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LPEN_MCColumn {
                get {
                    return this.columnLPEN_MC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LPEN_REMColumn {
                get {
                    return this.columnLPEN_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LPEN_METHColumn {
                get {
                    return this.columnLPEN_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LPEN_LABColumn {
                get {
                    return this.columnLPEN_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LPEN_CREDColumn {
                get {
                    return this.columnLPEN_CRED;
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
            /// Equals Rows.Count. Browsable(false) keeps it out of designer property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at that position. An index outside 0 to Count minus 1 throws from the
            /// Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LPENRow this[int index] {
                get {
                    return ((LPENRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// These four events are raised by the OnRow overrides below, each after the matching
            /// base event, with the row already cast to LPENRow.
            /// </summary>
            public event LPENRowChangeEventHandler LPENRowChanging;
            
            public event LPENRowChangeEventHandler LPENRowChanged;
            
            public event LPENRowChangeEventHandler LPENRowDeleting;
            
            public event LPENRowChangeEventHandler LPENRowDeleted;
            
            /// <summary>
            /// The row must have been created by this table, for example through NewLPENRow.
            /// Rows.Add rejects a row that belongs to another table or is already attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLPENRow(LPENRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// The arguments are placed by position through ItemArray, so their order must match
            /// the column order set in InitClass. For example, SPEC_DPTH lands at index 6, LPEN_MC
            /// at 10 and FILE_FSET at 16. A null argument leaves that column at its default, which
            /// is DBNull. In a key column that breaks the non-null rule, and the row is refused.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LPENRow AddLPENRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string LPEN_PPEN, string LPEN_MC, string LPEN_REM, string LPEN_METH, string LPEN_LAB, string LPEN_CRED, string TEST_STAT, string FILE_FSET) {
                LPENRow rowLPENRow = ((LPENRow)(this.NewRow()));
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
                        LPEN_PPEN,
                        LPEN_MC,
                        LPEN_REM,
                        LPEN_METH,
                        LPEN_LAB,
                        LPEN_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // All values are filled in before Rows.Add, so the key and non-null checks see the
                // complete row. If Add throws, the row stays detached and the table is unchanged.
                rowLPENRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLPENRow);
                return rowLPENRow;
            }
            
            /// <summary>
            /// Rows.Find searches the primary key set up by the AGSfileKeyLPEN constraint.
            /// Arguments must follow the key's column order, LOCA_ID first and SPEC_DPTH last. When
            /// no row has all seven matching strings, the method returns null rather than throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LPENRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((LPENRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            /// <summary>
            /// Yields the rows as untyped objects in Rows order. A foreach over the table therefore
            /// sees DataRow instances that can be cast to LPENRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema without any rows into a table made by CreateInstance.
            /// InitVars then points the column fields at the clone's own columns by name, so its
            /// accessors never refer back to this table's columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                LPENDataTable cln = ((LPENDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Ensures that base operations which create a fresh table, such as Clone and Copy,
            /// produce an LPENDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LPENDataTable();
            }

            /// <summary>
            /// Looks up each column by name. A name missing from Columns leaves its field null
            /// instead of throwing, so renaming a column in InitClass without updating this list
            /// silently breaks the matching property.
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
                this.columnLPEN_PPEN = base.Columns["LPEN_PPEN"];
                this.columnLPEN_MC = base.Columns["LPEN_MC"];
                this.columnLPEN_REM = base.Columns["LPEN_REM"];
                this.columnLPEN_METH = base.Columns["LPEN_METH"];
                this.columnLPEN_LAB = base.Columns["LPEN_LAB"];
                this.columnLPEN_CRED = base.Columns["LPEN_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Mirrors the LPDN layout, except that LPEN_PPEN and LPEN_MC take positions 9 and 10.
            /// Every column is a string, and the Add order fixes the positional order used by
            /// AddLPENRow's ItemArray.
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
                this.columnLPEN_PPEN = new global::System.Data.DataColumn("LPEN_PPEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPEN_PPEN);
                this.columnLPEN_MC = new global::System.Data.DataColumn("LPEN_MC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPEN_MC);
                this.columnLPEN_REM = new global::System.Data.DataColumn("LPEN_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPEN_REM);
                this.columnLPEN_METH = new global::System.Data.DataColumn("LPEN_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPEN_METH);
                this.columnLPEN_LAB = new global::System.Data.DataColumn("LPEN_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPEN_LAB);
                this.columnLPEN_CRED = new global::System.Data.DataColumn("LPEN_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPEN_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The same seven identity columns as the LPDN key serve here as LPEN's primary
                // key. Two readings from the same location, sample and specimen depth collide even
                // if their other fields differ.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyLPEN", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // Ordinary nulls are refused only in the key columns. Empty strings are still
                // accepted there, and they take part in uniqueness like any other value.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached typed row with DBNull in every column. Callers must fill all
            /// seven key columns before passing it to AddLPENRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LPENRow NewLPENRow() {
                return ((LPENRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes every row created by this table an LPENRow, which the casts in the indexer,
            /// NewLPENRow and the event overrides rely on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LPENRow(builder);
            }
            
            /// <summary>
            /// Reports LPENRow as the row type for base-class operations that build typed row
            /// arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LPENRow);
            }
            
            /// <summary>
            /// The base RowChanged event is raised first, and LPENRowChanged follows only if it has
            /// subscribers. e.Action tells handlers whether the change was an add, change, commit
            /// or rollback.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.LPENRowChanged != null)) {
                    this.LPENRowChanged(this, new LPENRowChangeEvent(((LPENRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the change is committed, base handlers first, so typed handlers still
            /// see the row before the change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.LPENRowChanging != null)) {
                    this.LPENRowChanging(this, new LPENRowChangeEvent(((LPENRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The row is already in the Deleted state here, so handlers reading its values must
            /// ask for the Original version.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.LPENRowDeleted != null)) {
                    this.LPENRowDeleted(this, new LPENRowChangeEvent(((LPENRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised while the row still holds its current values, which makes it the last point
            /// at which they can be read normally.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.LPENRowDeleting != null)) {
                    this.LPENRowDeleting(this, new LPENRowChangeEvent(((LPENRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row outright rather than marking it Deleted, so any later change
            /// tracking has no record that it ever existed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLPENRow(LPENRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591

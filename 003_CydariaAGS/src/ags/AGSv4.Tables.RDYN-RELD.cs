/*
 * Holds two typed tables of the AGSv4 data set, RDYN and RELD, which store rows of string values
 * and look rows up by a seven-part key made of LOCA_ID, SAMP_TOP, SAMP_REF, SAMP_TYPE, SAMP_ID,
 * SPEC_REF and SPEC_DPTH. Rows are made through NewRow, filled by position through ItemArray and
 * appended to Rows, where the table's constraints are checked. Each table caches its DataColumn
 * objects in fields: RDYN builds them in InitClass, and InitVars rebinds them by name whenever the
 * columns came from elsewhere, such as a clone or a deserialized table. Row change and delete
 * notifications from the base DataTable are passed on to typed handlers after the base has handled
 * them. The RDYN schema method also registers the whole AGSv4 schema in an XmlSchemaSet unless an
 * identical one is already there.
 */
namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RDYNDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Gets a typed row from NewRow, sets all 19 columns at once from the arguments, then
            /// appends it to Rows. The array order must match the column order built in InitClass,
            /// from LOCA_ID first to FILE_FSET last. Every parameter is a string, so two swapped
            /// arguments compile and silently store values in the wrong columns. A row whose seven
            /// key values equal those of an existing row breaks the AGSfileKeyRDYN constraint when
            /// it is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RDYNRow AddRDYNRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string RDYN_PWAV, string RDYN_SWAV, string RDYN_EMOD, string RDYN_SG, string RDYN_REM, string RDYN_METH, string RDYN_LAB, string RDYN_CRED, string TEST_STAT, string FILE_FSET) {
                // NewRow creates rows through NewRowFromBuilder, which is why this cast to RDYNRow
                // holds.
                RDYNRow rowRDYNRow = ((RDYNRow)(this.NewRow()));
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
                        RDYN_PWAV,
                        RDYN_SWAV,
                        RDYN_EMOD,
                        RDYN_SG,
                        RDYN_REM,
                        RDYN_METH,
                        RDYN_LAB,
                        RDYN_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // ItemArray assigns values by position, and an array longer than the column count
                // is rejected. The row is still detached at this point, so no key rule has been
                // checked yet.
                rowRDYNRow.ItemArray = columnValuesArray;
                // The unique key and the non-null rules on the key columns are enforced when the
                // row joins Rows, so a failing row throws here instead of being returned.
                this.Rows.Add(rowRDYNRow);
                return rowRDYNRow;
            }
            
            /// <summary>
            /// Searches the primary key set up in InitClass, so the seven values must come in
            /// key-column order; when no row matches, the result is null. For example, swapping
            /// SAMP_TOP and SAMP_REF looks for a different key and normally returns null rather
            /// than failing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RDYNRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((RDYNRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            /// <summary>
            /// Lets foreach run straight over the table, yielding the entries of Rows as plain
            /// objects that the caller casts to RDYNRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a table made by CreateInstance. InitVars then
            /// binds the clone's column fields by name to the columns the clone really holds, so
            /// typed column access on the copy reaches its own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RDYNDataTable cln = ((RDYNDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base DataTable calls this whenever it needs a blank table of the same kind, for
            /// example while cloning, so copies stay RDYNDataTable instead of plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RDYNDataTable();
            }
            
            /// <summary>
            /// Looks up each column by name in Columns and stores it in its field. A name missing
            /// from Columns leaves that field null, so renaming a column in InitClass without
            /// changing the matching string here breaks typed access after a clone.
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
                this.columnRDYN_PWAV = base.Columns["RDYN_PWAV"];
                this.columnRDYN_SWAV = base.Columns["RDYN_SWAV"];
                this.columnRDYN_EMOD = base.Columns["RDYN_EMOD"];
                this.columnRDYN_SG = base.Columns["RDYN_SG"];
                this.columnRDYN_REM = base.Columns["RDYN_REM"];
                this.columnRDYN_METH = base.Columns["RDYN_METH"];
                this.columnRDYN_LAB = base.Columns["RDYN_LAB"];
                this.columnRDYN_CRED = base.Columns["RDYN_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Builds the schema in a fixed order: first the 19 columns in the order AddRDYNRow
            /// fills them, then the composite key over the first seven, then the rules that those
            /// seven may not hold DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Each column is a string element column with no expression, so every value,
                // numeric-looking or not, is kept as the text it was given, with no parsing or
                // range check.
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
                this.columnRDYN_PWAV = new global::System.Data.DataColumn("RDYN_PWAV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_PWAV);
                this.columnRDYN_SWAV = new global::System.Data.DataColumn("RDYN_SWAV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_SWAV);
                this.columnRDYN_EMOD = new global::System.Data.DataColumn("RDYN_EMOD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_EMOD);
                this.columnRDYN_SG = new global::System.Data.DataColumn("RDYN_SG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_SG);
                this.columnRDYN_REM = new global::System.Data.DataColumn("RDYN_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_REM);
                this.columnRDYN_METH = new global::System.Data.DataColumn("RDYN_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_METH);
                this.columnRDYN_LAB = new global::System.Data.DataColumn("RDYN_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_LAB);
                this.columnRDYN_CRED = new global::System.Data.DataColumn("RDYN_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRDYN_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The final true makes these seven columns the table's primary key, which is what
                // Rows.Find searches. Two rows may share any six of the values but not all seven,
                // and the comparison is on strings. For example, SPEC_DPTH values "1.0" and "1.00"
                // count as different keys.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyRDYN", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // An added row with DBNull in any of the seven key columns is rejected. The
                // remaining twelve columns accept DBNull.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row with this table's columns; it takes no part in the key check
            /// and does not show in Rows or Count until it is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RDYNRow NewRDYNRow() {
                return ((RDYNRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base class calls this for every row it creates, so each row of this table is an
            /// RDYNRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RDYNRow(builder);
            }
            
            /// <summary>
            /// Tells the base class that rows of this table are RDYNRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RDYNRow);
            }
            
            /// <summary>
            /// The base raises its untyped RowChanged event first. Then, if nt is not null, it is
            /// called with the same row cast to RDYNRow and the same action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.nt != null)) {
                    this.nt(this, new RDYNRowChangeEvent(((RDYNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same order as OnRowChanged: the base event runs first, then ns, if set, gets a typed
            /// copy of the arguments before the change is applied.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ns != null)) {
                    this.ns(this, new RDYNRowChangeEvent(((RDYNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After the base RowDeleted event, nv, if set, receives the deleted row as an RDYNRow
            /// together with the action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.nv != null)) {
                    this.nv(this, new RDYNRowChangeEvent(((RDYNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After the base RowDeleting event, nu, if set, receives the row that is about to be
            /// deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.nu != null)) {
                    this.nu(this, new RDYNRowChangeEvent(((RDYNRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Takes the row out of Rows completely instead of only marking it deleted, so it
            /// leaves no Deleted entry for change tracking. The deleting and deleted overrides
            /// still run during the removal.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRDYNRow(RDYNRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the XML schema type used when this table is serialized on its own. The type
            /// is a sequence that accepts any XML Schema content followed by at least one diffgram
            /// element, plus fixed attributes for the data set namespace and the table type name.
            /// As a side effect it makes sure the AGSv4 schema is in xs, adding it unless a schema
            /// already registered under the same target namespace writes out to the same bytes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A new AGSv4 is built here just to read its Namespace and its serializable
                // schema.
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // MinOccurs 0 with MaxOccurs decimal.MaxValue lets the schema part appear any
                // number of times, including not at all.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // The diffgram part must appear at least once; its MaxOccurs keeps the default.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                // Fixed values tie the type to the AGSv4 namespace and to the RDYNDataTable name.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "RDYNDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // The byte comparison runs only when xs already holds schemas for this target
                // namespace; otherwise the code goes straight to adding dsSchema.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The data set schema is written to s1 once and reused for every
                        // comparison.
                        dsSchema.Write(s1);
                        // Visits each schema in xs under this namespace. A match returns the type
                        // at once and leaves xs unchanged.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is emptied before each candidate is written, so bytes from an
                            // earlier, longer candidate cannot remain in it.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Bytes are compared only when both written forms have the same
                            // length; a candidate of a different length is skipped.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads both streams in step and stops at the end of s1 or at the
                                // first read whose bytes differ.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match, so the registered
                                // schema is kept and dsSchema is not added a second time.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams whether the loop returned early or
                        // ran through every candidate.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs had no schema under this namespace or none of them matched; xs
                // then gains the AGSv4 schema.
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
        public partial class RELDDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached DataColumn objects for RELD, one per column. InitVars fills them from Columns
            /// by name, and the ...Column properties return them.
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
            
            private global::System.Data.DataColumn columnRELD_DMAX;
            
            private global::System.Data.DataColumn columnRELD_375;
            
            private global::System.Data.DataColumn columnRELD_063;
            
            private global::System.Data.DataColumn columnRELD_020;
            
            private global::System.Data.DataColumn columnRELD_DMIN;
            
            private global::System.Data.DataColumn columnRELD_REM;
            
            private global::System.Data.DataColumn columnRELD_METH;
            
            private global::System.Data.DataColumn columnRELD_LAB;
            
            private global::System.Data.DataColumn columnRELD_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;

            /// <summary>
            /// nw, nx, ny and nz hold the handlers added through RELDRowChanging, RELDRowChanged,
            /// RELDRowDeleting and RELDRowDeleted, in that order. A null field means no handler is
            /// attached.
            /// </summary>
            private RELDRowChangeEventHandler nw;
            
            private RELDRowChangeEventHandler nx;
            
            private RELDRowChangeEventHandler ny;
            
            private RELDRowChangeEventHandler nz;
            
            /// <summary>
            /// The table is named first, then InitClass runs between BeginInit and EndInit, so
            /// whatever it adds is applied as one initialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RELDDataTable() {
                this.TableName = "RELD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies table-level settings from an existing table, but none of its columns or rows.
            /// CaseSensitive, Locale and Namespace are taken only where the source differs from its
            /// own DataSet, so a value the source merely inherits is left for this table to inherit
            /// too. The source must belong to a DataSet, because each comparison reads
            /// table.DataSet.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RELDDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form. For example, a source whose locale
                // prints the same as its DataSet's leaves this table's Locale alone.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally, unlike the three settings
                // above.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The deserialization path: the base rebuilds the columns from the stored data, and
            /// InitVars then binds the column fields to them, because the public constructor's
            /// InitClass call is not made here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RELDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each ...Column property returns its cached field directly, so it reads null until
            /// InitVars or another initializer has set that field.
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
            public global::System.Data.DataColumn RELD_DMAXColumn {
                get {
                    return this.columnRELD_DMAX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_375Column {
                get {
                    return this.columnRELD_375;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_063Column {
                get {
                    return this.columnRELD_063;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_020Column {
                get {
                    return this.columnRELD_020;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_DMINColumn {
                get {
                    return this.columnRELD_DMIN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_REMColumn {
                get {
                    return this.columnRELD_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_METHColumn {
                get {
                    return this.columnRELD_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_LABColumn {
                get {
                    return this.columnRELD_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RELD_CREDColumn {
                get {
                    return this.columnRELD_CRED;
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
            /// Counts every entry in Rows, including rows marked deleted whose changes have not yet
            /// been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Returns the entry at that position in Rows cast to RELDRow; an index outside 0 to
            /// Count - 1 fails in the Rows indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RELDRow this[int index] {
                get {
                    return ((RELDRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Handlers are combined as delegates, so adding the same handler twice makes it run
            /// twice, and removing one that is not attached changes nothing.
            /// </summary>
            public event RELDRowChangeEventHandler RELDRowChanging {
                add {
                    this.nw += value;
                }
                remove {
                    this.nw -= value;
                }
            }
            
            public event RELDRowChangeEventHandler RELDRowChanged {
                add {
                    this.nx += value;
                }
                remove {
                    this.nx -= value;
                }
            }
            
            public event RELDRowChangeEventHandler RELDRowDeleting {
                add {
                    this.ny += value;
                }
                remove {
                    this.ny -= value;
                }
            }
            
            public event RELDRowChangeEventHandler RELDRowDeleted {
                add {
                    this.nz += value;
                }
                remove {
                    this.nz -= value;
                }
            }
            
            /// <summary>
            /// Appends a row that was already built, normally through this table's NewRow. Rows.Add
            /// rejects a row that belongs to another table or has already been added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRELDRow(RELDRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Follows the same pattern as AddRDYNRow but with 20 values: the nine shared location,
            /// sample and specimen values, then the five RELD measurement values, RELD_REM,
            /// RELD_METH, RELD_LAB and RELD_CRED, and finally TEST_STAT and FILE_FSET. Their order
            /// must match the table's column order.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RELDRow AddRELDRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string RELD_DMAX, string RELD_375, string RELD_063, string RELD_020, string RELD_DMIN, string RELD_REM, string RELD_METH, string RELD_LAB, string RELD_CRED, string TEST_STAT, string FILE_FSET) {
                RELDRow rowRELDRow = ((RELDRow)(this.NewRow()));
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
                        RELD_DMAX,
                        RELD_375,
                        RELD_063,
                        RELD_020,
                        RELD_DMIN,
                        RELD_REM,
                        RELD_METH,
                        RELD_LAB,
                        RELD_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // Values are set by position. With every parameter a string, the compiler cannot
                // catch an argument passed in the wrong place.
                rowRELDRow.ItemArray = columnValuesArray;
                // Any constraint on the table is enforced here, so a row that breaks one throws
                // and is not added.
                this.Rows.Add(rowRELDRow);
                return rowRELDRow;
            }
            
            /// <summary>
            /// Rows.Find needs a primary key on the table made of these seven columns in this
            /// order. It returns null when no row holds exactly these values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RELDRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((RELDRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            /// <summary>
            /// Lets foreach enumerate the rows directly; each item has to be cast to RELDRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// After the base copy, InitVars points the clone's column fields at the clone's own
            /// columns, so its typed properties do not return columns of another table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RELDDataTable cln = ((RELDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Makes the base class produce RELDDataTable instances when it clones or otherwise
            /// needs a blank table of this kind.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RELDDataTable();
            }
            
            /// <summary>
            /// Binds all 20 column fields by name. A column missing from Columns leaves its field
            /// null, and every ...Column property then returns null for it.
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
                this.columnRELD_DMAX = base.Columns["RELD_DMAX"];
                this.columnRELD_375 = base.Columns["RELD_375"];
                this.columnRELD_063 = base.Columns["RELD_063"];
                this.columnRELD_020 = base.Columns["RELD_020"];
                this.columnRELD_DMIN = base.Columns["RELD_DMIN"];
                this.columnRELD_REM = base.Columns["RELD_REM"];
                this.columnRELD_METH = base.Columns["RELD_METH"];
                this.columnRELD_LAB = base.Columns["RELD_LAB"];
                this.columnRELD_CRED = base.Columns["RELD_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
        }
    }
}
#pragma warning restore 1591

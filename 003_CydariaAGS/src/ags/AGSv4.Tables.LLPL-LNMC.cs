/*
 * Defines two tables of the AGSv4 data set, LLPL and LNMC, as typed DataTables whose rows are
 * LLPLRow and LNMCRow objects. Every column holds a string, and in each table the same seven
 * columns form a non-null composite primary key, so rows can be looked up by those values. A new
 * table builds its columns in InitClass, while a table made by deserialization or Clone has
 * columns already and binds its column fields by name in InitVars. The base row events are passed
 * on to typed handlers stored in private delegate fields, and GetTypedTableSchema publishes the
 * data set's XML schema into a caller's XmlSchemaSet when it is not already there.
 */
namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class LLPLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Builds the LLPL schema: it creates every column, keeps a reference to each in its
            /// field, then adds the key constraint and the non-null rules. The constraint refers to
            /// the column fields, so those fields must be assigned before it is created.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Each column is a string mapped as an XML element, so numeric-looking values such
                // as depths are stored and compared as text. For example "1.0" and "1.00" are
                // different key values.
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
                this.columnLLPL_LL = new global::System.Data.DataColumn("LLPL_LL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_LL);
                this.columnLLPL_PL = new global::System.Data.DataColumn("LLPL_PL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_PL);
                this.columnLLPL_PI = new global::System.Data.DataColumn("LLPL_PI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_PI);
                this.columnLLPL_425 = new global::System.Data.DataColumn("LLPL_425", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_425);
                this.columnLLPL_PREP = new global::System.Data.DataColumn("LLPL_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_PREP);
                this.columnLLPL_STAB = new global::System.Data.DataColumn("LLPL_STAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_STAB);
                this.columnLLPL_STYP = new global::System.Data.DataColumn("LLPL_STYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_STYP);
                this.columnLLPL_REM = new global::System.Data.DataColumn("LLPL_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_REM);
                this.columnLLPL_METH = new global::System.Data.DataColumn("LLPL_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_METH);
                this.columnLLPL_LAB = new global::System.Data.DataColumn("LLPL_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_LAB);
                this.columnLLPL_CRED = new global::System.Data.DataColumn("LLPL_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLLPL_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // Passing true makes this unique constraint the table's primary key, which is what
                // Rows.Find relies on. Two rows with the same seven key strings cannot both be in
                // the table, and adding the second one throws.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyLLPL", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // Only the seven key columns reject DBNull. Leaving any of them unset makes adding
                // the row throw, while every other column may stay empty.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }

            /// <summary>
            /// Returns a detached row shaped by this table's columns. It is not in Rows until it is
            /// added, so it does not count toward the key constraint until then.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LLPLRow NewLLPLRow() {
                // The cast holds because NewRow builds its row through NewRowFromBuilder, which
                // this table overrides to return an LLPLRow.
                return ((LLPLRow)(this.NewRow()));
            }

            /// <summary>
            /// Called by the base table whenever it needs a row object, so every row the table
            /// creates, including rows loaded from data, is an LLPLRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LLPLRow(builder);
            }

            /// <summary>
            /// Tells the base class which row type this table produces. It has to agree with
            /// NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LLPLRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base event is raised before the typed handler is called. Subscribers to the
                // plain RowChanged event therefore run before those of the typed event.
                base.OnRowChanged(e);
                // The typed handler is called only when one is stored. The base event arguments
                // are wrapped in an LLPLRowChangeEvent that carries the row cast to LLPLRow and
                // the same action.
                if ((this.jl != null)) {
                    this.jl(this, new LLPLRowChangeEvent(((LLPLRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Same order as OnRowChanged: the base RowChanging event first, then the typed
                // handler, with the same row and action.
                base.OnRowChanging(e);
                if ((this.jk != null)) {
                    this.jk(this, new LLPLRowChangeEvent(((LLPLRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // Forwards the row-deleted notification in the same order as the other overrides,
                // base event first and then the typed handler.
                base.OnRowDeleted(e);
                if ((this.jn != null)) {
                    this.jn(this, new LLPLRowChangeEvent(((LLPLRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // Forwards the row-deleting notification, base event first and then the typed
                // handler, before the row is marked deleted.
                base.OnRowDeleting(e);
                if ((this.jm != null)) {
                    this.jm(this, new LLPLRowChangeEvent(((LLPLRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLLPLRow(LLPLRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A throwaway data set instance is created just to read its Namespace and its
                // serializable schema. No data from it is used.
                AGSv4 ds = new AGSv4();
                // First sequence item: any number of elements from the XML Schema namespace, from
                // zero up to decimal.MaxValue, processed laxly, which allows an inline schema.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second item: at least one element from the diffgram namespace. MaxOccurs is left
                // at its default of one, so exactly one diffgram is expected.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Both attributes have fixed values, so the serialized form states the data set
                // namespace and the table type name that readers can check.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "LLPLDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The data set schema is compared against the schemas already in xs that share its
                // target namespace, so the same schema is not added twice.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // Both schemas are written into memory streams so that they can be compared as
                    // raw bytes. The streams are closed in the finally block on every path,
                    // including the early return.
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Walks every schema in xs that has the same target namespace. s1 is
                        // written once, and s2 is rewritten for each candidate.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Clearing s2 before each write keeps bytes from the previous
                            // candidate out of the comparison.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different lengths cannot match, so those candidates skip
                            // the byte loop. For example, 1200 bytes against 1180 bytes moves
                            // straight to the next schema.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // The loop body is empty and all the work is in the condition. It
                                // reads one byte from each stream per step and stops at the end of
                                // s1 or at the first pair that differs.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // When s1 has been read to its end, the candidate is treated as
                                // the same schema, and the type is returned without changing xs.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The null checks cannot fail here, since both streams were assigned
                        // before the try block. Closing them releases their buffers.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs has no schema for this namespace or no candidate matched, so the
                // data set schema is added before the type is returned.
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
        public partial class LNMCDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field caches the DataColumn with the matching name. InitClass fills them
            /// for a new table, and InitVars fills them for a cloned or deserialized one.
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
            
            private global::System.Data.DataColumn columnLNMC_MC;
            
            private global::System.Data.DataColumn columnLNMC_TEMP;
            
            private global::System.Data.DataColumn columnLNMC_STAB;
            
            private global::System.Data.DataColumn columnLNMC_STYP;
            
            private global::System.Data.DataColumn columnLNMC_REM;
            
            private global::System.Data.DataColumn columnLNMC_METH;
            
            private global::System.Data.DataColumn columnLNMC_LAB;
            
            private global::System.Data.DataColumn columnLNMC_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            /// <summary>
            /// Delegate fields behind the four public LNMC row events: jo stores LNMCRowChanging,
            /// jp LNMCRowChanged, jq LNMCRowDeleting and jr LNMCRowDeleted.
            /// </summary>
            private LNMCRowChangeEventHandler jo;
            
            private LNMCRowChangeEventHandler jp;
            
            private LNMCRowChangeEventHandler jq;
            
            private LNMCRowChangeEventHandler jr;
            
            /// <summary>
            /// Sets the table name to LNMC and builds the schema. InitClass runs between BeginInit
            /// and EndInit, so the table is in initialization mode while the columns and the key
            /// constraint are added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LNMCDataTable() {
                this.TableName = "LNMC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies the name, prefix, capacity, and any case, locale or namespace setting that
            /// differs from the source's data set. It adds no columns and does not call InitClass
            /// or InitVars, so the column properties return null until InitVars runs on a table
            /// that has the columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LNMCDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // Settings that match the data set are not copied. Leaving them unset lets the
                // table follow the data set it belongs to instead of pinning an explicit value.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their names as strings, for example "en-GB" against
                // "en-US". The locale is copied only when those names differ.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied whether or not they differ from the data
                // set.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The base constructor restores columns and rows from serialized data, and InitVars
            /// then binds the column fields by name. InitClass is not called here, since it would
            /// add the columns a second time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected LNMCDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Column accessors return the cached DataColumn, so callers can read a column's name,
            /// type and AllowDBNull setting without looking it up by name.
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
            public global::System.Data.DataColumn LNMC_MCColumn {
                get {
                    return this.columnLNMC_MC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LNMC_TEMPColumn {
                get {
                    return this.columnLNMC_TEMP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LNMC_STABColumn {
                get {
                    return this.columnLNMC_STAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LNMC_STYPColumn {
                get {
                    return this.columnLNMC_STYP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LNMC_REMColumn {
                get {
                    return this.columnLNMC_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LNMC_METHColumn {
                get {
                    return this.columnLNMC_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LNMC_LABColumn {
                get {
                    return this.columnLNMC_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LNMC_CREDColumn {
                get {
                    return this.columnLNMC_CRED;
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
            /// Counts every DataRow in Rows, including rows marked Deleted that have not been
            /// accepted yet. It is hidden from property browsers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Indexes Rows by position, from 0 to Count - 1, and casts the row to LNMCRow. An
            /// index outside that range throws from the underlying collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LNMCRow this[int index] {
                get {
                    return ((LNMCRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Each event accessor only combines or removes a handler on its field. The field is
            /// what a row-change override calls.
            /// </summary>
            public event LNMCRowChangeEventHandler LNMCRowChanging {
                add {
                    this.jo += value;
                }
                remove {
                    this.jo -= value;
                }
            }
            
            public event LNMCRowChangeEventHandler LNMCRowChanged {
                add {
                    this.jp += value;
                }
                remove {
                    this.jp -= value;
                }
            }
            
            public event LNMCRowChangeEventHandler LNMCRowDeleting {
                add {
                    this.jq += value;
                }
                remove {
                    this.jq -= value;
                }
            }
            
            public event LNMCRowChangeEventHandler LNMCRowDeleted {
                add {
                    this.jr += value;
                }
                remove {
                    this.jr -= value;
                }
            }
            
            /// <summary>
            /// Adds a row made by NewLNMCRow. Adding throws if a key column is DBNull or if another
            /// row already holds the same seven key values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLNMCRow(LNMCRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds and adds a row in one call. The arguments must follow the column order set in
            /// InitClass, because they are assigned by position through ItemArray.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LNMCRow AddLNMCRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string LNMC_MC, string LNMC_TEMP, string LNMC_STAB, string LNMC_STYP, string LNMC_REM, string LNMC_METH, string LNMC_LAB, string LNMC_CRED, string TEST_STAT, string FILE_FSET) {
                LNMCRow rowLNMCRow = ((LNMCRow)(this.NewRow()));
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
                        LNMC_MC,
                        LNMC_TEMP,
                        LNMC_STAB,
                        LNMC_STYP,
                        LNMC_REM,
                        LNMC_METH,
                        LNMC_LAB,
                        LNMC_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // The values are assigned by position: the first seven fill the key columns and
                // FILE_FSET fills the nineteenth, which is the last.
                rowLNMCRow.ItemArray = columnValuesArray;
                // Adding runs the primary-key and non-null checks. If the row is rejected, the
                // method throws and no row is returned.
                this.Rows.Add(rowLNMCRow);
                return rowLNMCRow;
            }
            
            /// <summary>
            /// Looks up a row by the seven primary-key strings, passed in key order. It returns
            /// null when no row matches, and matching is exact text comparison under the table's
            /// CaseSensitive setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LNMCRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((LNMCRow)(this.Rows.Find(new object[] {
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
            
            /// <summary>
            /// The base Clone copies the structure without rows. InitVars then re-reads each column
            /// by name from the clone, so the typed accessors return the clone's columns and not
            /// the source's.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                AGSv4.LNMCDataTable cln = ((AGSv4.LNMCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LNMCDataTable();
            }
            
            /// <summary>
            /// Binds every column field by looking up its name in Columns. A name that is missing
            /// from Columns leaves that field null.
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
                this.columnLNMC_MC = base.Columns["LNMC_MC"];
                this.columnLNMC_TEMP = base.Columns["LNMC_TEMP"];
                this.columnLNMC_STAB = base.Columns["LNMC_STAB"];
                this.columnLNMC_STYP = base.Columns["LNMC_STYP"];
                this.columnLNMC_REM = base.Columns["LNMC_REM"];
                this.columnLNMC_METH = base.Columns["LNMC_METH"];
                this.columnLNMC_LAB = base.Columns["LNMC_LAB"];
                this.columnLNMC_CRED = base.Columns["LNMC_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Builds the LNMC schema the same way as the LLPL table, with the same seven key
            /// columns and nineteen string columns in all. The key constraint uses the column
            /// fields, so the columns must exist before it is added.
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
                this.columnLNMC_MC = new global::System.Data.DataColumn("LNMC_MC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_MC);
                this.columnLNMC_TEMP = new global::System.Data.DataColumn("LNMC_TEMP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_TEMP);
                this.columnLNMC_STAB = new global::System.Data.DataColumn("LNMC_STAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_STAB);
                this.columnLNMC_STYP = new global::System.Data.DataColumn("LNMC_STYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_STYP);
                this.columnLNMC_REM = new global::System.Data.DataColumn("LNMC_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_REM);
                this.columnLNMC_METH = new global::System.Data.DataColumn("LNMC_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_METH);
                this.columnLNMC_LAB = new global::System.Data.DataColumn("LNMC_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_LAB);
                this.columnLNMC_CRED = new global::System.Data.DataColumn("LNMC_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLNMC_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // With true, this seven-column unique constraint becomes the primary key that
                // FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH searches.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyLNMC", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // Each key column rejects DBNull, so every row added must give all seven key
                // values. The other twelve columns may stay empty.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached LNMCRow with this table's columns. It must be filled and passed
            /// to AddLNMCRow before it is part of the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LNMCRow NewLNMCRow() {
                return ((LNMCRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Ensures that every row created for this table, whether by NewRow, AddLNMCRow or
            /// loading, is an LNMCRow, which is what the casts elsewhere depend on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LNMCRow(builder);
            }
            
            /// <summary>
            /// Reports LNMCRow as the row type, matching NewRowFromBuilder so that the base class
            /// and the casts agree.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LNMCRow);
            }
        }
    }
}
#pragma warning restore 1591

/*
 * Gives the AGSv4 DataSet two typed tables: DREMDataTable stores rows of five string columns keyed
 * by LOCA_ID, DREM_TOP and DREM_BASE, and ERESDataTable holds a long set of column fields with
 * typed accessors. In the DREM table, rows are made by NewRow, which the base DataTable routes
 * through NewRowFromBuilder so every row is a DREMRow, and Rows.Add then checks them against the
 * key. Row notifications from the base DataTable pass through the overridden On* methods, which
 * raise the typed DREM events. InitClass builds the columns and key, and InitVars later binds the
 * column fields by name after cloning or deserialization. GetTypedTableSchema describes the table
 * to XML serialization and adds the DataSet's schema to a schema set no more than once per
 * matching schema.
 */
#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {

        public partial class DREMDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Handlers added here run from OnRowChanging, after the base DataTable has raised its
            /// own RowChanging event, while the row still holds its pre-change state.
            /// </summary>
            public event DREMRowChangeEventHandler DREMRowChanging {
                add {
                    this.en += value;
                }
                remove {
                    this.en -= value;
                }
            }

            /// <summary>
            /// Handlers added here run from OnRowChanged, after the base RowChanged event, once the
            /// change is in the row.
            /// </summary>
            public event DREMRowChangeEventHandler DREMRowChanged {
                add {
                    this.eo += value;
                }
                remove {
                    this.eo -= value;
                }
            }

            /// <summary>
            /// Handlers added here run from OnRowDeleting, while the row's values can still be
            /// read.
            /// </summary>
            public event DREMRowChangeEventHandler DREMRowDeleting {
                add {
                    this.ep += value;
                }
                remove {
                    this.ep -= value;
                }
            }

            /// <summary>
            /// Handlers added here run from OnRowDeleted, when the row is already in the Deleted
            /// state.
            /// </summary>
            public event DREMRowChangeEventHandler DREMRowDeleted {
                add {
                    this.eq += value;
                }
                remove {
                    this.eq -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDREMRow(DREMRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds, fills and adds a row in one call. The value array is assigned by position,
            /// so its order must match the column order set up in InitClass: LOCA_ID, DREM_TOP,
            /// DREM_BASE, DREM_REM, FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DREMRow AddDREMRow(LOCARow parentLOCARowByDREMLOCA, string DREM_TOP, string DREM_BASE, string DREM_REM, string FILE_FSET) {
                DREMRow rowDREMRow = ((DREMRow)(this.NewRow()));
                // The first slot starts as null, so LOCA_ID is filled only from a parent row. If
                // no parent is given, LOCA_ID is left at its default, and because LOCA_ID
                // disallows null the Rows.Add below is expected to reject the row.
                object[] columnValuesArray = new object[] {
                        null,
                        DREM_TOP,
                        DREM_BASE,
                        DREM_REM,
                        FILE_FSET};
                if ((parentLOCARowByDREMLOCA != null)) {
                    // Takes the parent's first column by position, so this depends on the LOCA row
                    // holding its LOCA_ID value in column 0.
                    columnValuesArray[0] = parentLOCARowByDREMLOCA[0];
                }
                // The array length has to equal the column count, here five; a longer array makes
                // the ItemArray setter throw.
                rowDREMRow.ItemArray = columnValuesArray;
                // Constraints are checked here, not when ItemArray is set. A duplicate key or a
                // null key column throws, and the row is not added.
                this.Rows.Add(rowDREMRow);
                return rowDREMRow;
            }
            
            /// <summary>
            /// Rows.Find searches by the primary key made by the UniqueConstraint in InitClass, so
            /// the values must be given in key order: LOCA_ID, DREM_TOP, DREM_BASE. It returns null
            /// when no row matches. The depths are strings, so Find("BH1", "1.0", "2.0") does not
            /// match a row stored with "1.00" and "2.00". Text is compared using the table's
            /// CaseSensitive setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DREMRow FindByLOCA_IDDREM_TOPDREM_BASE(string LOCA_ID, string DREM_TOP, string DREM_BASE) {
                return ((DREMRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            DREM_TOP,
                            DREM_BASE})));
            }
            
            /// <summary>
            /// Enumerates Rows, so a foreach over the table yields DataRow objects that can be cast
            /// to DREMRow. Rows still in the Deleted state are included.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone makes the new table through CreateInstance and copies the schema into it.
            /// InitVars then binds the copy's column fields to the copy's own columns by name, so
            /// the typed accessors on the clone read the clone's data.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DREMDataTable cln = ((DREMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets the base Clone and Copy machinery produce a DREMDataTable instead of a plain
            /// DataTable; the cast in Clone needs this.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DREMDataTable();
            }
            
            /// <summary>
            /// Binds each column field by looking up its name in Columns. If a name is not in the
            /// collection, the indexer returns null and the field stays null; no exception is
            /// thrown here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnDREM_TOP = base.Columns["DREM_TOP"];
                this.columnDREM_BASE = base.Columns["DREM_BASE"];
                this.columnDREM_REM = base.Columns["DREM_REM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Adds the five string columns in the order that AddDREMRow's value array assumes,
            /// then declares the key. Changing the order here without changing that array would put
            /// values into the wrong columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnDREM_TOP = new global::System.Data.DataColumn("DREM_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDREM_TOP);
                this.columnDREM_BASE = new global::System.Data.DataColumn("DREM_BASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDREM_BASE);
                this.columnDREM_REM = new global::System.Data.DataColumn("DREM_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDREM_REM);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // Passing true makes this constraint the table's primary key, which Rows.Find
                // uses. A second row with the same LOCA_ID, DREM_TOP and DREM_BASE, for example
                // two rows of ("BH1", "0.50", "1.20"), is rejected with a ConstraintException when
                // it is added.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyDREM", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnDREM_TOP,
                                this.columnDREM_BASE}, true));
                // The three key columns refuse null or DBNull. DREM_REM and FILE_FSET may stay
                // empty.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnDREM_TOP.AllowDBNull = false;
                this.columnDREM_BASE.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row with this table's schema. It does not appear in Rows until it
            /// is passed to AddDREMRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DREMRow NewDREMRow() {
                return ((DREMRow)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow and the other row-creating paths of the base DataTable call this, so rows
            /// made by this table are DREMRow instances. That is what lets the casts of e.Row and
            /// NewRow() in this class hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DREMRow(builder);
            }
            
            /// <summary>
            /// Reports DREMRow as the row type, so arrays of rows that the base table creates are
            /// typed as DREMRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DREMRow);
            }
            
            /// <summary>
            /// Calls the base first, so handlers on the untyped RowChanged event run before the
            /// typed DREMRowChanged handlers. e.Action says whether the row was added, changed,
            /// committed or rolled back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.eo != null)) {
                    this.eo(this, new DREMRowChangeEvent(((DREMRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Calls the base first, so untyped RowChanging handlers run before the typed
            /// DREMRowChanging handlers. If any handler throws, the exception reaches the caller
            /// that started the change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.en != null)) {
                    this.en(this, new DREMRowChangeEvent(((DREMRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// At this point the row's state is Deleted. Handlers that read its current values get
            /// DeletedRowInaccessibleException and must ask for the Original version instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.eq != null)) {
                    this.eq(this, new DREMRowChangeEvent(((DREMRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the row is marked Deleted, so handlers can still read its current
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ep != null)) {
                    this.ep(this, new DREMRowChangeEvent(((DREMRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that deletion at once, so the row leaves the
            /// collection instead of staying in the Deleted state and does not appear in
            /// GetChanges. Calling Delete on the row keeps it as a pending deletion instead.
            /// Removing a row that is not in this table throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveDREMRow(DREMRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Used by XmlSchemaProviderAttribute-style serialization to describe this table. It
            /// returns a complex type with a sequence of two wildcards and two fixed attributes,
            /// and makes sure the whole DataSet schema is in xs. If a matching schema is already
            /// there, it is not added again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh AGSv4 is made only to read its Namespace and its serializable schema; no
                // data is loaded into it.
                AGSv4 ds = new AGSv4();
                // First wildcard: any number of elements, from zero upward, from the XML Schema
                // namespace. They are validated leniently (Lax), which leaves room for an inline
                // schema.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second wildcard: at least one element from the DataSet diffgram namespace.
                // MaxOccurs keeps its default of one.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Two attributes with fixed values record the DataSet namespace and the typed
                // table name, so a reader can map the XML back to DREMDataTable.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "DREMDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The schema of the whole DataSet, not just this table, is what gets registered in
                // xs.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // When xs already has schemas for the DataSet's target namespace, each one is
                // written out and compared with this DataSet's schema by bytes. This keeps a copy
                // that is already registered from being added twice.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The DataSet schema is written once into s1, and each candidate is then
                        // written into s2 for the comparison.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Resets s2 to empty so that each candidate is written from the start,
                            // without bytes left over from the previous schema.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Equal lengths are a quick first check; candidates with a different
                            // length are skipped without reading any bytes.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads one byte from each stream per step and stops at the first
                                // pair that differs or when s1 reaches its end. The loop body is
                                // empty because the reads in the condition do all the work.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // When s1 has been read to its end, the candidate counts as a
                                // match, and the type is returned without adding the schema to xs.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both memory streams on every path, including
                        // the early return inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace is not in xs yet, or when no schema already there
                // matched, so the DataSet schema is added once here.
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
        public partial class ERESDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// The ERES column fields are set up when the table is built or bound again by
            /// InitVars. The matching Column properties below return them directly, and a field is
            /// null until one of those steps has run.
            /// </summary>
            private global::System.Data.DataColumn columnLOCA_ID;

            private global::System.Data.DataColumn columnSAMP_TOP;

            private global::System.Data.DataColumn columnSAMP_REF;

            private global::System.Data.DataColumn columnSAMP_TYPE;

            private global::System.Data.DataColumn columnSAMP_ID;

            private global::System.Data.DataColumn columnSPEC_REF;

            private global::System.Data.DataColumn columnSPEC_DPTH;

            private global::System.Data.DataColumn columnERES_TYPE;

            private global::System.Data.DataColumn columnERES_METH;

            private global::System.Data.DataColumn columnERES_CODE;

            private global::System.Data.DataColumn columnERES_NAME;

            private global::System.Data.DataColumn columnERES_TEST;

            private global::System.Data.DataColumn columnERES_LBID;

            private global::System.Data.DataColumn columnERES_TNAM;

            private global::System.Data.DataColumn columnERES_RDAT;

            private global::System.Data.DataColumn columnERES_SGRP;

            private global::System.Data.DataColumn columnSPEC_PREP;

            private global::System.Data.DataColumn columnSPEC_DESC;

            private global::System.Data.DataColumn columnERES_DTIM;

            private global::System.Data.DataColumn columnERES_TORD;

            private global::System.Data.DataColumn columnERES_MATX;

            private global::System.Data.DataColumn columnERES_LOCN;

            private global::System.Data.DataColumn columnERES_BAS;

            private global::System.Data.DataColumn columnERES_DIL;

            private global::System.Data.DataColumn columnERES_LMTH;

            private global::System.Data.DataColumn columnERES_LDTM;

            private global::System.Data.DataColumn columnERES_IREF;

            private global::System.Data.DataColumn columnERES_RVAL;

            private global::System.Data.DataColumn columnERES_RUNI;

            private global::System.Data.DataColumn columnERES_RTXT;

            private global::System.Data.DataColumn columnERES_RTCD;

            private global::System.Data.DataColumn columnERES_RRES;

            private global::System.Data.DataColumn columnERES_DETF;

            private global::System.Data.DataColumn columnERES_ORG;

            private global::System.Data.DataColumn columnERES_IQLF;

            private global::System.Data.DataColumn columnERES_LQLF;

            private global::System.Data.DataColumn columnERES_RDLM;

            private global::System.Data.DataColumn columnERES_MDLM;

            private global::System.Data.DataColumn columnERES_QLM;

            private global::System.Data.DataColumn columnERES_DUNI;

            private global::System.Data.DataColumn columnERES_TICP;

            private global::System.Data.DataColumn columnERES_TICT;

            private global::System.Data.DataColumn columnERES_SIZE;

            private global::System.Data.DataColumn columnERES_PERP;

            private global::System.Data.DataColumn columnERES_REM;

            private global::System.Data.DataColumn columnERES_LAB;

            private global::System.Data.DataColumn columnERES_CRED;

            private global::System.Data.DataColumn columnTEST_STAT;

            private global::System.Data.DataColumn columnFILE_FSET;

            /// <summary>
            /// The table is named "ERES" before the columns are built. BeginInit and EndInit wrap
            /// InitClass, so column and constraint setup is treated as one initialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ERESDataTable() {
                this.TableName = "ERES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies table-level settings, but not columns, from an existing table. It reads
            /// table.DataSet, so the source must belong to a DataSet or a NullReferenceException
            /// follows. CaseSensitive, Locale and Namespace are copied only where they differ from
            /// the DataSet, so matching values stay inherited from the DataSet.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ERESDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture name strings. For example, a table set to
                // "en-GB" inside a DataSet set to "en-US" keeps "en-GB" here.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied without any check.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Used when a table is deserialized. The base constructor restores the columns and
            /// rows from info, and InitVars then binds the column fields to those restored columns
            /// by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ERESDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Like every other Column property of this table, this exposes the bound column object
            /// itself, not a copy. Changing its settings changes the table schema.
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
            public global::System.Data.DataColumn ERES_TYPEColumn {
                get {
                    return this.columnERES_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_METHColumn {
                get {
                    return this.columnERES_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_CODEColumn {
                get {
                    return this.columnERES_CODE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_NAMEColumn {
                get {
                    return this.columnERES_NAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_TESTColumn {
                get {
                    return this.columnERES_TEST;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_LBIDColumn {
                get {
                    return this.columnERES_LBID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_TNAMColumn {
                get {
                    return this.columnERES_TNAM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_RDATColumn {
                get {
                    return this.columnERES_RDAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_SGRPColumn {
                get {
                    return this.columnERES_SGRP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_PREPColumn {
                get {
                    return this.columnSPEC_PREP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_DESCColumn {
                get {
                    return this.columnSPEC_DESC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_DTIMColumn {
                get {
                    return this.columnERES_DTIM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_TORDColumn {
                get {
                    return this.columnERES_TORD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_MATXColumn {
                get {
                    return this.columnERES_MATX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_LOCNColumn {
                get {
                    return this.columnERES_LOCN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_BASColumn {
                get {
                    return this.columnERES_BAS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_DILColumn {
                get {
                    return this.columnERES_DIL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_LMTHColumn {
                get {
                    return this.columnERES_LMTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_LDTMColumn {
                get {
                    return this.columnERES_LDTM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_IREFColumn {
                get {
                    return this.columnERES_IREF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_RVALColumn {
                get {
                    return this.columnERES_RVAL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_RUNIColumn {
                get {
                    return this.columnERES_RUNI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_RTXTColumn {
                get {
                    return this.columnERES_RTXT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_RTCDColumn {
                get {
                    return this.columnERES_RTCD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_RRESColumn {
                get {
                    return this.columnERES_RRES;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_DETFColumn {
                get {
                    return this.columnERES_DETF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_ORGColumn {
                get {
                    return this.columnERES_ORG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_IQLFColumn {
                get {
                    return this.columnERES_IQLF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_LQLFColumn {
                get {
                    return this.columnERES_LQLF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_RDLMColumn {
                get {
                    return this.columnERES_RDLM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_MDLMColumn {
                get {
                    return this.columnERES_MDLM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_QLMColumn {
                get {
                    return this.columnERES_QLM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_DUNIColumn {
                get {
                    return this.columnERES_DUNI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_TICPColumn {
                get {
                    return this.columnERES_TICP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_TICTColumn {
                get {
                    return this.columnERES_TICT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_SIZEColumn {
                get {
                    return this.columnERES_SIZE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_PERPColumn {
                get {
                    return this.columnERES_PERP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_REMColumn {
                get {
                    return this.columnERES_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_LABColumn {
                get {
                    return this.columnERES_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ERES_CREDColumn {
                get {
                    return this.columnERES_CRED;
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
            /// Counts everything in Rows, including rows that are deleted but not yet accepted.
            /// Browsable(false) keeps the property out of designer property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at that position in Rows to ERESRow. An index outside 0 to Count - 1
            /// throws, and rows in the Deleted state are still returned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ERESRow this[int index] {
                get {
                    return ((ERESRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// These are field-like events: handlers are kept in a delegate field of the same name,
            /// unlike the DREM events, which add and remove handlers explicitly.
            /// </summary>
            public event ERESRowChangeEventHandler ERESRowChanging;
            
            public event ERESRowChangeEventHandler ERESRowChanged;
            
            public event ERESRowChangeEventHandler ERESRowDeleting;

            public event ERESRowChangeEventHandler ERESRowDeleted;
        }
    }
}

#pragma warning restore 1591

/*
 * Defines two typed tables of the AGSv4 DataSet, PREM and PROJ, each a DataTable of string columns
 * whose first column (PREM_DTIM or PROJ_ID) is a non-null primary key. InitClass builds the
 * columns and the key, and the PROJ public constructor calls it between BeginInit and EndInit.
 * InitVars rebinds the cached column fields by name after cloning or deserialization. The typed
 * Add, Find, New and Remove methods wrap the base Rows collection. NewRowFromBuilder makes every
 * row of the typed row class, which lets the OnRow overrides cast e.Row before passing each base
 * notification on to the matching typed event, whose subscriptions are kept by lock-free
 * compare-and-swap loops.
 */
namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        
        public partial class PREMDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Raised from OnRowChanging before a change to a PREM row takes effect; the add and
            /// remove accessors update mm in a retry loop so that concurrent subscribers are not
            /// lost.
            /// </summary>
            public event PREMRowChangeEventHandler PREMRowChanging {
                add {
                    // Snapshot of the current handler list; delegates are immutable, so Combine
                    // below builds a new list and leaves this one untouched.
                    PREMRowChangeEventHandler mm_tmp = this.mm;
                    PREMRowChangeEventHandler mm_wkDel;
                    do {
                        mm_wkDel = mm_tmp;
                        mm_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Combine(mm_wkDel, value)));
                        // CompareExchange installs the new list only if mm still equals the
                        // snapshot, and it returns whatever mm held; if another thread replaced D1
                        // with D2 meanwhile, it returns D2, the while test sees D2 differ from D1,
                        // and the loop combines again onto D2.
                        mm_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mm, mm_tmp, mm_wkDel);
                    }
                    while ((object)mm_tmp != (object)mm_wkDel);
                }
                remove {
                    PREMRowChangeEventHandler mm_tmp = this.mm;
                    PREMRowChangeEventHandler mm_wkDel;
                    do {
                        mm_wkDel = mm_tmp;
                        // Removing a handler that was never added returns the same list, so the
                        // exchange succeeds on the first pass and nothing changes; removing the
                        // last handler leaves mm null.
                        mm_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Remove(mm_wkDel, value)));
                        mm_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mm, mm_tmp, mm_wkDel);
                    }
                    while ((object)mm_tmp != (object)mm_wkDel);
                }
            }
            
            /// <summary>
            /// Same retry pattern on mn, whose handlers OnRowChanged runs after the base table has
            /// applied the change.
            /// </summary>
            public event PREMRowChangeEventHandler PREMRowChanged {
                add {
                    PREMRowChangeEventHandler mn_tmp = this.mn;
                    PREMRowChangeEventHandler mn_wkDel;
                    do {
                        mn_wkDel = mn_tmp;
                        mn_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Combine(mn_wkDel, value)));
                        mn_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mn, mn_tmp, mn_wkDel);
                    }
                    while ((object)mn_tmp != (object)mn_wkDel);
                }
                remove {
                    PREMRowChangeEventHandler mn_tmp = this.mn;
                    PREMRowChangeEventHandler mn_wkDel;
                    do {
                        mn_wkDel = mn_tmp;
                        mn_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Remove(mn_wkDel, value)));
                        mn_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mn, mn_tmp, mn_wkDel);
                    }
                    while ((object)mn_tmp != (object)mn_wkDel);
                }
            }
            
            /// <summary>
            /// Same retry pattern on mo, which OnRowDeleting invokes before a row is deleted.
            /// </summary>
            public event PREMRowChangeEventHandler PREMRowDeleting {
                add {
                    PREMRowChangeEventHandler mo_tmp = this.mo;
                    PREMRowChangeEventHandler mo_wkDel;
                    do {
                        mo_wkDel = mo_tmp;
                        mo_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Combine(mo_wkDel, value)));
                        mo_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mo, mo_tmp, mo_wkDel);
                    }
                    while ((object)mo_tmp != (object)mo_wkDel);
                }
                remove {
                    PREMRowChangeEventHandler mo_tmp = this.mo;
                    PREMRowChangeEventHandler mo_wkDel;
                    do {
                        mo_wkDel = mo_tmp;
                        mo_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Remove(mo_wkDel, value)));
                        mo_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mo, mo_tmp, mo_wkDel);
                    }
                    while ((object)mo_tmp != (object)mo_wkDel);
                }
            }
            
            /// <summary>
            /// Same retry pattern on mp, which OnRowDeleted invokes after the deletion.
            /// </summary>
            public event PREMRowChangeEventHandler PREMRowDeleted {
                add {
                    PREMRowChangeEventHandler mp_tmp = this.mp;
                    PREMRowChangeEventHandler mp_wkDel;
                    do {
                        mp_wkDel = mp_tmp;
                        mp_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Combine(mp_wkDel, value)));
                        mp_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mp, mp_tmp, mp_wkDel);
                    }
                    while ((object)mp_tmp != (object)mp_wkDel);
                }
                remove {
                    PREMRowChangeEventHandler mp_tmp = this.mp;
                    PREMRowChangeEventHandler mp_wkDel;
                    do {
                        mp_wkDel = mp_tmp;
                        mp_tmp = ((PREMRowChangeEventHandler)(System.Delegate.Remove(mp_wkDel, value)));
                        mp_tmp = global::System.Threading.Interlocked.CompareExchange<PREMRowChangeEventHandler>(ref this.mp, mp_tmp, mp_wkDel);
                    }
                    while ((object)mp_tmp != (object)mp_wkDel);
                }
            }

            /// <summary>
            /// Adds a row made by NewPREMRow; a row already in a table is rejected, and a repeated
            /// or missing PREM_DTIM breaks the primary key and throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPREMRow(PREMRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds, fills and adds a row in one call, returning the attached row so the caller
            /// can keep working with it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PREMRow AddPREMRow(string PREM_DTIM, string PREM_COMP, string PREM_REM, string PREM_DURN, string PREM_ETIM, string FILE_FSET) {
                // NewRow goes through NewRowFromBuilder, so the detached row is already a PREMRow
                // and the cast holds.
                PREMRow rowPREMRow = ((PREMRow)(this.NewRow()));
                // Values are placed by position, so this order must match the column order
                // InitClass creates, PREM_DTIM first and FILE_FSET last; reordering either side
                // puts values in the wrong columns without any error.
                object[] columnValuesArray = new object[] {
                        PREM_DTIM,
                        PREM_COMP,
                        PREM_REM,
                        PREM_DURN,
                        PREM_ETIM,
                        FILE_FSET};
                // ItemArray sets every column at once; a null argument leaves that column as
                // DBNull, which for PREM_DTIM makes the Add below throw because the column
                // disallows nulls.
                rowPREMRow.ItemArray = columnValuesArray;
                // Add enforces the PREM_DTIM key, so a duplicate throws here and the row stays
                // detached; a successful add raises the changing and changed events through the
                // overrides below.
                this.Rows.Add(rowPREMRow);
                return rowPREMRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PREMRow FindByPREM_DTIM(string PREM_DTIM) {
                // Find searches the primary key set in InitClass, which is PREM_DTIM alone,
                // compares strings according to the table's CaseSensitive setting, and returns
                // null when no row matches.
                return ((PREMRow)(this.Rows.Find(new object[] {
                            PREM_DTIM})));
            }
            
            /// <summary>
            /// Enumerates the base Rows collection, so a foreach over the table yields PREMRow
            /// objects typed as object, including rows marked deleted that have not yet been
            /// accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                // base.Clone copies the schema but no rows into a new instance from
                // CreateInstance; InitVars then points the cached column fields at the clone's own
                // columns and not at this table's.
                PREMDataTable cln = ((PREMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base class calls this whenever it needs an empty table of the same type, for
            /// example during Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PREMDataTable();
            }
            
            /// <summary>
            /// Columns are looked up by name, so a missing or renamed column leaves its field null
            /// without throwing; this must run whenever the columns were made by something other
            /// than InitClass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPREM_DTIM = base.Columns["PREM_DTIM"];
                this.columnPREM_COMP = base.Columns["PREM_COMP"];
                this.columnPREM_REM = base.Columns["PREM_REM"];
                this.columnPREM_DURN = base.Columns["PREM_DURN"];
                this.columnPREM_ETIM = base.Columns["PREM_ETIM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Creates the six string columns in the order AddPREMRow relies on, then makes
            /// PREM_DTIM the primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPREM_DTIM = new global::System.Data.DataColumn("PREM_DTIM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREM_DTIM);
                this.columnPREM_COMP = new global::System.Data.DataColumn("PREM_COMP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREM_COMP);
                this.columnPREM_REM = new global::System.Data.DataColumn("PREM_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREM_REM);
                this.columnPREM_DURN = new global::System.Data.DataColumn("PREM_DURN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREM_DURN);
                this.columnPREM_ETIM = new global::System.Data.DataColumn("PREM_ETIM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREM_ETIM);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The true argument makes AGSfileKeyPREM the primary key, which is what Rows.Find
                // and FindByPREM_DTIM search.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyPREM", new global::System.Data.DataColumn[] {
                                this.columnPREM_DTIM}, true));
                // Marks the key column non-nullable and unique, in line with the primary key
                // constraint added just above.
                this.columnPREM_DTIM.AllowDBNull = false;
                this.columnPREM_DTIM.Unique = true;
            }
            
            /// <summary>
            /// Returns a detached PREMRow with default values; it joins the table only once it is
            /// passed to AddPREMRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PREMRow NewPREMRow() {
                return ((PREMRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Every row the table makes comes from here, which is why the PREMRow casts in
                // AddPREMRow and the OnRow overrides hold.
                return new PREMRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                // Tells the base table which row type it builds, in line with NewRowFromBuilder.
                return typeof(PREMRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base call runs first, so handlers of the untyped RowChanged event see the
                // change before the typed handlers held in mn do.
                base.OnRowChanged(e);
                // Checking for null skips allocating a PREMRowChangeEvent when nobody has
                // subscribed.
                if ((this.mn != null)) {
                    this.mn(this, new PREMRowChangeEvent(((PREMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Base handlers run first; an exception thrown by any handler here propagates to
                // the code that made the change.
                base.OnRowChanging(e);
                if ((this.mm != null)) {
                    this.mm(this, new PREMRowChangeEvent(((PREMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // Runs after the row is marked deleted, so handlers get the row in its deleted
                // state.
                base.OnRowDeleted(e);
                if ((this.mp != null)) {
                    this.mp(this, new PREMRowChangeEvent(((PREMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // Runs before the deletion, while the row still holds its current values.
                base.OnRowDeleting(e);
                if ((this.mo != null)) {
                    this.mo(this, new PREMRowChangeEvent(((PREMRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePREMRow(PREMRow row) {
                // Rows.Remove takes the row out of the collection instead of only marking it
                // deleted, so no pending deletion is left for later change tracking.
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A separate AGSv4 instance supplies the DataSet namespace and the serializable
                // schema used below.
                AGSv4 ds = new AGSv4();
                // First wildcard: any number of elements from the XML Schema namespace, none
                // included; decimal.MaxValue is how the schema object model expresses an unbounded
                // maxOccurs.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                // Lax processing validates matched elements when their definitions are known and
                // accepts them when they are not.
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second wildcard: at least one element from the DataSet diffgram namespace, with
                // MaxOccurs left at its default of one.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // The two fixed attributes tie the type to the DataSet namespace and to the
                // PREMDataTable type name.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "PREMDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // Looks for a schema already in xs under the same target namespace, so that
                // repeated calls do not add the DataSet schema again.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The DataSet schema is written into s1 once; each candidate is written
                        // into s2, which is emptied first so bytes from the previous candidate
                        // cannot remain.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Only candidates of equal byte length are compared; with both at
                            // 2,048 bytes, the loop reads byte pairs until s1 reaches 2,048 or a
                            // pair differs.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Each test reads one byte from each stream, so both positions
                                // move together; the body is empty because the condition does all
                                // the work.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match, and the type is
                                // returned without adding anything; the finally block still closes
                                // both streams on this early return.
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
                // Reached when xs held nothing under that namespace or no candidate matched, so
                // the DataSet schema is added here.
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
        public partial class PROJDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached column references set by InitClass or InitVars; the typed accessors below
            /// return them without a name lookup.
            /// </summary>
            private global::System.Data.DataColumn columnPROJ_ID;
            
            private global::System.Data.DataColumn columnPROJ_NAME;
            
            private global::System.Data.DataColumn columnPROJ_LOC;
            
            private global::System.Data.DataColumn columnPROJ_CLNT;
            
            private global::System.Data.DataColumn columnPROJ_CONT;
            
            private global::System.Data.DataColumn columnPROJ_ENG;
            
            private global::System.Data.DataColumn columnPROJ_MEMO;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            /// <summary>
            /// Backing delegates for the four typed row events, read by the OnRow overrides and
            /// updated by the accessors' compare-and-swap loops; null means nobody has subscribed.
            /// </summary>
            private PROJRowChangeEventHandler projRowChanging;
            
            private PROJRowChangeEventHandler projRowChanged;
            
            private PROJRowChangeEventHandler projRowDeleting;
            
            private PROJRowChangeEventHandler projRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PROJDataTable() {
                // The name is set before InitClass, and BeginInit and EndInit enclose the creation
                // of the columns and the AGSfileKeyPROJ constraint as one initialization.
                this.TableName = "PROJ";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PROJDataTable(global::System.Data.DataTable table) {
                // Copies table-level settings from an existing table but no columns or rows;
                // table.DataSet must be non-null because every comparison reads it.
                this.TableName = table.TableName;
                // A setting is copied only where the source differs from its DataSet, so values
                // the source only inherits are left to be inherited here as well.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString names, such as en-GB against en-US, and
                // not by object identity.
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
            protected PROJDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // The base constructor restores the columns from the serialized data, so only
                // InitVars runs to bind the fields; InitClass here would try to add the same
                // columns again.
                this.InitVars();
            }
            
            /// <summary>
            /// These accessors return the cached columns, which stay null until InitClass or
            /// InitVars has run, as after the copying constructor above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROJ_IDColumn {
                get {
                    return this.columnPROJ_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROJ_NAMEColumn {
                get {
                    return this.columnPROJ_NAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROJ_LOCColumn {
                get {
                    return this.columnPROJ_LOC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROJ_CLNTColumn {
                get {
                    return this.columnPROJ_CLNT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROJ_CONTColumn {
                get {
                    return this.columnPROJ_CONT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROJ_ENGColumn {
                get {
                    return this.columnPROJ_ENG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROJ_MEMOColumn {
                get {
                    return this.columnPROJ_MEMO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            /// <summary>
            /// Counts every entry in Rows, including rows marked deleted that have not yet been
            /// accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Positional access cast to PROJRow; an index outside 0 to Count - 1 throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PROJRow this[int index] {
                get {
                    return ((PROJRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Raised from OnRowChanging; the accessors repeat the compare-and-swap until no other
            /// thread has changed projRowChanging between the read and the write.
            /// </summary>
            public event PROJRowChangeEventHandler PROJRowChanging {
                add {
                    PROJRowChangeEventHandler changing_tmp = this.projRowChanging;
                    PROJRowChangeEventHandler changing_wkDel;
                    do {
                        changing_wkDel = changing_tmp;
                        changing_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Combine(changing_wkDel, value)));
                        // If another subscriber got in first, CompareExchange returns that newer
                        // list, which differs from changing_wkDel, and the loop combines onto it
                        // instead of overwriting it.
                        changing_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowChanging, changing_tmp, changing_wkDel);
                    }
                    while ((object)changing_tmp != (object)changing_wkDel);
                }
                remove {
                    PROJRowChangeEventHandler changing_tmp = this.projRowChanging;
                    PROJRowChangeEventHandler changing_wkDel;
                    do {
                        changing_wkDel = changing_tmp;
                        // Removing a handler that is not subscribed leaves the list as it was;
                        // removing the only one leaves the field null.
                        changing_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Remove(changing_wkDel, value)));
                        changing_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowChanging, changing_tmp, changing_wkDel);
                    }
                    while ((object)changing_tmp != (object)changing_wkDel);
                }
            }
            
            /// <summary>
            /// Same retry pattern on projRowChanged, whose handlers run after the base table has
            /// applied a change.
            /// </summary>
            public event PROJRowChangeEventHandler PROJRowChanged {
                add {
                    PROJRowChangeEventHandler changed_tmp = this.projRowChanged;
                    PROJRowChangeEventHandler changed_wkDel;
                    do {
                        changed_wkDel = changed_tmp;
                        changed_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Combine(changed_wkDel, value)));
                        changed_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowChanged, changed_tmp, changed_wkDel);
                    }
                    while ((object)changed_tmp != (object)changed_wkDel);
                }
                remove {
                    PROJRowChangeEventHandler changed_tmp = this.projRowChanged;
                    PROJRowChangeEventHandler changed_wkDel;
                    do {
                        changed_wkDel = changed_tmp;
                        changed_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Remove(changed_wkDel, value)));
                        changed_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowChanged, changed_tmp, changed_wkDel);
                    }
                    while ((object)changed_tmp != (object)changed_wkDel);
                }
            }
            
            /// <summary>
            /// Same retry pattern on projRowDeleting, invoked while the row still holds its current
            /// values.
            /// </summary>
            public event PROJRowChangeEventHandler PROJRowDeleting {
                add {
                    PROJRowChangeEventHandler deleting_tmp = this.projRowDeleting;
                    PROJRowChangeEventHandler deleting_wkDel;
                    do {
                        deleting_wkDel = deleting_tmp;
                        deleting_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Combine(deleting_wkDel, value)));
                        deleting_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowDeleting, deleting_tmp, deleting_wkDel);
                    }
                    while ((object)deleting_tmp != (object)deleting_wkDel);
                }
                remove {
                    PROJRowChangeEventHandler deleting_tmp = this.projRowDeleting;
                    PROJRowChangeEventHandler deleting_wkDel;
                    do {
                        deleting_wkDel = deleting_tmp;
                        deleting_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Remove(deleting_wkDel, value)));
                        deleting_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowDeleting, deleting_tmp, deleting_wkDel);
                    }
                    while ((object)deleting_tmp != (object)deleting_wkDel);
                }
            }
            
            /// <summary>
            /// Same retry pattern on projRowDeleted, invoked once the row is marked deleted.
            /// </summary>
            public event PROJRowChangeEventHandler PROJRowDeleted {
                add {
                    PROJRowChangeEventHandler deleted_tmp = this.projRowDeleted;
                    PROJRowChangeEventHandler deleted_wkDel;
                    do {
                        deleted_wkDel = deleted_tmp;
                        deleted_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Combine(deleted_wkDel, value)));
                        deleted_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowDeleted, deleted_tmp, deleted_wkDel);
                    }
                    while ((object)deleted_tmp != (object)deleted_wkDel);
                }
                remove {
                    PROJRowChangeEventHandler deleted_tmp = this.projRowDeleted;
                    PROJRowChangeEventHandler deleted_wkDel;
                    do {
                        deleted_wkDel = deleted_tmp;
                        deleted_tmp = ((PROJRowChangeEventHandler)(System.Delegate.Remove(deleted_wkDel, value)));
                        deleted_tmp = global::System.Threading.Interlocked.CompareExchange<PROJRowChangeEventHandler>(ref this.projRowDeleted, deleted_tmp, deleted_wkDel);
                    }
                    while ((object)deleted_tmp != (object)deleted_wkDel);
                }
            }

            /// <summary>
            /// Adds a row made by NewPROJRow; a repeated or missing PROJ_ID breaks the primary key
            /// and throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPROJRow(PROJRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PROJRow AddPROJRow(string PROJ_ID, string PROJ_NAME, string PROJ_LOC, string PROJ_CLNT, string PROJ_CONT, string PROJ_ENG, string PROJ_MEMO, string FILE_FSET) {
                // NewRow goes through NewRowFromBuilder, so the cast to PROJRow holds.
                PROJRow rowPROJRow = ((PROJRow)(this.NewRow()));
                // Positional values: this order must match InitClass, PROJ_ID first through
                // FILE_FSET eighth, or values land in the wrong columns.
                object[] columnValuesArray = new object[] {
                        PROJ_ID,
                        PROJ_NAME,
                        PROJ_LOC,
                        PROJ_CLNT,
                        PROJ_CONT,
                        PROJ_ENG,
                        PROJ_MEMO,
                        FILE_FSET};
                // A null PROJ_ID leaves the key as DBNull, and the Add below throws because that
                // column disallows nulls.
                rowPROJRow.ItemArray = columnValuesArray;
                // A duplicate PROJ_ID throws here and leaves the row detached; success raises the
                // typed changing and changed events.
                this.Rows.Add(rowPROJRow);
                return rowPROJRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PROJRow FindByPROJ_ID(string PROJ_ID) {
                // Searches the AGSfileKeyPROJ primary key, which is PROJ_ID alone, and returns
                // null when no row matches.
                return ((PROJRow)(this.Rows.Find(new object[] {
                            PROJ_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                // Enumerates the base Rows collection, deleted but unaccepted rows included.
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                // The clone gets the schema without rows, and InitVars points its cached fields at
                // its own columns.
                PROJDataTable cln = ((PROJDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                // Used by the base class to make an empty PROJDataTable, for example during Clone.
                return new PROJDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // Name lookups return null for a missing column without throwing, which would
                // leave that accessor null.
                this.columnPROJ_ID = base.Columns["PROJ_ID"];
                this.columnPROJ_NAME = base.Columns["PROJ_NAME"];
                this.columnPROJ_LOC = base.Columns["PROJ_LOC"];
                this.columnPROJ_CLNT = base.Columns["PROJ_CLNT"];
                this.columnPROJ_CONT = base.Columns["PROJ_CONT"];
                this.columnPROJ_ENG = base.Columns["PROJ_ENG"];
                this.columnPROJ_MEMO = base.Columns["PROJ_MEMO"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Column order here fixes the positions AddPROJRow fills, so the two must change
                // together.
                this.columnPROJ_ID = new global::System.Data.DataColumn("PROJ_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJ_ID);
                this.columnPROJ_NAME = new global::System.Data.DataColumn("PROJ_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJ_NAME);
                this.columnPROJ_LOC = new global::System.Data.DataColumn("PROJ_LOC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJ_LOC);
                this.columnPROJ_CLNT = new global::System.Data.DataColumn("PROJ_CLNT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJ_CLNT);
                this.columnPROJ_CONT = new global::System.Data.DataColumn("PROJ_CONT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJ_CONT);
                this.columnPROJ_ENG = new global::System.Data.DataColumn("PROJ_ENG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJ_ENG);
                this.columnPROJ_MEMO = new global::System.Data.DataColumn("PROJ_MEMO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJ_MEMO);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The true argument makes PROJ_ID the primary key that FindByPROJ_ID relies on.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyPROJ", new global::System.Data.DataColumn[] {
                                this.columnPROJ_ID}, true));
                // Keeps the key column non-nullable and unique, in line with the constraint just
                // added.
                this.columnPROJ_ID.AllowDBNull = false;
                this.columnPROJ_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PROJRow NewPROJRow() {
                // Returns a detached PROJRow with default values; it joins the table only through
                // AddPROJRow.
                return ((PROJRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Every row the table makes is a PROJRow from here, which keeps the casts in the
                // OnRow overrides valid.
                return new PROJRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PROJRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // Untyped handlers run first, then the typed PROJRowChanged handlers with the row
                // cast to PROJRow.
                base.OnRowChanged(e);
                if ((this.projRowChanged != null)) {
                    this.projRowChanged(this, new PROJRowChangeEvent(((PROJRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // An exception from any handler here propagates to the code that made the change.
                base.OnRowChanging(e);
                if ((this.projRowChanging != null)) {
                    this.projRowChanging(this, new PROJRowChangeEvent(((PROJRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // Raised after the row is marked deleted.
                base.OnRowDeleted(e);
                if ((this.projRowDeleted != null)) {
                    this.projRowDeleted(this, new PROJRowChangeEvent(((PROJRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // Raised before the deletion, while the row values are still current.
                base.OnRowDeleting(e);
                if ((this.projRowDeleting != null)) {
                    this.projRowDeleting(this, new PROJRowChangeEvent(((PROJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePROJRow(PROJRow row) {
                // Rows.Remove takes the row out of the collection outright instead of leaving a
                // pending deletion.
                this.Rows.Remove(row);
            }
        }
    }
}

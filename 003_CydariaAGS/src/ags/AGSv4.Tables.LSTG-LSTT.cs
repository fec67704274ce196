#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class LSTGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Runs when a table is rebuilt from serialized data. The base constructor restores the
            /// columns itself, so only InitVars runs here to rebind the column fields by name.
            /// Calling InitClass instead would try to add columns whose names already exist, and
            /// DataColumnCollection rejects duplicate names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected LSTGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the field set by InitClass or InitVars. It is null if InitVars ran while no
            /// column named LOCA_ID existed, because Columns[string] returns null for an unknown
            /// name. The other column properties below work the same way.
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
            public global::System.Data.DataColumn LSTG_ICLColumn {
                get {
                    return this.columnLSTG_ICL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_PHColumn {
                get {
                    return this.columnLSTG_PH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_LIMEColumn {
                get {
                    return this.columnLSTG_LIME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_SUITColumn {
                get {
                    return this.columnLSTG_SUIT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_425Column {
                get {
                    return this.columnLSTG_425;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_REMColumn {
                get {
                    return this.columnLSTG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_METHColumn {
                get {
                    return this.columnLSTG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_LABColumn {
                get {
                    return this.columnLSTG_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTG_CREDColumn {
                get {
                    return this.columnLSTG_CRED;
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
            /// Casts the row at that position. An index outside 0 to Count-1 throws from Rows. The
            /// cast works for rows this table creates, because NewRowFromBuilder makes them
            /// LSTGRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTGRow this[int index] {
                get {
                    return ((LSTGRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Handlers are combined into km, which OnRowChanging invokes after the base event,
            /// before the change is committed.
            /// </summary>
            public event LSTGRowChangeEventHandler LSTGRowChanging {
                add {
                    this.km += value;
                }
                remove {
                    this.km -= value;
                }
            }
            
            /// <summary>
            /// Handlers are combined into kn, which OnRowChanged invokes once the change has been
            /// applied.
            /// </summary>
            public event LSTGRowChangeEventHandler LSTGRowChanged {
                add {
                    this.kn += value;
                }
                remove {
                    this.kn -= value;
                }
            }
            
            /// <summary>
            /// Handlers are combined into ko, which OnRowDeleting invokes before the row is marked
            /// deleted.
            /// </summary>
            public event LSTGRowChangeEventHandler LSTGRowDeleting {
                add {
                    this.ko += value;
                }
                remove {
                    this.ko -= value;
                }
            }
            
            /// <summary>
            /// Handlers are combined into kp, which OnRowDeleted invokes after the row is marked
            /// deleted.
            /// </summary>
            public event LSTGRowChangeEventHandler LSTGRowDeleted {
                add {
                    this.kp += value;
                }
                remove {
                    this.kp -= value;
                }
            }
            
            /// <summary>
            /// Expects a row from NewLSTGRow. Rows.Add throws if the row already belongs to a
            /// table. It also throws if the row's seven key values match an existing row's or leave
            /// a key column null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLSTGRow(LSTGRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values are placed by position, so the array order must match the order in which
            /// InitClass added the columns. If two arguments were swapped, each value would quietly
            /// land in the other's column. ItemArray fills all twenty fields before Rows.Add checks
            /// the key. Example: adding a second row with LOCA_ID "BH1" whose other six key values
            /// also match an existing row throws ConstraintException at the add, and the table
            /// keeps only the first row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTGRow AddLSTGRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string LSTG_ICL, string LSTG_PH, string LSTG_LIME, string LSTG_SUIT, string LSTG_425, string LSTG_REM, string LSTG_METH, string LSTG_LAB, string LSTG_CRED, string TEST_STAT, string FILE_FSET) {
                LSTGRow rowLSTGRow = ((LSTGRow)(this.NewRow()));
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
                        LSTG_ICL,
                        LSTG_PH,
                        LSTG_LIME,
                        LSTG_SUIT,
                        LSTG_425,
                        LSTG_REM,
                        LSTG_METH,
                        LSTG_LAB,
                        LSTG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowLSTGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLSTGRow);
                return rowLSTGRow;
            }
            
            /// <summary>
            /// Uses Rows.Find on the primary key that InitClass set up, with the values given in
            /// key-column order. Passing the wrong number of values throws. It returns null when no
            /// row matches. Values are compared as strings, so SPEC_DPTH "1.0" does not find a row
            /// stored with "1.00".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTGRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((LSTGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            /// <summary>
            /// Enumerates Rows, so a foreach loop gets each row as object and casts it to LSTGRow.
            /// Adding or removing rows during the loop makes the enumerator throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance obtained from CreateInstance.
            /// InitVars then rebinds that instance's column fields to the columns in its own
            /// Columns collection, so the clone's typed properties refer to its own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                LSTGDataTable cln = ((LSTGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// DataTable calls this whenever it needs an empty table of the same type, for example
            /// in Clone, so copies stay LSTGDataTable rather than plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LSTGDataTable();
            }
            
            /// <summary>
            /// Looks up each column by its exact name, which lets a table whose columns came from
            /// serialization or cloning use the typed properties. If a name is not found, its field
            /// is left null without any error.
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
                this.columnLSTG_ICL = base.Columns["LSTG_ICL"];
                this.columnLSTG_PH = base.Columns["LSTG_PH"];
                this.columnLSTG_LIME = base.Columns["LSTG_LIME"];
                this.columnLSTG_SUIT = base.Columns["LSTG_SUIT"];
                this.columnLSTG_425 = base.Columns["LSTG_425"];
                this.columnLSTG_REM = base.Columns["LSTG_REM"];
                this.columnLSTG_METH = base.Columns["LSTG_METH"];
                this.columnLSTG_LAB = base.Columns["LSTG_LAB"];
                this.columnLSTG_CRED = base.Columns["LSTG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Creates the twenty columns in the order that AddLSTGRow's positional array depends
            /// on, then adds the key constraint.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Every column is a string mapped as Element, so each value is written as a child
                // element in XML. Depths and test results are stored as text, not numbers.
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
                this.columnLSTG_ICL = new global::System.Data.DataColumn("LSTG_ICL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_ICL);
                this.columnLSTG_PH = new global::System.Data.DataColumn("LSTG_PH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_PH);
                this.columnLSTG_LIME = new global::System.Data.DataColumn("LSTG_LIME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_LIME);
                this.columnLSTG_SUIT = new global::System.Data.DataColumn("LSTG_SUIT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_SUIT);
                this.columnLSTG_425 = new global::System.Data.DataColumn("LSTG_425", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_425);
                this.columnLSTG_REM = new global::System.Data.DataColumn("LSTG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_REM);
                this.columnLSTG_METH = new global::System.Data.DataColumn("LSTG_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_METH);
                this.columnLSTG_LAB = new global::System.Data.DataColumn("LSTG_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_LAB);
                this.columnLSTG_CRED = new global::System.Data.DataColumn("LSTG_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLSTG_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The first seven columns together form the unique constraint AGSfileKeyLSTG. The
                // true argument also makes them the table's PrimaryKey, which Rows.Find in FindBy
                // needs.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyLSTG", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // Key columns reject DBNull, so every row must have a complete seven-part key. The
                // remaining thirteen columns keep the default and accept DBNull.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row with this table's columns. Key and null checks only happen
            /// once it is passed to AddLSTGRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTGRow NewLSTGRow() {
                return ((LSTGRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for each new row. Returning LSTGRow is what makes the casts in
            /// the indexer, FindBy and the event overrides succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LSTGRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable the row type, so the row arrays it builds, such as for Select, can
            /// hold LSTGRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LSTGRow);
            }
            
            /// <summary>
            /// The base call raises the plain RowChanged event first. Then the typed handlers in kn
            /// get the same row and action wrapped in LSTGRowChangeEvent. The null check skips the
            /// wrapper when no one has subscribed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.kn != null)) {
                    this.kn(this, new LSTGRowChangeEvent(((LSTGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the proposed change is committed. An exception thrown by a handler in km
            /// escapes the add or edit that raised it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.km != null)) {
                    this.km(this, new LSTGRowChangeEvent(((LSTGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The row is already deleted here, so handlers in kp cannot read its current values.
            /// Only DataRowVersion.Original is readable, and only for a row that had original
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.kp != null)) {
                    this.kp(this, new LSTGRowChangeEvent(((LSTGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the delete, while handlers in ko can still read the row's current
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ko != null)) {
                    this.ko(this, new LSTGRowChangeEvent(((LSTGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove discards the row from the table, rather than leaving it in the Deleted
            /// state as DataRow.Delete does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLSTGRow(LSTGRow row) {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// XmlSchemaProvider hook used by XML serialization. It returns a complex type holding
            /// any number of XML Schema elements, followed by one diffgram element. The type
            /// carries fixed attributes for the DataSet namespace and this table's type name. It
            /// also makes sure xs contains the full AGSv4 schema.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A separate AGSv4 instance supplies the namespace and the serializable DataSet
                // schema.
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // MinOccurs 0 and MaxOccurs decimal.MaxValue allow any number of schema elements,
                // including none.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                // Lax processing means a validator checks this content only where it knows a
                // schema for it.
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // MinOccurs 1 with the default MaxOccurs of 1 requires exactly one diffgram
                // element.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "LSTGDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // When xs already holds schemas for this target namespace, each one is written out
                // and compared with the DataSet schema, and a match returns type without adding it
                // again. Example: a 5000-byte DataSet schema against a 4990-byte stored schema
                // fails the length check. At equal lengths, the loop reads both streams in step
                // until the bytes differ or s1 is used up. The schema counts as found when s1's
                // position has reached its length.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Clears s2 so each candidate schema is written from empty and the
                            // length comparison covers only that schema.
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                // Writing left both streams at their end, so they are rewound
                                // before the byte-by-byte read.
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
                        // Runs on every exit, including the early return inside the loop, so both
                        // streams are closed.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs has no schema for the namespace or none matched. The DataSet
                // schema is added here, so later calls can match it in the comparison above.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class LSTTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column references returned by the column properties, set by InitClass when the table
            /// is built or by InitVars when it is deserialized.
            /// </summary>
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            private global::System.Data.DataColumn columnLSTT_TESN;
            
            private global::System.Data.DataColumn columnLSTT_LCON;
            
            private global::System.Data.DataColumn columnLSTT_PH;
            
            private global::System.Data.DataColumn columnLSTT_REM;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            private LSTTRowChangeEventHandler kq;
            
            private LSTTRowChangeEventHandler kr;
            
            private LSTTRowChangeEventHandler ks;
            
            private LSTTRowChangeEventHandler kt;
            
            /// <summary>
            /// Names the table LSTT and runs InitClass between BeginInit and EndInit, so the column
            /// setup is handled as one initialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTTDataTable() {
                this.TableName = "LSTT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies the name and settings of an existing table. CaseSensitive, Locale and
            /// Namespace are copied only when the source differs from its own DataSet; otherwise
            /// this table inherits them from the DataSet it joins. Example: a source table with
            /// Locale "en-GB" in a DataSet using "en-US" has its locale copied. The source must
            /// belong to a DataSet, because table.DataSet is dereferenced. No columns or rows are
            /// copied here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LSTTDataTable(global::System.Data.DataTable table) {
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
            /// Rebuilds from serialized data. The base constructor restores the columns, and
            /// InitVars rebinds the column fields rather than adding the columns again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected LSTTDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the field set when the table was initialized; it stays null if no matching
            /// column was bound. The following column properties behave the same way.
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
            public global::System.Data.DataColumn LSTT_TESNColumn {
                get {
                    return this.columnLSTT_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTT_LCONColumn {
                get {
                    return this.columnLSTT_LCON;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTT_PHColumn {
                get {
                    return this.columnLSTT_PH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LSTT_REMColumn {
                get {
                    return this.columnLSTT_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            /// <summary>
            /// Equals Rows.Count, hidden from designer property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at that position. An index outside 0 to Count-1 throws from Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTTRow this[int index] {
                get {
                    return ((LSTTRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Subscribers are combined into kq and removed from it, so a handler added twice runs
            /// twice until it is removed twice.
            /// </summary>
            public event LSTTRowChangeEventHandler LSTTRowChanging {
                add {
                    this.kq += value;
                }
                remove {
                    this.kq -= value;
                }
            }
            
            /// <summary>
            /// Subscribers are combined into kr and removed from it in the same way as for
            /// LSTTRowChanging.
            /// </summary>
            public event LSTTRowChangeEventHandler LSTTRowChanged {
                add {
                    this.kr += value;
                }
                remove {
                    this.kr -= value;
                }
            }
        }
    }
}

#pragma warning restore 1591

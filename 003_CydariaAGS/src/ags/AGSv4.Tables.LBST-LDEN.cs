/*
 * Defines two strongly typed tables of the AGSv4 data set, LBST and LDEN, whose columns all hold
 * strings and are reached through typed column properties backed by private fields. Rows come from
 * NewRow, which calls NewRowFromBuilder, so each row in a table has that table's row type and the
 * typed Add, Find, Remove and indexer members can cast safely. The row-event overrides first raise
 * the base DataTable event and then pass the same row and action to the typed handlers held in the
 * short-named delegate fields. Clone and the serialization constructor rebind the column fields by
 * name through InitVars, because the base class rebuilds the columns without setting those fields.
 * GetTypedTableSchema describes a table for XML schema export and adds the data set schema to the
 * caller's schema set unless a matching one is already there.
 */
namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class LBSTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Each column property returns the field set by InitClass or InitVars; it is null only
            /// if InitVars ran on a table that has no column of that name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_TTYPColumn {
                get {
                    return this.columnLBST_TTYP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_METHColumn {
                get {
                    return this.columnLBST_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_PREPColumn {
                get {
                    return this.columnLBST_PREP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_DEPNColumn {
                get {
                    return this.columnLBST_DEPN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_STATColumn {
                get {
                    return this.columnLBST_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_REMColumn {
                get {
                    return this.columnLBST_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_DATEColumn {
                get {
                    return this.columnLBST_DATE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_DUEColumn {
                get {
                    return this.columnLBST_DUE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_DETLColumn {
                get {
                    return this.columnLBST_DETL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LBST_DONEColumn {
                get {
                    return this.columnLBST_DONE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            /// <summary>
            /// Reads Rows.Count, so rows marked Deleted but not yet removed by AcceptChanges are
            /// still counted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast holds because NewRowFromBuilder creates every row as an LBSTRow; an index
            /// outside 0 to Count - 1 makes Rows throw IndexOutOfRangeException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LBSTRow this[int index] {
                get {
                    return ((LBSTRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Handlers added here are kept in iy and called from OnRowChanging after the base
            /// RowChanging event has run.
            /// </summary>
            public event LBSTRowChangeEventHandler LBSTRowChanging {
                add {
                    this.iy += value;
                }
                remove {
                    this.iy -= value;
                }
            }
            
            /// <summary>
            /// Handlers are kept in iz and called from OnRowChanged once the change has been
            /// applied.
            /// </summary>
            public event LBSTRowChangeEventHandler LBSTRowChanged {
                add {
                    this.iz += value;
                }
                remove {
                    this.iz -= value;
                }
            }
            
            /// <summary>
            /// Handlers are kept in ja and called from OnRowDeleting; the matching after-delete
            /// handlers go to jb and run from OnRowDeleted.
            /// </summary>
            public event LBSTRowChangeEventHandler LBSTRowDeleting {
                add {
                    this.ja += value;
                }
                remove {
                    this.ja -= value;
                }
            }
            
            public event LBSTRowChangeEventHandler LBSTRowDeleted {
                add {
                    this.jb += value;
                }
                remove {
                    this.jb -= value;
                }
            }
            
            /// <summary>
            /// The row should come from NewLBSTRow on this table: Rows.Add throws ArgumentException
            /// for a row that already belongs to a table, and ConstraintException if its seven key
            /// values repeat an existing row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLBSTRow(LBSTRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values are mapped by position, so the array order must match the column order
            /// created in InitClass; for example, the ninth argument, LBST_TTYP, lands in the ninth
            /// column. A null key argument leaves that column without a value, and the add fails
            /// because key columns do not allow DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LBSTRow AddLBSTRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string LBSG_REF, string LBST_TEST, string CHOC_REF, string LBST_TTYP, string LBST_METH, string LBST_PREP, string LBST_DEPN, string LBST_STAT, string LBST_REM, string LBST_DATE, string LBST_DUE, string LBST_DETL, string LBST_DONE, string FILE_FSET) {
                LBSTRow rowLBSTRow = ((LBSTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        LBSG_REF,
                        LBST_TEST,
                        CHOC_REF,
                        LBST_TTYP,
                        LBST_METH,
                        LBST_PREP,
                        LBST_DEPN,
                        LBST_STAT,
                        LBST_REM,
                        LBST_DATE,
                        LBST_DUE,
                        LBST_DETL,
                        LBST_DONE,
                        FILE_FSET};
                // All values are set before Rows.Add, so the null and uniqueness checks run once
                // against the complete row rather than against a half-filled one.
                rowLBSTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLBSTRow);
                return rowLBSTRow;
            }
            
            /// <summary>
            /// Rows.Find searches the primary key set up by the unique constraint in InitClass, so
            /// the arguments must follow that constraint's column order. It returns null when no
            /// row matches. Keys are compared as strings under the table's CaseSensitive setting,
            /// so a SAMP_TOP of "2.0" and one of "2.00" are different keys.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LBSTRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDLBSG_REFLBST_TEST(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string LBSG_REF, string LBST_TEST) {
                return ((LBSTRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            LBSG_REF,
                            LBST_TEST})));
            }
            
            /// <summary>
            /// Enumerates the untyped Rows collection, so each item comes back as object and
            /// callers must cast it to LBSTRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone builds the new table through CreateInstance and copies its columns and
            /// constraints, but not the typed column fields. InitVars rebinds those fields by name;
            /// without it every column property on the clone would return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                LBSTDataTable cln = ((LBSTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Clone and other base-class copies call this, so copies keep the LBST table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LBSTDataTable();
            }
            
            /// <summary>
            /// Looks each column up by name, and an absent name gives null. It must run after the
            /// columns exist, which is why it follows base.Clone and base deserialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnSAMP_TOP = base.Columns["SAMP_TOP"];
                this.columnSAMP_REF = base.Columns["SAMP_REF"];
                this.columnSAMP_TYPE = base.Columns["SAMP_TYPE"];
                this.columnSAMP_ID = base.Columns["SAMP_ID"];
                this.columnLBSG_REF = base.Columns["LBSG_REF"];
                this.columnLBST_TEST = base.Columns["LBST_TEST"];
                this.columnCHOC_REF = base.Columns["CHOC_REF"];
                this.columnLBST_TTYP = base.Columns["LBST_TTYP"];
                this.columnLBST_METH = base.Columns["LBST_METH"];
                this.columnLBST_PREP = base.Columns["LBST_PREP"];
                this.columnLBST_DEPN = base.Columns["LBST_DEPN"];
                this.columnLBST_STAT = base.Columns["LBST_STAT"];
                this.columnLBST_REM = base.Columns["LBST_REM"];
                this.columnLBST_DATE = base.Columns["LBST_DATE"];
                this.columnLBST_DUE = base.Columns["LBST_DUE"];
                this.columnLBST_DETL = base.Columns["LBST_DETL"];
                this.columnLBST_DONE = base.Columns["LBST_DONE"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Runs once from the table's constructor. The order in which columns are added here
            /// fixes the ItemArray positions that AddLBSTRow relies on.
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
                this.columnLBSG_REF = new global::System.Data.DataColumn("LBSG_REF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBSG_REF);
                this.columnLBST_TEST = new global::System.Data.DataColumn("LBST_TEST", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_TEST);
                this.columnCHOC_REF = new global::System.Data.DataColumn("CHOC_REF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHOC_REF);
                this.columnLBST_TTYP = new global::System.Data.DataColumn("LBST_TTYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_TTYP);
                this.columnLBST_METH = new global::System.Data.DataColumn("LBST_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_METH);
                this.columnLBST_PREP = new global::System.Data.DataColumn("LBST_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_PREP);
                this.columnLBST_DEPN = new global::System.Data.DataColumn("LBST_DEPN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_DEPN);
                this.columnLBST_STAT = new global::System.Data.DataColumn("LBST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_STAT);
                this.columnLBST_REM = new global::System.Data.DataColumn("LBST_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_REM);
                this.columnLBST_DATE = new global::System.Data.DataColumn("LBST_DATE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_DATE);
                this.columnLBST_DUE = new global::System.Data.DataColumn("LBST_DUE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_DUE);
                this.columnLBST_DETL = new global::System.Data.DataColumn("LBST_DETL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_DETL);
                this.columnLBST_DONE = new global::System.Data.DataColumn("LBST_DONE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_DONE);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The last argument, true, makes these seven columns the table's primary key,
                // which Rows.Find needs. While constraints are enforced, adding or editing a row
                // so that all seven values repeat another row throws ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyLBST", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnLBSG_REF,
                                this.columnLBST_TEST}, true));
                // Only the seven key columns reject DBNull, and the rest may be left empty. This
                // also keeps every primary-key part present, so Find never has to match a missing
                // value.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnLBSG_REF.AllowDBNull = false;
                this.columnLBST_TEST.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LBSTRow NewLBSTRow() {
                return ((LBSTRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Called by NewRow; returning LBSTRow here is what makes the casts in the indexer, the
            /// event overrides and Find valid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LBSTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LBSTRow);
            }
            
            /// <summary>
            /// The base call comes first, so untyped RowChanged subscribers run before the typed
            /// LBSTRowChanged handlers. The null check skips building the event object when no
            /// typed handler is attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.iz != null)) {
                    this.iz(this, new LBSTRowChangeEvent(((LBSTRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a proposed change is applied, with e.Action telling which kind of
            /// change it is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.iy != null)) {
                    this.iy(this, new LBSTRowChangeEvent(((LBSTRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The row passed on is already in the Deleted state, so reading its current column
            /// values here throws DeletedRowInaccessibleException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.jb != null)) {
                    this.jb(this, new LBSTRowChangeEvent(((LBSTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ja != null)) {
                    this.ja(this, new LBSTRowChangeEvent(((LBSTRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that deletion at once, so the row does not
            /// remain as a Deleted entry for later change tracking.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLBSTRow(LBSTRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds a complex type made of two xs:any particles and two fixed attributes that
            /// name the data set namespace and this table type. As a side effect, it makes sure the
            /// caller's schema set holds the data set schema.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh data set instance is created only to read its Namespace and its
                // serializable schema.
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // MinOccurs 0 with MaxOccurs decimal.MaxValue allows any number of XML Schema
                // elements, including none.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // The diffgram particle keeps the default MaxOccurs of 1, so exactly one such
                // element is expected.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "LBSTDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // A duplicate search is needed only when the set already holds a schema for this
                // target namespace; otherwise control goes straight to the Add below.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Each candidate with the same target namespace is written to s2, which is
                        // cut to length 0 first so bytes from a longer earlier candidate cannot
                        // linger.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different lengths cannot match, so the byte scan runs
                            // only when the lengths are equal.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Each pass reads one byte from each stream, and the loop stops at
                                // the first pair that differs or when s1 is exhausted.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match, so the method returns
                                // without adding, and repeated calls with the same set do not add
                                // the same schema twice.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams on every path out of the try,
                        // including the early return.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace is new to the set or when no candidate matched.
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
        public partial class LDENDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field is set by InitClass in the public constructor or by InitVars after
            /// deserialization, and the column properties return these fields.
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

            private global::System.Data.DataColumn columnLDEN_TYPE;

            private global::System.Data.DataColumn columnLDEN_COND;

            private global::System.Data.DataColumn columnLDEN_SMTY;
            
            private global::System.Data.DataColumn columnLDEN_MC;

            private global::System.Data.DataColumn columnLDEN_BDEN;

            private global::System.Data.DataColumn columnLDEN_DDEN;

            private global::System.Data.DataColumn columnLDEN_REM;
            
            private global::System.Data.DataColumn columnLDEN_METH;
            
            private global::System.Data.DataColumn columnLDEN_LAB;
            
            private global::System.Data.DataColumn columnLDEN_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            /// <summary>
            /// jc holds the LDENRowChanging handlers and jd holds the LDENRowChanged handlers
            /// attached through the events below.
            /// </summary>
            private LDENRowChangeEventHandler jc;
            
            private LDENRowChangeEventHandler jd;
            
            private LDENRowChangeEventHandler je;
            
            private LDENRowChangeEventHandler jf;
            
            /// <summary>
            /// TableName is set before InitClass runs. BeginInit and EndInit bracket the column
            /// setup so the table treats it as one initialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LDENDataTable() {
                this.TableName = "LDEN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings and creates no columns. CaseSensitive, Locale and
            /// Namespace are copied only when they differ from the source's data set, so matching
            /// values are left to come from the data set. Because table.DataSet is read, the source
            /// table must belong to a data set. Locales are compared by their string names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LDENDataTable(global::System.Data.DataTable table) {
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
            /// The base constructor restores columns and rows from the serialized data, and
            /// InitVars then rebinds the typed column fields, which would otherwise stay null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected LDENDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each column property returns its field unchanged, and it is null only if InitVars
            /// found no column of that name.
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
            public global::System.Data.DataColumn LDEN_TYPEColumn {
                get {
                    return this.columnLDEN_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_CONDColumn {
                get {
                    return this.columnLDEN_COND;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_SMTYColumn {
                get {
                    return this.columnLDEN_SMTY;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_MCColumn {
                get {
                    return this.columnLDEN_MC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_BDENColumn {
                get {
                    return this.columnLDEN_BDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_DDENColumn {
                get {
                    return this.columnLDEN_DDEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_REMColumn {
                get {
                    return this.columnLDEN_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_METHColumn {
                get {
                    return this.columnLDEN_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_LABColumn {
                get {
                    return this.columnLDEN_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LDEN_CREDColumn {
                get {
                    return this.columnLDEN_CRED;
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
            /// Counts every entry in Rows, including rows marked Deleted that AcceptChanges has not
            /// yet removed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast relies on every row in this table being an LDENRow; an out-of-range index
            /// throws IndexOutOfRangeException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LDENRow this[int index] {
                get {
                    return ((LDENRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Attached handlers are combined into jc with delegate +=, and removing a handler that
            /// was never added leaves jc unchanged.
            /// </summary>
            public event LDENRowChangeEventHandler LDENRowChanging {
                add {
                    this.jc += value;
                }
                remove {
                    this.jc -= value;
                }
            }
            
            /// <summary>
            /// Attached handlers are combined into jd, so several subscribers are called in the
            /// order they were added.
            /// </summary>
            public event LDENRowChangeEventHandler LDENRowChanged {
                add {
                    this.jd += value;
                }
                remove {
                    this.jd -= value;
                }
            }
        }
    }
}

/*
 * Defines two nested tables of a typed DataSet. Each row holds string columns and is identified by
 * a composite primary key. DISCDataTable builds its 24 columns and a five-column primary key in
 * InitClass. It adds rows from a parent HOLE row plus column strings, finds them by key through
 * Rows.Find, and passes row change and delete notifications on after the base DataTable has
 * handled them. DPRBDataTable keeps seven column references and four typed row events, and creates
 * rows from a parent DPRG row. Both tables rebind their cached column fields by name in InitVars
 * after cloning or deserialization, and GetTypedTableSchema adds the dataset schema to a schema
 * set unless a matching one is already there.
 */
namespace Cydaria.AGS.ags {
    
    
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSfile : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DISCDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Builds a DISC row from a parent HOLE row and 23 column strings, adds it to the table
            /// in one step and returns it, so the caller never handles a detached row.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DISCRow AddDISCRow(HOLERow parentHOLERowByDISCHOLE, string DISC_TOP, string DISC_BASE, string FRAC_SET, string DISC_NUMB, string DISC_TYPE, string DISC_DIR, string DISC_INFM, string DISC_APOB, string DISC_PLAN, string DISC_RGH, string DISC_APT, string DISC_REM, string DISC_APP, string DISC_JRC, string DISC_WAVE, string DISC_AMP, string DISC_TERM, string DISC_PERS, string DISC_STR, string DISC_WETH, string DISC_SEEP, string DISC_FLOW, string FILE_FSET) {
                // NewRow creates its row through NewRowFromBuilder, which is why the cast to
                // DISCRow succeeds; the row stays detached until Rows.Add below.
                DISCRow rowDISCRow = ((DISCRow)(this.NewRow()));
                // Slot order must match the column order set up in InitClass: index 0 is HOLE_ID,
                // index 1 DISC_TOP, and so on to index 23 FILE_FSET. Reordering either side shifts
                // every value into the wrong column.
                object[] columnValuesArray = new object[] {
                        null,
                        DISC_TOP,
                        DISC_BASE,
                        FRAC_SET,
                        DISC_NUMB,
                        DISC_TYPE,
                        DISC_DIR,
                        DISC_INFM,
                        DISC_APOB,
                        DISC_PLAN,
                        DISC_RGH,
                        DISC_APT,
                        DISC_REM,
                        DISC_APP,
                        DISC_JRC,
                        DISC_WAVE,
                        DISC_AMP,
                        DISC_TERM,
                        DISC_PERS,
                        DISC_STR,
                        DISC_WETH,
                        DISC_SEEP,
                        DISC_FLOW,
                        FILE_FSET};
                // HOLE_ID comes only from the parent row, taken as its first column value
                // parent[0]; with a null parent, slot 0 stays null.
                if ((parentHOLERowByDISCHOLE != null)) {
                    columnValuesArray[0] = parentHOLERowByDISCHOLE[0];
                }
                // Assigning ItemArray fills all 24 columns at once; an array longer than the
                // column count raises ArgumentException.
                rowDISCRow.ItemArray = columnValuesArray;
                // Rows.Add enforces the primary key: a second row whose five key values all equal
                // an existing row's raises ConstraintException, and a missing value in any key
                // column is rejected because those columns disallow DBNull.
                this.Rows.Add(rowDISCRow);
                return rowDISCRow;
            }
            
            /// <summary>
            /// Looks up one row by its full primary key and returns null when none matches. The
            /// values must be given in key column order, for example ("H1", "1.0", "2.0", "A", "1")
            /// matches only a row whose HOLE_ID, DISC_TOP, DISC_BASE, FRAC_SET and DISC_NUMB equal
            /// those five strings. String comparison follows the table's CaseSensitive setting.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DISCRow FindByHOLE_IDDISC_TOPDISC_BASEFRAC_SETDISC_NUMB(string HOLE_ID, string DISC_TOP, string DISC_BASE, string FRAC_SET, string DISC_NUMB) {
                return ((DISCRow)(this.Rows.Find(new object[] {
                            HOLE_ID,
                            DISC_TOP,
                            DISC_BASE,
                            FRAC_SET,
                            DISC_NUMB})));
            }
            
            /// <summary>
            /// Enumerates the raw Rows collection, so items come back as object and must be cast to
            /// DISCRow. Rows marked Deleted are still included until changes are accepted, and
            /// reading their values throws.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance made by CreateInstance; InitVars
            /// then points the clone's column fields at the clone's own columns rather than leaving
            /// them tied to this table's.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                DISCDataTable cln = ((DISCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets DataTable operations such as Clone create a DISCDataTable instead of a plain
            /// DataTable.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DISCDataTable();
            }
            
            /// <summary>
            /// Rebinds each cached column field by name. The string indexer of DataColumnCollection
            /// returns null for an absent name, so a renamed or missing column leaves its field
            /// null rather than failing here.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnHOLE_ID = base.Columns["HOLE_ID"];
                this.columnDISC_TOP = base.Columns["DISC_TOP"];
                this.columnDISC_BASE = base.Columns["DISC_BASE"];
                this.columnFRAC_SET = base.Columns["FRAC_SET"];
                this.columnDISC_NUMB = base.Columns["DISC_NUMB"];
                this.columnDISC_TYPE = base.Columns["DISC_TYPE"];
                this.columnDISC_DIR = base.Columns["DISC_DIR"];
                this.columnDISC_INFM = base.Columns["DISC_INFM"];
                this.columnDISC_APOB = base.Columns["DISC_APOB"];
                this.columnDISC_PLAN = base.Columns["DISC_PLAN"];
                this.columnDISC_RGH = base.Columns["DISC_RGH"];
                this.columnDISC_APT = base.Columns["DISC_APT"];
                this.columnDISC_REM = base.Columns["DISC_REM"];
                this.columnDISC_APP = base.Columns["DISC_APP"];
                this.columnDISC_JRC = base.Columns["DISC_JRC"];
                this.columnDISC_WAVE = base.Columns["DISC_WAVE"];
                this.columnDISC_AMP = base.Columns["DISC_AMP"];
                this.columnDISC_TERM = base.Columns["DISC_TERM"];
                this.columnDISC_PERS = base.Columns["DISC_PERS"];
                this.columnDISC_STR = base.Columns["DISC_STR"];
                this.columnDISC_WETH = base.Columns["DISC_WETH"];
                this.columnDISC_SEEP = base.Columns["DISC_SEEP"];
                this.columnDISC_FLOW = base.Columns["DISC_FLOW"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Creates all columns as strings with MappingType.Element, so each value is written as
            /// a child XML element. The Columns.Add order fixes the column indexes that
            /// AddDISCRow's array relies on.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnHOLE_ID = new global::System.Data.DataColumn("HOLE_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHOLE_ID);
                this.columnDISC_TOP = new global::System.Data.DataColumn("DISC_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_TOP);
                this.columnDISC_BASE = new global::System.Data.DataColumn("DISC_BASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_BASE);
                this.columnFRAC_SET = new global::System.Data.DataColumn("FRAC_SET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRAC_SET);
                this.columnDISC_NUMB = new global::System.Data.DataColumn("DISC_NUMB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_NUMB);
                this.columnDISC_TYPE = new global::System.Data.DataColumn("DISC_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_TYPE);
                this.columnDISC_DIR = new global::System.Data.DataColumn("DISC_DIR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_DIR);
                this.columnDISC_INFM = new global::System.Data.DataColumn("DISC_INFM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_INFM);
                this.columnDISC_APOB = new global::System.Data.DataColumn("DISC_APOB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_APOB);
                this.columnDISC_PLAN = new global::System.Data.DataColumn("DISC_PLAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_PLAN);
                this.columnDISC_RGH = new global::System.Data.DataColumn("DISC_RGH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_RGH);
                this.columnDISC_APT = new global::System.Data.DataColumn("DISC_APT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_APT);
                this.columnDISC_REM = new global::System.Data.DataColumn("DISC_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_REM);
                this.columnDISC_APP = new global::System.Data.DataColumn("DISC_APP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_APP);
                this.columnDISC_JRC = new global::System.Data.DataColumn("DISC_JRC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_JRC);
                this.columnDISC_WAVE = new global::System.Data.DataColumn("DISC_WAVE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_WAVE);
                this.columnDISC_AMP = new global::System.Data.DataColumn("DISC_AMP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_AMP);
                this.columnDISC_TERM = new global::System.Data.DataColumn("DISC_TERM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_TERM);
                this.columnDISC_PERS = new global::System.Data.DataColumn("DISC_PERS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_PERS);
                this.columnDISC_STR = new global::System.Data.DataColumn("DISC_STR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_STR);
                this.columnDISC_WETH = new global::System.Data.DataColumn("DISC_WETH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_WETH);
                this.columnDISC_SEEP = new global::System.Data.DataColumn("DISC_SEEP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_SEEP);
                this.columnDISC_FLOW = new global::System.Data.DataColumn("DISC_FLOW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_FLOW);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // Passing true makes these five columns the table's PrimaryKey, which Rows.Find
                // depends on. Uniqueness applies to the combination, so two rows may share a
                // HOLE_ID as long as another key column differs.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyDISC", new global::System.Data.DataColumn[] {
                                this.columnHOLE_ID,
                                this.columnDISC_TOP,
                                this.columnDISC_BASE,
                                this.columnFRAC_SET,
                                this.columnDISC_NUMB}, true));
                // Only the five key columns reject DBNull; the other 19 columns may be left empty.
                this.columnHOLE_ID.AllowDBNull = false;
                this.columnDISC_TOP.AllowDBNull = false;
                this.columnDISC_BASE.AllowDBNull = false;
                this.columnFRAC_SET.AllowDBNull = false;
                this.columnDISC_NUMB.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row with default values; it joins the table only when the caller
            /// adds it to Rows.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DISCRow NewDISCRow() {
                return ((DISCRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for every row it creates, which makes every row in this table a
            /// DISCRow.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DISCRow(builder);
            }
            
            /// <summary>
            /// Reports DISCRow as the row type so the table creates and validates rows of that
            /// class.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(DISCRow);
            }
            
            /// <summary>
            /// Base handling runs first, so the untyped RowChanged event fires before the call
            /// below. The DISCRowChangeEvent carries e.Row cast to DISCRow together with the same
            /// DataRowAction.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.wc != null)) {
                    this.wc(this, new DISCRowChangeEvent(((DISCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same order as for a completed change: base RowChanging first, then the call with the
            /// row cast to DISCRow, before the change is applied.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.wb != null)) {
                    this.wb(this, new DISCRowChangeEvent(((DISCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs after a row has been deleted; the base event fires before the typed call.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.we != null)) {
                    this.we(this, new DISCRowChangeEvent(((DISCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a delete is applied, base first, with the row still cast to DISCRow.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.wd != null)) {
                    this.wd(this, new DISCRowChangeEvent(((DISCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts the change at once, so no row in Deleted
            /// state remains to be tracked afterwards.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveDISCRow(DISCRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the XML schema type that describes this table for serialization, and makes
            /// sure the set xs holds the dataset's schema. It returns early without adding when an
            /// equal schema is already present, which keeps the set from holding the same schema
            /// twice.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh AGSfile is created only to read its Namespace and its serializable
                // schema.
                AGSfile ds = new AGSfile();
                // First wildcard: zero to unbounded elements from the XML Schema namespace,
                // validated laxly.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second wildcard: exactly one element, since MinOccurs is 1 and MaxOccurs keeps
                // its default of 1, from the diffgram namespace.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Two attributes with fixed values record the dataset namespace and the table type
                // name so readers can match the type.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "DISCDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The dataset schema is fetched once and used both for the comparison and for
                // adding to xs.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // The byte comparison is attempted only when xs already holds schemas for the same
                // target namespace; otherwise execution goes straight to adding it.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // dsSchema is written once into s1; each candidate is written into s2,
                        // which is emptied first with SetLength(0).
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Lengths are compared first, so candidates of a different size are
                            // skipped without reading bytes.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads both streams in step and stops at the first unequal pair
                                // or at the end of s1; the loop body is empty because the
                                // condition does all the work.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // When the read position has reached the end of s1, the candidate
                                // is treated as matching and the type is returned without adding
                                // dsSchema again.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams on every path, including the early
                        // return inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace is new or no candidate matched; dsSchema is added to
                // the set before the type is returned.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DPRBDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column fields are filled by InitVars, so they follow the columns actually present in
            /// the table after cloning or deserialization.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private global::System.Data.DataColumn columnHOLE_ID;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private global::System.Data.DataColumn columnDPRB_DPTH;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private global::System.Data.DataColumn columnDPRB_BLOW;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private global::System.Data.DataColumn columnDPRB_TORQ;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private global::System.Data.DataColumn columnDPRB_DEL;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private global::System.Data.DataColumn columnDPRB_INC;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private global::System.Data.DataColumn columnDPRB_REM;

            /// <summary>
            /// Backing delegates for the four typed events; each stays null until a handler is
            /// added.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private DPRBRowChangeEventHandler rowDPRBRowChanging;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private DPRBRowChangeEventHandler rowDPRBRowChanged;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private DPRBRowChangeEventHandler rowDPRBRowDeleting;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private DPRBRowChangeEventHandler rowDPRBRowDeleted;

            /// <summary>
            /// BeginInit and EndInit bracket InitClass, so constraint checks are deferred until the
            /// whole structure exists.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DPRBDataTable() {
                this.TableName = "DPRB";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies identity settings from another table. CaseSensitive, Locale and Namespace are
            /// copied only where they differ from the source table's DataSet, so values the source
            /// merely inherits are not pinned here. The source table must belong to a DataSet,
            /// because table.DataSet is dereferenced.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal DPRBDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form, so two culture objects with the same
                // name count as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The base constructor restores the table's state; InitVars then rebinds the column
            /// fields, which would otherwise stay null.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected DPRBDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each column property returns the cached field as is, so it is null if InitVars found
            /// no column with that name.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HOLE_IDColumn {
                get {
                    return this.columnHOLE_ID;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DPRB_DPTHColumn {
                get {
                    return this.columnDPRB_DPTH;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DPRB_BLOWColumn {
                get {
                    return this.columnDPRB_BLOW;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DPRB_TORQColumn {
                get {
                    return this.columnDPRB_TORQ;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DPRB_DELColumn {
                get {
                    return this.columnDPRB_DEL;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DPRB_INCColumn {
                get {
                    return this.columnDPRB_INC;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DPRB_REMColumn {
                get {
                    return this.columnDPRB_REM;
                }
            }
            
            /// <summary>
            /// Count is Rows.Count, which also includes rows marked Deleted but not yet accepted.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The index is passed to Rows, so an out-of-range index throws; the result is cast to
            /// DPRBRow.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DPRBRow this[int index] {
                get {
                    return ((DPRBRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Each event's add and remove combine handlers into or out of its private delegate
            /// field; removing a handler that was never added has no effect.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event DPRBRowChangeEventHandler DPRBRowChanging {
                add {
                    this.rowDPRBRowChanging += value;
                }
                remove {
                    this.rowDPRBRowChanging -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event DPRBRowChangeEventHandler DPRBRowChanged {
                add {
                    this.rowDPRBRowChanged += value;
                }
                remove {
                    this.rowDPRBRowChanged -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event DPRBRowChangeEventHandler DPRBRowDeleting {
                add {
                    this.rowDPRBRowDeleting += value;
                }
                remove {
                    this.rowDPRBRowDeleting -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event DPRBRowChangeEventHandler DPRBRowDeleted {
                add {
                    this.rowDPRBRowDeleted += value;
                }
                remove {
                    this.rowDPRBRowDeleted -= value;
                }
            }
            
            /// <summary>
            /// Adds a row the caller has already built; a row that already belongs to a table is
            /// rejected by Rows.Add.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddDPRBRow(DPRBRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Array order is HOLE_ID at index 0 followed by the six parameters, for example index
            /// 1 DPRB_DPTH and index 6 DPRB_REM.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DPRBRow AddDPRBRow(DPRGRow parentDPRGRowByDPRBDPRG, string DPRB_DPTH, string DPRB_BLOW, string DPRB_TORQ, string DPRB_DEL, string DPRB_INC, string DPRB_REM) {
                DPRBRow rowDPRBRow = ((DPRBRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        DPRB_DPTH,
                        DPRB_BLOW,
                        DPRB_TORQ,
                        DPRB_DEL,
                        DPRB_INC,
                        DPRB_REM};
                // With a parent row, HOLE_ID is taken from the parent's first column value; a null
                // parent leaves slot 0 null.
                if ((parentDPRGRowByDPRBDPRG != null)) {
                    columnValuesArray[0] = parentDPRGRowByDPRBDPRG[0];
                }
                rowDPRBRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDPRBRow);
                return rowDPRBRow;
            }
            
            /// <summary>
            /// Rows.Find matches the two values against the table's primary key columns in order
            /// and returns null when no row matches; it throws if the table has no primary key.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DPRBRow FindByHOLE_IDDPRB_DPTH(string HOLE_ID, string DPRB_DPTH) {
                return ((DPRBRow)(this.Rows.Find(new object[] {
                            HOLE_ID,
                            DPRB_DPTH})));
            }
            
            /// <summary>
            /// Yields the raw rows as object, including rows marked Deleted.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// After base.Clone copies the schema, InitVars binds the clone's fields to its own
            /// columns.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                DPRBDataTable cln = ((DPRBDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Ensures that table operations which create a new instance produce a DPRBDataTable.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DPRBDataTable();
            }
            
            /// <summary>
            /// Looks columns up by name; any name not present leaves its field null.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnHOLE_ID = base.Columns["HOLE_ID"];
                this.columnDPRB_DPTH = base.Columns["DPRB_DPTH"];
                this.columnDPRB_BLOW = base.Columns["DPRB_BLOW"];
                this.columnDPRB_TORQ = base.Columns["DPRB_TORQ"];
                this.columnDPRB_DEL = base.Columns["DPRB_DEL"];
                this.columnDPRB_INC = base.Columns["DPRB_INC"];
                this.columnDPRB_REM = base.Columns["DPRB_REM"];
            }
        }
    }
}
#pragma warning restore 1591

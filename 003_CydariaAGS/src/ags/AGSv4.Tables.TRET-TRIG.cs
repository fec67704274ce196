/*
 * Defines two typed tables inside the AGSv4 DataSet, TRET and TRIG, whose columns all hold
 * strings. A table is built by its constructor or InitClass, which create the columns in a fixed
 * order and set the composite primary key. After cloning or deserialization, InitVars binds the
 * typed column fields again by column name. The Add methods put string values into a row by
 * position through ItemArray and then append it. Find looks up a row by its key columns, the On
 * overrides raise the DataTable row events again as typed events, and GetTypedTableSchema adds the
 * DataSet's XML schema to a schema set only when no identical copy is already there.
 */
namespace Cydaria.AGS.ags {
    using System;
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        /// Represents the strongly named DataTable class.
        /// </summary>
        public partial class TRETDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Raised from OnRowDeleting after the base handling runs, carrying the row cast to
            /// TRETRow and the action from the untyped event.
            /// </summary>
            public event TRETRowChangeEventHandler TRETRowDeleting;
            
            /// <summary>
            /// Raised from OnRowDeleted after the base handling runs. Handlers get the row as
            /// TRETRow together with the original DataRowAction.
            /// </summary>
            public event TRETRowChangeEventHandler TRETRowDeleted;
            
            /// <summary>
            /// The row must be detached and made by this table's NewTRETRow or NewRow. Rows.Add
            /// checks the unique key and the non-null key columns, so a duplicate or missing key
            /// throws, and a row that already belongs to a table throws as well.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTRETRow(TRETRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values are stored by position through ItemArray, so the parameter order must match
            /// the column order built in InitClass. LOCA_ID lands at index 0 and FILE_FSET at index
            /// 25. A null in any of the first eight parameters breaks the non-null key rule, so the
            /// add throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRETRow AddTRETRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string TRET_TESN, string TRET_SDIA, string TRET_LEN, string TRET_MC, string TRET_FMC, string TRET_BDEN, string TRET_DDEN, string TRET_SAT, string TRET_CONS, string TRET_CONP, string TRET_CELL, string TRET_PWPI, string TRET_STRR, string TRET_STRN, string TRET_DEVF, string TRET_PWPF, string TRET_STV, string TRET_MODE, string FILE_FSET) {
                // The cast holds because NewRow goes through NewRowFromBuilder, which returns a
                // TRETRow. The row stays detached until it is added below.
                TRETRow rowTRETRow = ((TRETRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        TRET_TESN,
                        TRET_SDIA,
                        TRET_LEN,
                        TRET_MC,
                        TRET_FMC,
                        TRET_BDEN,
                        TRET_DDEN,
                        TRET_SAT,
                        TRET_CONS,
                        TRET_CONP,
                        TRET_CELL,
                        TRET_PWPI,
                        TRET_STRR,
                        TRET_STRN,
                        TRET_DEVF,
                        TRET_PWPF,
                        TRET_STV,
                        TRET_MODE,
                        FILE_FSET};
                // All 26 columns are set in one assignment. The array length must not exceed the
                // column count, or the assignment throws.
                rowTRETRow.ItemArray = columnValuesArray;
                // The row is added only after every value is set, so the constraint check sees the
                // whole key.
                this.Rows.Add(rowTRETRow);
                return rowTRETRow;
            }
            
            /// <summary>
            /// The eight values must come in the same order as the columns of the AGSfileKeyTRET
            /// constraint, which is also the table's primary key. The call returns null when no row
            /// matches, and every value must match for a row to be found. For example, the same
            /// LOCA_ID with a different TRET_TESN finds nothing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRETRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTHTRET_TESN(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string TRET_TESN) {
                return ((TRETRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH,
                            TRET_TESN})));
            }
            
            /// <summary>
            /// Enumerates the untyped Rows collection, so a foreach over the table yields DataRow
            /// objects that callers cast to TRETRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance made by CreateInstance, so the cast
            /// holds. The typed column fields of the copy stay unset until InitVars binds them by
            /// name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TRETDataTable cln = ((TRETDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base class calls this whenever it needs a fresh table of the same kind, for
            /// example in Clone. That is why Clone gets back a TRETDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TRETDataTable();
            }
            
            /// <summary>
            /// Binds each typed column field to the column of the same name. The names must match
            /// the ones created in InitClass, because a name that is not found leaves its field
            /// null, and the column properties would then return null.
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
                this.columnTRET_TESN = base.Columns["TRET_TESN"];
                this.columnTRET_SDIA = base.Columns["TRET_SDIA"];
                this.columnTRET_LEN = base.Columns["TRET_LEN"];
                this.columnTRET_MC = base.Columns["TRET_MC"];
                this.columnTRET_FMC = base.Columns["TRET_FMC"];
                this.columnTRET_BDEN = base.Columns["TRET_BDEN"];
                this.columnTRET_DDEN = base.Columns["TRET_DDEN"];
                this.columnTRET_SAT = base.Columns["TRET_SAT"];
                this.columnTRET_CONS = base.Columns["TRET_CONS"];
                this.columnTRET_CONP = base.Columns["TRET_CONP"];
                this.columnTRET_CELL = base.Columns["TRET_CELL"];
                this.columnTRET_PWPI = base.Columns["TRET_PWPI"];
                this.columnTRET_STRR = base.Columns["TRET_STRR"];
                this.columnTRET_STRN = base.Columns["TRET_STRN"];
                this.columnTRET_DEVF = base.Columns["TRET_DEVF"];
                this.columnTRET_PWPF = base.Columns["TRET_PWPF"];
                this.columnTRET_STV = base.Columns["TRET_STV"];
                this.columnTRET_MODE = base.Columns["TRET_MODE"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Creates the 26 string columns in the order that AddTRETRow and ItemArray depend on,
            /// then adds the key constraint. MappingType.Element means each column is written as a
            /// child element when the table is serialized to XML.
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
                this.columnTRET_TESN = new global::System.Data.DataColumn("TRET_TESN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_TESN);
                this.columnTRET_SDIA = new global::System.Data.DataColumn("TRET_SDIA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_SDIA);
                this.columnTRET_LEN = new global::System.Data.DataColumn("TRET_LEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_LEN);
                this.columnTRET_MC = new global::System.Data.DataColumn("TRET_MC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_MC);
                this.columnTRET_FMC = new global::System.Data.DataColumn("TRET_FMC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_FMC);
                this.columnTRET_BDEN = new global::System.Data.DataColumn("TRET_BDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_BDEN);
                this.columnTRET_DDEN = new global::System.Data.DataColumn("TRET_DDEN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_DDEN);
                this.columnTRET_SAT = new global::System.Data.DataColumn("TRET_SAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_SAT);
                this.columnTRET_CONS = new global::System.Data.DataColumn("TRET_CONS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_CONS);
                this.columnTRET_CONP = new global::System.Data.DataColumn("TRET_CONP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_CONP);
                this.columnTRET_CELL = new global::System.Data.DataColumn("TRET_CELL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_CELL);
                this.columnTRET_PWPI = new global::System.Data.DataColumn("TRET_PWPI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_PWPI);
                this.columnTRET_STRR = new global::System.Data.DataColumn("TRET_STRR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_STRR);
                this.columnTRET_STRN = new global::System.Data.DataColumn("TRET_STRN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_STRN);
                this.columnTRET_DEVF = new global::System.Data.DataColumn("TRET_DEVF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_DEVF);
                this.columnTRET_PWPF = new global::System.Data.DataColumn("TRET_PWPF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_PWPF);
                this.columnTRET_STV = new global::System.Data.DataColumn("TRET_STV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_STV);
                this.columnTRET_MODE = new global::System.Data.DataColumn("TRET_MODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRET_MODE);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The final true marks this unique constraint as the primary key, and Rows.Find in
                // FindBy depends on that. Two rows with the same eight key values cannot both be
                // in the table, so adding the second throws.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyTRET", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH,
                                this.columnTRET_TESN}, true));
                // Each of the eight key columns must hold a value, while the other 18 columns may
                // be left null.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
                this.columnTRET_TESN.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached TRETRow with default values. It joins the table only through
            /// AddTRETRow or Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRETRow NewTRETRow() {
                return ((TRETRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes every row created by NewRow a TRETRow, which is what lets the casts in this
            /// class hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TRETRow(builder);
            }
            
            /// <summary>
            /// Tells the base table which row type it holds, so arrays of rows it creates use
            /// TRETRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TRETRow);
            }
            
            /// <summary>
            /// The base handler runs first and then the typed event. With no subscribers, nothing
            /// more happens beyond the base handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TRETRowChanged != null)) {
                    this.TRETRowChanged(this, new TRETRowChangeEvent(((TRETRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a change is committed. It follows the same order as the other overrides:
            /// base first, then TRETRowChanging with the typed row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TRETRowChanging != null)) {
                    this.TRETRowChanging(this, new TRETRowChangeEvent(((TRETRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The row passed here has already been deleted. Handlers should rely on the action and
            /// on original values rather than on current values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TRETRowDeleted != null)) {
                    this.TRETRowDeleted(this, new TRETRowChangeEvent(((TRETRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before deletion, while the row's current values can still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TRETRowDeleting != null)) {
                    this.TRETRowDeleting(this, new TRETRowChangeEvent(((TRETRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts the change at once. Unlike row.Delete, no
            /// Deleted row remains for RejectChanges or for later update processing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTRETRow(TRETRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Returns a complex type that stands for the typed table in an XML schema. The type
            /// has any-content from the XML Schema namespace and the diffgram namespace, plus fixed
            /// attributes naming the DataSet namespace and TRETDataTable. As a side effect, the
            /// DataSet's own schema is put into xs once.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh AGSv4 is made only to read its Namespace and its serializable schema. No
                // data of the caller's DataSet is involved.
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // decimal.MaxValue is the value used here for an unbounded maxOccurs.
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // The diffgram element must occur at least once and has no maximum set here.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "TRETDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // Gets the serializable schema of the whole DataSet, used both to check for a
                // duplicate and as the schema added to xs.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // Only schemas with the same target namespace can be duplicates, so the byte
                // comparison runs only when xs already holds one.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Goes through each schema in xs with that target namespace, serializing
                        // it and comparing it with the DataSet schema.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Clears s2 so each candidate is compared against its own bytes only,
                            // not bytes left from the previous one.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different length cannot be identical, so the byte loop is
                            // skipped for them.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads both streams in step and stops at the end of s1 or at the
                                // first byte that differs. For 10 matching bytes, Position reaches
                                // 10, which equals Length. If bytes first differ at index 3,
                                // Position stops at 4, short of Length.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    // An identical schema is already in the set, so the type is
                                    // returned without adding the schema a second time.
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams on every exit, including the early
                        // return inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs has no schema for the namespace or none that is byte-for-byte
                // equal. A schema with the same namespace but different content remains, and this
                // one is added next to it.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        /// Represents the strongly named DataTable class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TRIGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// The column fields are set when the columns are built or bound again by name, and are
            /// read through the read-only Column properties below.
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
            
            private global::System.Data.DataColumn columnTRIG_TYPE;
            
            private global::System.Data.DataColumn columnTRIG_COND;
            
            private global::System.Data.DataColumn columnTRIG_REM;
            
            private global::System.Data.DataColumn columnTRIG_METH;
            
            private global::System.Data.DataColumn columnTRIG_LAB;
            
            private global::System.Data.DataColumn columnTRIG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRIGDataTable() {
                // Names the table TRIG and builds its columns between BeginInit and EndInit, so
                // the schema is set up as one batch.
                this.TableName = "TRIG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TRIGDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString culture names, not by reference.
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
            protected TRIGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the stored field, which is null until the columns have been built or bound.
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
            public global::System.Data.DataColumn TRIG_TYPEColumn {
                get {
                    return this.columnTRIG_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TRIG_CONDColumn {
                get {
                    return this.columnTRIG_COND;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TRIG_REMColumn {
                get {
                    return this.columnTRIG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TRIG_METHColumn {
                get {
                    return this.columnTRIG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TRIG_LABColumn {
                get {
                    return this.columnTRIG_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TRIG_CREDColumn {
                get {
                    return this.columnTRIG_CRED;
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
            /// Mirrors Rows.Count. Browsable(false) keeps the property out of designer property
            /// grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the untyped row to TRIGRow. An index outside 0 to Count minus 1 throws from
            /// the Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRIGRow this[int index] {
                get {
                    return ((TRIGRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed counterpart of RowChanging for this table, carrying the affected row as
            /// TRIGRow.
            /// </summary>
            public event TRIGRowChangeEventHandler TRIGRowChanging;
            
            /// <summary>
            /// Typed counterpart of RowChanged, raised after a change to a row has been made.
            /// </summary>
            public event TRIGRowChangeEventHandler TRIGRowChanged;
            
            /// <summary>
            /// Typed counterpart of RowDeleting, raised while the row's current values can still be
            /// read.
            /// </summary>
            public event TRIGRowChangeEventHandler TRIGRowDeleting;
            
            /// <summary>
            /// Typed counterpart of RowDeleted, raised after the row has been marked deleted.
            /// </summary>
            public event TRIGRowChangeEventHandler TRIGRowDeleted;
            
            /// <summary>
            /// Appends a detached row made by this table. Any constraints on the table are checked
            /// by Rows.Add, and a row already in a table throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTRIGRow(TRIGRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Puts 17 values into a new row by position. The parameter order must match the
            /// table's column order, from LOCA_ID at index 0 to FILE_FSET at index 16.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRIGRow AddTRIGRow(string LOCA_ID, 
                        string SAMP_TOP, 
                        string SAMP_REF, 
                        string SAMP_TYPE, 
                        string SAMP_ID, 
                        string SPEC_REF, 
                        string SPEC_DPTH, 
                        string SPEC_DESC, 
                        string SPEC_PREP, 
                        string TRIG_TYPE, 
                        string TRIG_COND, 
                        string TRIG_REM, 
                        string TRIG_METH, 
                        string TRIG_LAB, 
                        string TRIG_CRED, 
                        string TEST_STAT, 
                        string FILE_FSET) {
                // NewRow hands back a detached row, which stays out of the table until the
                // Rows.Add below.
                TRIGRow rowTRIGRow = ((TRIGRow)(this.NewRow()));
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
                        TRIG_TYPE,
                        TRIG_COND,
                        TRIG_REM,
                        TRIG_METH,
                        TRIG_LAB,
                        TRIG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // Sets all columns at once. More values than columns would throw.
                rowTRIGRow.ItemArray = columnValuesArray;
                // Adds the row only after it is fully filled, so constraint checks see the final
                // values. The same row is returned so the caller can keep working with it.
                this.Rows.Add(rowTRIGRow);
                return rowTRIGRow;
            }
        }
    }
}

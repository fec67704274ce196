/*
 * Defines typed in-memory tables for two record groups: the ACVT table with 17 string columns and
 * the AELO table with 16. Each table is keyed on the same seven non-null columns, LOCA_ID through
 * SPEC_DPTH. A new AELO table sets its name and then runs InitClass between BeginInit and EndInit
 * to build the columns and the key. The deserialization constructor and Clone call InitVars
 * instead, which binds the column fields to columns that already exist. Rows are made as typed row
 * objects through NewRowFromBuilder. Each row event is passed on with typed event arguments that
 * wrap the row.
 */
#pragma warning disable 1591

namespace Cydaria.AGS.ags {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class ACVTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Builds the ACVT schema once per new table, so the columns must be added before the
            /// constraint that refers to them. Column order here is the order of every ItemArray
            /// for this table, so adding or moving a column shifts the meaning of each position.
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
                this.columnACVT_ACV = new global::System.Data.DataColumn("ACVT_ACV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACVT_ACV);
                this.columnACVT_FRAC = new global::System.Data.DataColumn("ACVT_FRAC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACVT_FRAC);
                this.columnACVT_REM = new global::System.Data.DataColumn("ACVT_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACVT_REM);
                this.columnACVT_METH = new global::System.Data.DataColumn("ACVT_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACVT_METH);
                this.columnACVT_LAB = new global::System.Data.DataColumn("ACVT_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACVT_LAB);
                this.columnACVT_CRED = new global::System.Data.DataColumn("ACVT_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACVT_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The final true argument makes these seven columns the table's primary key, and
                // Rows.Find depends on it. Adding a second row whose seven key values all match an
                // existing row throws ConstraintException. For example, two rows with the same
                // LOCA_ID, SAMP_TOP, SAMP_REF, SAMP_TYPE, SAMP_ID, SPEC_REF and SPEC_DPTH conflict
                // even if every other column differs.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyACVT", new global::System.Data.DataColumn[] {
                                        this.columnLOCA_ID,
                                        this.columnSAMP_TOP,
                                        this.columnSAMP_REF,
                                        this.columnSAMP_TYPE,
                                        this.columnSAMP_ID,
                                        this.columnSPEC_REF,
                                        this.columnSPEC_DPTH}, true));
                // The key columns reject DBNull, so adding a row that leaves any of these seven
                // unset fails with NoNullAllowedException. The remaining ten columns stay
                // optional.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder below, which is why the cast succeeds. The row
            /// is detached and holds no values until it is filled in and added to Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ACVTRow NewACVTRow() {
                return ((ACVTRow)(this.NewRow()));
            }

            /// <summary>
            /// DataTable calls this factory for the rows it creates, so rows produced through this
            /// table are ACVTRow objects. The casts in the event overrides and in NewACVTRow rely
            /// on this.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ACVTRow(builder);
            }

            /// <summary>
            /// Tells the base class which row type to use when it allocates row arrays, keeping
            /// those arrays consistent with NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ACVTRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base call runs first, so plain RowChanged subscribers are notified before
                // the typed handler. The cast relies on the row factory above.
                base.OnRowChanged(e);
                if ((this.v != null)) {
                    this.v(this, new ACVTRowChangeEvent(((ACVTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Runs before the change is committed, so an exception thrown from either the base
                // handlers or the typed handler stops the change from taking effect.
                base.OnRowChanging(e);
                if ((this.u != null)) {
                    this.u(this, new ACVTRowChangeEvent(((ACVTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // Raised after the deletion, so the row's RowState is Deleted and reading its
                // current values throws DeletedRowInaccessibleException. Only its original values
                // can still be read.
                base.OnRowDeleted(e);
                if ((this.z != null)) {
                    this.z(this, new ACVTRowChangeEvent(((ACVTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // Raised while the row still holds its current values, so this is the last point
                // at which a handler can read them.
                base.OnRowDeleting(e);
                if ((this.w != null)) {
                    this.w(this, new ACVTRowChangeEvent(((ACVTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveACVTRow(ACVTRow row) {
                // Rows.Remove takes the row out of the table at once instead of marking it
                // Deleted, so no pending deletion remains for AcceptChanges or RejectChanges to
                // act on.
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Used through XmlSchemaProvider to describe the table as an XML complex type. The
            /// type holds an optional schema section and a required diffgram section. The method
            /// also adds the whole dataset schema to the supplied set unless a schema with the same
            /// target namespace and the same serialized form passes the comparison below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh dataset supplies the namespace and the serializable schema; its tables
                // and rows are not used.
                AGSv4 ds = new AGSv4();
                // The first wildcard accepts zero or more elements from the XML Schema namespace,
                // with lax validation, so an inline schema may be present or absent.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard requires at least one diffgram element; its MaxOccurs keeps
                // the default.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Both attributes carry fixed values, so a reader can tell from the schema which
                // dataset namespace and typed table class the content belongs to.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ACVTDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // Schemas are compared only when the set already holds something under the
                // dataset's target namespace; otherwise the method goes straight to Add.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The dataset schema is serialized once into s1, and each candidate is
                        // serialized into s2 for comparison.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is cleared before each candidate so bytes from an earlier schema
                            // do not remain in it.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // A difference in length rules out a match without reading any bytes;
                            // only equal-length candidates are compared byte by byte.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads one byte from each stream per pass and stops when s1
                                // reaches its end or a pair of bytes differs. The check after the
                                // loop treats s1 being at its end as a match.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    // Returning here skips the Add below, so a schema that passes
                                    // the comparison is not added to the set twice.
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both memory streams on every exit from the try,
                        // including the early return.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace is absent or no candidate passed the comparison. The
                // same type is returned either way.
                xs.Add(dsSchema);
                return type;
            }
        }

        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AELODataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Cached references to the table's columns. InitClass or InitVars assigns them, and
            /// the Column properties and InitVars callers read them. Until one of those runs they
            /// are null.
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

            private global::System.Data.DataColumn columnAELO_EI;

            private global::System.Data.DataColumn columnAELO_REM;

            private global::System.Data.DataColumn columnAELO_METH;

            private global::System.Data.DataColumn columnAELO_LAB;

            private global::System.Data.DataColumn columnAELO_CRED;

            private global::System.Data.DataColumn columnTEST_STAT;

            private global::System.Data.DataColumn columnFILE_FSET;

            /// <summary>
            /// BeginInit and EndInit bracket InitClass so the columns and the key constraint are
            /// set up as one schema change while the table is being built.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AELODataTable() {
                this.TableName = "AELO";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only table-level settings from another table, with no columns or rows, and
            /// leaves the column fields unset. CaseSensitive, Locale and Namespace are copied only
            /// when the source table differs from its DataSet, so otherwise this table takes them
            /// from the dataset it joins. Locales are compared by their name strings. The source
            /// table must belong to a DataSet, because table.DataSet is dereferenced without a
            /// check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AELODataTable(global::System.Data.DataTable table) {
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
            /// The base constructor restores the columns and rows from the serialized data.
            /// InitClass is not run, so InitVars must rebind the column fields by name, or the
            /// Column properties would return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected AELODataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// Each Column property returns a cached field, so its value is whatever InitClass or
            /// InitVars last stored. It is null if InitVars found no column with that name.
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
            public global::System.Data.DataColumn AELO_EIColumn {
                get {
                    return this.columnAELO_EI;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AELO_REMColumn {
                get {
                    return this.columnAELO_REM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AELO_METHColumn {
                get {
                    return this.columnAELO_METH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AELO_LABColumn {
                get {
                    return this.columnAELO_LAB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AELO_CREDColumn {
                get {
                    return this.columnAELO_CRED;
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

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AELORow this[int index] {
                get {
                    return ((AELORow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// The four typed events are raised by the OnRow overrides below, each after the
            /// matching base notification, with the row and action wrapped in AELORowChangeEvent.
            /// </summary>
            public event AELORowChangeEventHandler AELORowChanging;

            public event AELORowChangeEventHandler AELORowChanged;

            public event AELORowChangeEventHandler AELORowDeleting;

            public event AELORowChangeEventHandler AELORowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAELORow(AELORow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AELORow AddAELORow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string AELO_EI, string AELO_REM, string AELO_METH, string AELO_LAB, string AELO_CRED, string TEST_STAT, string FILE_FSET) {
                AELORow rowAELORow = ((AELORow)(this.NewRow()));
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
                        AELO_EI,
                        AELO_REM,
                        AELO_METH,
                        AELO_LAB,
                        AELO_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // The values are set while the row is still detached. Key and null checks happen
                // at Rows.Add, so a failure leaves the row out of the table.
                rowAELORow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAELORow);
                return rowAELORow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AELORow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((AELORow)(this.Rows.Find(new object[] {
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

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                AELODataTable cln = ((AELODataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AELODataTable();
            }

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
                this.columnAELO_EI = base.Columns["AELO_EI"];
                this.columnAELO_REM = base.Columns["AELO_REM"];
                this.columnAELO_METH = base.Columns["AELO_METH"];
                this.columnAELO_LAB = base.Columns["AELO_LAB"];
                this.columnAELO_CRED = base.Columns["AELO_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }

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
                this.columnAELO_EI = new global::System.Data.DataColumn("AELO_EI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAELO_EI);
                this.columnAELO_REM = new global::System.Data.DataColumn("AELO_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAELO_REM);
                this.columnAELO_METH = new global::System.Data.DataColumn("AELO_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAELO_METH);
                this.columnAELO_LAB = new global::System.Data.DataColumn("AELO_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAELO_LAB);
                this.columnAELO_CRED = new global::System.Data.DataColumn("AELO_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAELO_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The true flag makes this the primary key that
                // FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH searches. Rows
                // may share up to six of the seven key values, but not all seven.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyAELO", new global::System.Data.DataColumn[] {
                                        this.columnLOCA_ID,
                                        this.columnSAMP_TOP,
                                        this.columnSAMP_REF,
                                        this.columnSAMP_TYPE,
                                        this.columnSAMP_ID,
                                        this.columnSPEC_REF,
                                        this.columnSPEC_DPTH}, true));
                // Marks the seven key columns as non-null. Rows must supply all of them, while the
                // nine AELO, TEST_STAT, FILE_FSET and SPEC_DESC/SPEC_PREP columns may stay DBNull.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AELORow NewAELORow() {
                return ((AELORow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AELORow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AELORow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base notification runs first and the typed AELORowChanged handlers run
                // second, each receiving the same row and action.
                base.OnRowChanged(e);
                if ((this.AELORowChanged != null)) {
                    this.AELORowChanged(this, new AELORowChangeEvent(((AELORow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // A handler that throws here stops the pending change from being committed.
                base.OnRowChanging(e);
                if ((this.AELORowChanging != null)) {
                    this.AELORowChanging(this, new AELORowChangeEvent(((AELORow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // By this point the row is in the Deleted state, so handlers can read only its
                // original values.
                base.OnRowDeleted(e);
                if ((this.AELORowDeleted != null)) {
                    this.AELORowDeleted(this, new AELORowChangeEvent(((AELORow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // The row still holds its current values here, before it is marked Deleted.
                base.OnRowDeleting(e);
                if ((this.AELORowDeleting != null)) {
                    this.AELORowDeleting(this, new AELORowChangeEvent(((AELORow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAELORow(AELORow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591

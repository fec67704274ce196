/*
 * Holds two strongly typed ADO.NET tables of an AGSv4 DataSet: the row-event and XML-schema
 * members of GEOLDataTable, and the whole GRAGDataTable. GRAGDataTable builds 22 string columns in
 * InitClass, keeps a DataColumn field for each, and uses a seven-column primary key to look up,
 * add and reject rows. The typed row class GRAGRow reaches the table through the NewRowFromBuilder
 * override, so every row the table creates can be cast to GRAGRow. The DataTable row-event
 * overrides run the base handling first and then raise a typed event carrying the GRAGRow and the
 * DataRowAction. Any path that builds a table without InitClass (serialization or Clone) must call
 * InitVars so the column fields point at that table's own columns.
 */
namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class GEOLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Runs the base RowChanged handling first and then, when fy is not null, calls fy with
            /// the row cast to GEOLRow and the action from the event arguments. The three overrides
            /// below follow the same pattern with fx, ga and fz.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.fy != null)) {
                    this.fy(this, new GEOLRowChangeEvent(((GEOLRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.fx != null)) {
                    this.fx(this, new GEOLRowChangeEvent(((GEOLRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ga != null)) {
                    this.ga(this, new GEOLRowChangeEvent(((GEOLRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fz != null)) {
                    this.fz(this, new GEOLRowChangeEvent(((GEOLRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Takes the row out of the Rows collection at once rather than marking it Deleted, so
            /// no pending deletion remains for a later AcceptChanges or RejectChanges.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveGEOLRow(GEOLRow row) {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Produces the XML schema type for this table and registers the DataSet schema in xs
            /// only if an equal one is not already present. The type is a sequence of lax wildcards
            /// plus two fixed attributes that name the DataSet namespace and the table type, so a
            /// reader can map the element back to GEOLDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh AGSv4 is built only to read its Namespace and its serializable schema.
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                // First wildcard: any number of elements from the XML Schema namespace, from zero
                // up to decimal.MaxValue, which stands for unbounded, validated laxly.
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second wildcard: at least one element from the diffgram namespace, the format
                // DataSet uses to write row data with its change state.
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
                attribute2.FixedValue = "GEOLDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // When xs already holds schemas for the DataSet target namespace, each one is
                // written out and compared byte by byte with the written DataSet schema, so the
                // same schema is not added twice.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is reused for each candidate schema, so it is truncated first to
                            // drop the bytes of the previous one.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different lengths cannot match, so the byte scan only
                            // runs when the lengths are equal.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // The loop stops at the first unequal byte or at the end of s1;
                                // reaching the end of s1 is taken as a match and returns the type
                                // without adding anything to xs.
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
                // No matching schema was found, or xs held none for that namespace, so the DataSet
                // schema is added before the type is returned.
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
        public partial class GRAGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field holds the DataColumn the typed accessors and the key lookup use;
            /// InitClass creates them and InitVars rebinds them by name on tables built another
            /// way.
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
            
            private global::System.Data.DataColumn columnGRAG_UC;
            
            private global::System.Data.DataColumn columnGRAG_VCRE;
            
            private global::System.Data.DataColumn columnGRAG_GRAV;
            
            private global::System.Data.DataColumn columnGRAG_SAND;
            
            private global::System.Data.DataColumn columnGRAG_SILT;
            
            private global::System.Data.DataColumn columnGRAG_CLAY;
            
            private global::System.Data.DataColumn columnGRAG_FINE;
            
            private global::System.Data.DataColumn columnGRAG_REM;
            
            private global::System.Data.DataColumn columnGRAG_METH;
            
            private global::System.Data.DataColumn columnGRAG_LAB;
            
            private global::System.Data.DataColumn columnGRAG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;

            /// <summary>
            /// Names the table GRAG and builds its columns and key between BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRAGDataTable() {
                this.TableName = "GRAG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings from an existing table; no columns are created
            /// here, so the column fields stay null until InitVars runs. CaseSensitive, Locale and
            /// Namespace are copied only when they differ from the owning DataSet's values, so
            /// settings the table would inherit are not pinned. table.DataSet must be non-null, or
            /// reading its properties throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GRAGDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared through their string names rather than as objects.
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
            /// The base constructor restores columns and rows from the serialized data, after which
            /// InitVars links the column fields to those restored columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected GRAGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each of these accessors returns the cached column field, which is null if the table
            /// was built without InitClass and InitVars has not yet run.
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
            public global::System.Data.DataColumn GRAG_UCColumn {
                get {
                    return this.columnGRAG_UC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_VCREColumn {
                get {
                    return this.columnGRAG_VCRE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_GRAVColumn {
                get {
                    return this.columnGRAG_GRAV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_SANDColumn {
                get {
                    return this.columnGRAG_SAND;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_SILTColumn {
                get {
                    return this.columnGRAG_SILT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_CLAYColumn {
                get {
                    return this.columnGRAG_CLAY;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_FINEColumn {
                get {
                    return this.columnGRAG_FINE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_REMColumn {
                get {
                    return this.columnGRAG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_METHColumn {
                get {
                    return this.columnGRAG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_LABColumn {
                get {
                    return this.columnGRAG_LAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GRAG_CREDColumn {
                get {
                    return this.columnGRAG_CRED;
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
            /// Counts every entry in Rows, which can include rows marked Deleted until their
            /// changes are accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the index to GRAGRow; an index outside 0 to Count-1 throws from the
            /// Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRAGRow this[int index] {
                get {
                    return ((GRAGRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// These four events are raised by the row-event overrides near the end of the class,
            /// each after the matching base DataTable handling.
            /// </summary>
            public event GRAGRowChangeEventHandler GRAGRowChanging;
            
            public event GRAGRowChangeEventHandler GRAGRowChanged;
            
            public event GRAGRowChangeEventHandler GRAGRowDeleting;
            
            public event GRAGRowChangeEventHandler GRAGRowDeleted;

            /// <summary>
            /// Adds a row already made by NewGRAGRow; adding fails if the row already belongs to a
            /// table or its seven key values duplicate an existing row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGRAGRow(GRAGRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds a row from the 22 values and adds it in one step, returning the new row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRAGRow AddGRAGRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string GRAG_UC, string GRAG_VCRE, string GRAG_GRAV, string GRAG_SAND, string GRAG_SILT, string GRAG_CLAY, string GRAG_FINE, string GRAG_REM, string GRAG_METH, string GRAG_LAB, string GRAG_CRED, string TEST_STAT, string FILE_FSET) {
                GRAGRow rowGRAGRow = ((GRAGRow)(this.NewRow()));
                // ItemArray is positional, so this order must match the column order set in
                // InitClass; swapping two arguments would store each value in the other's column.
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
                        GRAG_UC,
                        GRAG_VCRE,
                        GRAG_GRAV,
                        GRAG_SAND,
                        GRAG_SILT,
                        GRAG_CLAY,
                        GRAG_FINE,
                        GRAG_REM,
                        GRAG_METH,
                        GRAG_LAB,
                        GRAG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // A null argument gives that column its default, DBNull, so a null for any of the
                // seven key columns is refused when the row is added.
                rowGRAGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGRAGRow);
                return rowGRAGRow;
            }
            
            /// <summary>
            /// Looks a row up by the primary key that InitClass sets, passing the seven values in
            /// key order and returning null when no row matches. The key columns hold text, so a
            /// SPEC_DPTH of "1.0" does not match "1.00"; letter case is matched according to the
            /// table's CaseSensitive setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRAGRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH) {
                return ((GRAGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            /// <summary>
            /// Enumerates the Rows collection, so items come out as DataRow objects that callers
            /// cast to GRAGRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base Clone copies the schema into a new table made by CreateInstance; InitVars
            /// then rebinds the clone's column fields to the clone's own columns by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GRAGDataTable cln = ((GRAGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Makes the base DataTable create GRAGDataTable instances, so clones and copies keep
            /// the typed members.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GRAGDataTable();
            }
            
            /// <summary>
            /// Finds each column by its name; a column absent from Columns leaves its field null.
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
                this.columnGRAG_UC = base.Columns["GRAG_UC"];
                this.columnGRAG_VCRE = base.Columns["GRAG_VCRE"];
                this.columnGRAG_GRAV = base.Columns["GRAG_GRAV"];
                this.columnGRAG_SAND = base.Columns["GRAG_SAND"];
                this.columnGRAG_SILT = base.Columns["GRAG_SILT"];
                this.columnGRAG_CLAY = base.Columns["GRAG_CLAY"];
                this.columnGRAG_FINE = base.Columns["GRAG_FINE"];
                this.columnGRAG_REM = base.Columns["GRAG_REM"];
                this.columnGRAG_METH = base.Columns["GRAG_METH"];
                this.columnGRAG_LAB = base.Columns["GRAG_LAB"];
                this.columnGRAG_CRED = base.Columns["GRAG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            /// <summary>
            /// Creates the 22 columns in a fixed order, all of type string with no default value,
            /// mapped to XML elements.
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
                this.columnGRAG_UC = new global::System.Data.DataColumn("GRAG_UC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_UC);
                this.columnGRAG_VCRE = new global::System.Data.DataColumn("GRAG_VCRE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_VCRE);
                this.columnGRAG_GRAV = new global::System.Data.DataColumn("GRAG_GRAV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_GRAV);
                this.columnGRAG_SAND = new global::System.Data.DataColumn("GRAG_SAND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_SAND);
                this.columnGRAG_SILT = new global::System.Data.DataColumn("GRAG_SILT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_SILT);
                this.columnGRAG_CLAY = new global::System.Data.DataColumn("GRAG_CLAY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_CLAY);
                this.columnGRAG_FINE = new global::System.Data.DataColumn("GRAG_FINE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_FINE);
                this.columnGRAG_REM = new global::System.Data.DataColumn("GRAG_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_REM);
                this.columnGRAG_METH = new global::System.Data.DataColumn("GRAG_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_METH);
                this.columnGRAG_LAB = new global::System.Data.DataColumn("GRAG_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_LAB);
                this.columnGRAG_CRED = new global::System.Data.DataColumn("GRAG_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAG_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The true argument makes this seven-column unique constraint the table's primary
                // key, which is what Rows.Find in the lookup method searches. Two rows may share
                // any six of these values but not all seven.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyGRAG", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH}, true));
                // The seven key columns refuse DBNull; the other 15 columns accept it.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            /// <summary>
            /// NewRow returns a detached GRAGRow with the table's columns; it joins the table only
            /// once added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRAGRow NewGRAGRow() {
                return ((GRAGRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Every row the table creates is built here, which is why the casts to GRAGRow
            /// elsewhere in the class hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GRAGRow(builder);
            }
            
            /// <summary>
            /// Reports GRAGRow as the row type, matching the rows NewRowFromBuilder creates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GRAGRow);
            }
            
            /// <summary>
            /// The base handling runs first so the standard RowChanged subscribers are notified
            /// before the typed GRAGRowChanged event, which carries the row and the action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GRAGRowChanged != null)) {
                    this.GRAGRowChanged(this, new GRAGRowChangeEvent(((GRAGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a change is applied, carrying the same row and action as the base
            /// RowChanging event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GRAGRowChanging != null)) {
                    this.GRAGRowChanging(this, new GRAGRowChangeEvent(((GRAGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row has been deleted; the row passed on is in the Deleted state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GRAGRowDeleted != null)) {
                    this.GRAGRowDeleted(this, new GRAGRowChangeEvent(((GRAGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a row is deleted, after the base RowDeleting subscribers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GRAGRowDeleting != null)) {
                    this.GRAGRowDeleting(this, new GRAGRowChangeEvent(((GRAGRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row outright instead of marking it Deleted, so a later RejectChanges
            /// will not bring it back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveGRAGRow(GRAGRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

/*
 * Defines two typed DataTables nested in the AGSv4 DataSet, IRES and IRDX, whose columns are all
 * strings and whose primary key is the three columns LOCA_ID, a DPTH column and a TESN column.
 * InitClass builds the columns and key when the public constructor runs, and InitVars re-reads the
 * cached column fields by name after deserialization or cloning, so both must use the same column
 * names. Rows come from the typed row factory, go into Rows, and are looked up by key. Each
 * row-event override runs the base DataTable logic before raising the table's typed notification.
 * The IRDX table also builds an XML schema type and adds the DataSet's schema to a schema set
 * unless a copy whose written bytes compare equal is already there.
 */
using System;
using System.Data;
using System.Xml;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;

namespace Cydaria.AGS.ags {
    // Summary:
    //     Represents a strongly typed in-memory cache of data.
    public partial class AGSv4 : DataSet {
        // Summary:
        //     Represents the strongly named DataTable class.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class IRESDataTable : DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Cached column references. InitClass fills them when a new table is built, and
            /// InitVars fills them when the columns already exist. The copying constructor sets
            /// neither, so these fields, and the Column properties that return them, stay null
            /// until InitVars is called.
            /// </summary>
            private DataColumn columnLOCA_ID;
            private DataColumn columnIRES_DPTH;
            private DataColumn columnIRES_TESN;
            private DataColumn columnIRES_BASE;
            private DataColumn columnIRES_TYPE;
            private DataColumn columnIRES_DATE;
            private DataColumn columnIRES_IRES;
            private DataColumn columnIRES_RES1;
            private DataColumn columnIRES_RES2;
            private DataColumn columnIRES_REM;
            private DataColumn columnIRES_ENV;
            private DataColumn columnIRES_METH;
            private DataColumn columnIRES_CONT;
            private DataColumn columnIRES_CRED;
            private DataColumn columnTEST_STAT;
            private DataColumn columnGEOL_STAT;
            private DataColumn columnFILE_FSET;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRESDataTable() {
                this.TableName = "IRES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRESDataTable(DataTable table) {
                this.TableName = table.TableName;
                // Case sensitivity, locale and namespace are set only where the source table
                // differs from its DataSet, so settings that match are left to follow the DataSet.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string names, so en-GB against an en-US DataSet
                // counts as different and is copied.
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
            protected IRESDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                // The base constructor restores the columns from the serialized data, so the
                // fields are looked up by name. Running InitClass here would try to add columns
                // whose names already exist.
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_DPTHColumn {
                get {
                    return this.columnIRES_DPTH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_TESNColumn {
                get {
                    return this.columnIRES_TESN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_BASEColumn {
                get {
                    return this.columnIRES_BASE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_TYPEColumn {
                get {
                    return this.columnIRES_TYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_DATEColumn {
                get {
                    return this.columnIRES_DATE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_IRESColumn {
                get {
                    return this.columnIRES_IRES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_RES1Column {
                get {
                    return this.columnIRES_RES1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_RES2Column {
                get {
                    return this.columnIRES_RES2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_REMColumn {
                get {
                    return this.columnIRES_REM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_ENVColumn {
                get {
                    return this.columnIRES_ENV;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_METHColumn {
                get {
                    return this.columnIRES_METH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_CONTColumn {
                get {
                    return this.columnIRES_CONT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IRES_CREDColumn {
                get {
                    return this.columnIRES_CRED;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn GEOL_STATColumn {
                get {
                    return this.columnGEOL_STAT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            /// <summary>
            /// Hidden from designers; it counts every entry in Rows, including rows marked Deleted
            /// that have not yet been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Casts the row at the given position to IRESRow; an index outside 0 to Count-1 throws
            /// from DataRowCollection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRESRow this[int index] {
                get {
                    return ((IRESRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed counterparts of the DataTable row events, raised by the On... overrides
            /// further down only after the base handling has run.
            /// </summary>
            public event IRESRowChangeEventHandler IRESRowChanging;
            
            public event IRESRowChangeEventHandler IRESRowChanged;
            
            public event IRESRowChangeEventHandler IRESRowDeleting;
            
            public event IRESRowChangeEventHandler IRESRowDeleted;
            
            /// <summary>
            /// Rows.Add refuses a row that already belongs to a table, or one whose key is null or
            /// matches an existing key, by throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIRESRow(IRESRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds a row from one value per column, in the same order as InitClass creates the
            /// columns, and adds it straight away. It returns the added row, or throws if the key
            /// is missing or duplicated.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRESRow AddIRESRow(LOCARow parentLOCARowByIRESLOCA, string IRES_DPTH, string IRES_TESN, string IRES_BASE, string IRES_TYPE, string IRES_DATE, string IRES_IRES, string IRES_RES1, string IRES_RES2, string IRES_REM, string IRES_ENV, string IRES_METH, string IRES_CONT, string IRES_CRED, string TEST_STAT, string GEOL_STAT, string FILE_FSET) {
                IRESRow rowIRESRow = ((IRESRow)(this.NewRow()));
                // The value at index 0 is LOCA_ID and is filled from the parent row below. For
                // example, IRES_DPTH "1.50" lands at index 1 and FILE_FSET at index 16.
                object[] columnValuesArray = new object[] {
                        null,
                        IRES_DPTH,
                        IRES_TESN,
                        IRES_BASE,
                        IRES_TYPE,
                        IRES_DATE,
                        IRES_IRES,
                        IRES_RES1,
                        IRES_RES2,
                        IRES_REM,
                        IRES_ENV,
                        IRES_METH,
                        IRES_CONT,
                        IRES_CRED,
                        TEST_STAT,
                        GEOL_STAT,
                        FILE_FSET};
                // With a parent row, LOCA_ID takes the value of that row's first column. Without
                // one it stays null, and the AllowDBNull rule set in InitClass then refuses the
                // row.
                if ((parentLOCARowByIRESLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByIRESLOCA[0];
                }
                // Setting ItemArray on the detached row fills all columns at once. The key and
                // null checks take effect when Rows.Add attaches the row.
                rowIRESRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIRESRow);
                return rowIRESRow;
            }
            
            /// <summary>
            /// Searches the primary key set in InitClass, with values in key order LOCA_ID,
            /// IRES_DPTH, IRES_TESN, and returns null when no row matches. Matching of the strings
            /// follows the table's CaseSensitive setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRESRow FindByLOCA_IDIRES_DPTHIRES_TESN(string LOCA_ID, string IRES_DPTH, string IRES_TESN) {
                return ((IRESRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            IRES_DPTH,
                            IRES_TESN})));
            }
            
            /// <summary>
            /// Enumerates Rows directly, so callers receive the rows as objects and also see rows
            /// marked Deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base Clone copies the schema without the data. InitVars then re-reads the fields
            /// by name from the clone's own Columns, so the column accessors match the columns the
            /// clone holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                IRESDataTable cln = ((IRESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// DataTable's copying paths, Clone among them, call this to get the new instance,
            /// which makes the cast in Clone hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new IRESDataTable();
            }
            
            /// <summary>
            /// Each lookup must match a name used in InitClass. A name not found in Columns leaves
            /// its field null instead of failing here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnIRES_DPTH = base.Columns["IRES_DPTH"];
                this.columnIRES_TESN = base.Columns["IRES_TESN"];
                this.columnIRES_BASE = base.Columns["IRES_BASE"];
                this.columnIRES_TYPE = base.Columns["IRES_TYPE"];
                this.columnIRES_DATE = base.Columns["IRES_DATE"];
                this.columnIRES_IRES = base.Columns["IRES_IRES"];
                this.columnIRES_RES1 = base.Columns["IRES_RES1"];
                this.columnIRES_RES2 = base.Columns["IRES_RES2"];
                this.columnIRES_REM = base.Columns["IRES_REM"];
                this.columnIRES_ENV = base.Columns["IRES_ENV"];
                this.columnIRES_METH = base.Columns["IRES_METH"];
                this.columnIRES_CONT = base.Columns["IRES_CONT"];
                this.columnIRES_CRED = base.Columns["IRES_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnGEOL_STAT = base.Columns["GEOL_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }

            /// <summary>
            /// Creates every column as a string mapped to an XML element, in the order the value
            /// array in AddIRESRow expects. It then makes LOCA_ID, IRES_DPTH and IRES_TESN the
            /// primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnIRES_DPTH = new DataColumn("IRES_DPTH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_DPTH);
                this.columnIRES_TESN = new DataColumn("IRES_TESN", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_TESN);
                this.columnIRES_BASE = new DataColumn("IRES_BASE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_BASE);
                this.columnIRES_TYPE = new DataColumn("IRES_TYPE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_TYPE);
                this.columnIRES_DATE = new DataColumn("IRES_DATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_DATE);
                this.columnIRES_IRES = new DataColumn("IRES_IRES", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_IRES);
                this.columnIRES_RES1 = new DataColumn("IRES_RES1", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_RES1);
                this.columnIRES_RES2 = new DataColumn("IRES_RES2", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_RES2);
                this.columnIRES_REM = new DataColumn("IRES_REM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_REM);
                this.columnIRES_ENV = new DataColumn("IRES_ENV", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_ENV);
                this.columnIRES_METH = new DataColumn("IRES_METH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_METH);
                this.columnIRES_CONT = new DataColumn("IRES_CONT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_CONT);
                this.columnIRES_CRED = new DataColumn("IRES_CRED", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRES_CRED);
                this.columnTEST_STAT = new DataColumn("TEST_STAT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnGEOL_STAT = new DataColumn("GEOL_STAT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnGEOL_STAT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The final argument true makes this unique constraint the table's primary key,
                // which Find relies on. Adding a second row with LOCA_ID "BH1", IRES_DPTH "2.0"
                // and IRES_TESN "1" after an identical one throws a ConstraintException.
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyIRES", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnIRES_DPTH,
                                this.columnIRES_TESN}, true));
                // Each key column refuses nulls, so a row missing any of the three parts cannot be
                // added even when the combination would be unique.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnIRES_DPTH.AllowDBNull = false;
                this.columnIRES_TESN.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row carrying the table's schema. It belongs to the table only
            /// after AddIRESRow or Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRESRow NewIRESRow() {
                return ((IRESRow)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow goes through this builder hook, which is why the casts to IRESRow in
            /// NewIRESRow and the indexer hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new IRESRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable which row type its rows have; it must agree with the type
            /// NewRowFromBuilder creates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IRESRow);
            }
            
            /// <summary>
            /// The base call comes first so the generic RowChanged subscribers run before the typed
            /// ones. The typed event carries the same row and DataRowAction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IRESRowChanged != null)) {
                    this.IRESRowChanged(this, new IRESRowChangeEvent(((IRESRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a change is applied; an exception thrown by a subscriber propagates
            /// out of the change being made.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IRESRowChanging != null)) {
                    this.IRESRowChanging(this, new IRESRowChangeEvent(((IRESRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs after a row is marked deleted, giving subscribers the same row and action as
            /// the base event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.IRESRowDeleted != null)) {
                    this.IRESRowDeleted(this, new IRESRowChangeEvent(((IRESRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before deletion, with the base DataTable handling first and then the typed
            /// notification.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.IRESRowDeleting != null)) {
                    this.IRESRowDeleting(this, new IRESRowChangeEvent(((IRESRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the collection outright instead of marking it
            /// Deleted, so RejectChanges cannot bring it back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIRESRow(IRESRow row) {
                this.Rows.Remove(row);
            }
        }

        // Summary:
        //     Represents the strongly named DataTable class.
        public partial class IRDXDataTable : DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Same layout as the IRES table: all columns are strings mapped to XML elements, and
            /// the primary key is LOCA_ID, IRDX_DPTH and IRDX_TESN. Column order here fixes
            /// positional order for ItemArray.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnIRDX_DPTH = new DataColumn("IRDX_DPTH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_DPTH);
                this.columnIRDX_TESN = new DataColumn("IRDX_TESN", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_TESN);
                this.columnIRDX_DATE = new DataColumn("IRDX_DATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_DATE);
                this.columnIRDX_PH = new DataColumn("IRDX_PH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_PH);
                this.columnIRDX_MPOT = new DataColumn("IRDX_MPOT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_MPOT);
                this.columnIRDX_IRDX = new DataColumn("IRDX_IRDX", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_IRDX);
                this.columnIRDX_REM = new DataColumn("IRDX_REM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_REM);
                this.columnIRDX_ENV = new DataColumn("IRDX_ENV", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_ENV);
                this.columnIRDX_METH = new DataColumn("IRDX_METH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_METH);
                this.columnIRDX_CONT = new DataColumn("IRDX_CONT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_CONT);
                this.columnIRDX_CRED = new DataColumn("IRDX_CRED", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnIRDX_CRED);
                this.columnTEST_STAT = new DataColumn("TEST_STAT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnGEOL_STAT = new DataColumn("GEOL_STAT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnGEOL_STAT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // With the primary-key flag set, two rows sharing all three key values, such as
                // "BH1", "3.0", "2", cannot coexist.
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyIRDX", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnIRDX_DPTH,
                                this.columnIRDX_TESN}, true));
                // Nulls are refused in each key column, so all three parts must be given before a
                // row can be added.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnIRDX_DPTH.AllowDBNull = false;
                this.columnIRDX_TESN.AllowDBNull = false;
            }
            
            /// <summary>
            /// The returned row is detached until it is added through Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDXRow NewIRDXRow() {
                return ((IRDXRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes NewRow produce IRDXRow instances, which the casts in NewIRDXRow and the event
            /// overrides depend on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new IRDXRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IRDXRow);
            }
            
            /// <summary>
            /// The base handling runs first. Any typed notification raised here then wraps the row,
            /// cast to IRDXRow, and the action in an IRDXRowChangeEvent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.hu != null)) {
                    this.hu(this, new IRDXRowChangeEvent(((IRDXRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same order as OnRowChanged, but raised before the change takes effect.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ht != null)) {
                    this.ht(this, new IRDXRowChangeEvent(((IRDXRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Base deletion handling first, then the typed notification built with the same row
            /// and action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.hw != null)) {
                    this.hw(this, new IRDXRowChangeEvent(((IRDXRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before deletion, with the base handling first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.hv != null)) {
                    this.hv(this, new IRDXRowChangeEvent(((IRDXRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row outright instead of marking it Deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveIRDXRow(IRDXRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds a complex type that describes this table and makes sure the schema set holds
            /// the DataSet's schema, then returns the type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType tableType = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh AGSv4 instance is created only to read its namespace and serializable
                // schema.
                AGSv4 dataSet = new AGSv4();
                // The first sequence item accepts any number of elements from the XML Schema
                // namespace, zero or more, validated laxly.
                global::System.Xml.Schema.XmlSchemaAny schemaAny = new global::System.Xml.Schema.XmlSchemaAny();
                schemaAny.Namespace = "http://www.w3.org/2001/XMLSchema";
                schemaAny.MinOccurs = new decimal(0);
                // decimal.MaxValue is how XmlSchemaAny expresses an unbounded MaxOccurs.
                schemaAny.MaxOccurs = decimal.MaxValue;
                schemaAny.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(schemaAny);
                // The second item requires at least one element from the DataSet diffgram
                // namespace, also processed laxly.
                global::System.Xml.Schema.XmlSchemaAny diffgramAny = new global::System.Xml.Schema.XmlSchemaAny();
                diffgramAny.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                diffgramAny.MinOccurs = new decimal(1);
                diffgramAny.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(diffgramAny);
                // Both attributes carry fixed values, the DataSet namespace and the table type
                // name, so readers of the schema can identify the table.
                global::System.Xml.Schema.XmlSchemaAttribute namespaceAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                namespaceAttribute.Name = "namespace";
                namespaceAttribute.FixedValue = dataSet.Namespace;
                tableType.Attributes.Add(namespaceAttribute);
                global::System.Xml.Schema.XmlSchemaAttribute tableTypeAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                tableTypeAttribute.Name = "tableTypeName";
                tableTypeAttribute.FixedValue = "IRDXDataTable";
                tableType.Attributes.Add(tableTypeAttribute);
                tableType.Particle = sequence;
                // The schema is added to xs below unless an equal copy is already registered under
                // the same target namespace.
                global::System.Xml.Schema.XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();
                if (xs.Contains(dataSetSchema.TargetNamespace)) {
                    // Both schemas are written to memory streams so their serialized bytes can be
                    // compared; the finally block closes both streams on every path.
                    global::System.IO.MemoryStream ownStream = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream otherStream = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema existingSchema = null;
                        dataSetSchema.Write(ownStream);
                        // Walks every schema registered under the target namespace and compares
                        // each one in turn with the DataSet's schema.
                        global::System.Collections.IEnumerator schemas = xs.Schemas(dataSetSchema.TargetNamespace).GetEnumerator();
                        while (schemas.MoveNext()) {
                            existingSchema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // The second stream is emptied before each candidate is written, so
                            // bytes left from an earlier candidate do not affect the comparison.
                            otherStream.SetLength(0);
                            existingSchema.Write(otherStream);
                            // Candidates of a different written length are skipped without a byte
                            // comparison.
                            if ((ownStream.Length == otherStream.Length)) {
                                ownStream.Position = 0;
                                otherStream.Position = 0;
                                // Reads both streams in step and stops at the first unequal byte
                                // pair or at the end of the DataSet's stream.
                                while (((ownStream.Position != ownStream.Length) 
                                            && (ownStream.ReadByte() == otherStream.ReadByte()))) {
                                }
                                // Reaching the end of the DataSet's stream counts as a match, so
                                // the type is returned without adding the schema a second time.
                                if ((ownStream.Position == ownStream.Length)) {
                                    return tableType;
                                }
                            }
                        }
                    }
                    finally {
                        if ((ownStream != null)) {
                            ownStream.Close();
                        }
                        if ((otherStream != null)) {
                            otherStream.Close();
                        }
                    }
                }
                // Reached when the namespace is absent or no candidate matched, so the DataSet's
                // schema is added before the type is returned.
                xs.Add(dataSetSchema);
                return tableType;
            }
        }
    }
}

#pragma warning restore 1591

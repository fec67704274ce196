/*
 * Typed row accessors for four tables of the AGSv4 data set (IPRG, IPRT, IRDX and IRES) turn each
 * column into a string property that reads and writes through the base DataRow indexer, using
 * column objects held by the owning typed table. Reading a column that holds DBNull throws. The
 * getters wrapped in try/catch turn the failed cast into a StrongTypingException that names the
 * column and table, while the plain getters let the InvalidCastException escape. The IsXNull and
 * SetXNull pairs let callers test for DBNull before a read and store DBNull on purpose. IPRG and
 * IRDX rows reach their LOCA parent row through named relations in the table's ParentRelations.
 */
namespace Cydaria.AGS.ags {
    using System;
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class IPRGRow : global::System.Data.DataRow {

            /// <summary>
            /// FILE_FSET may hold DBNull. Casting DBNull.Value to string raises
            /// InvalidCastException, which the getter rethrows as a StrongTypingException with the
            /// original kept as the inner exception. Call IsFILE_FSETNull before reading it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        // The indexer returns the Current version of the value, or the Original
                        // version when the row is deleted or detached. The string cast succeeds
                        // only for a real string, not for DBNull.
                        return ((string)(this[this.tableIPRG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Example: after SetFILE_FSETNull, the next read of FILE_FSET lands here,
                        // and the message names column FILE_FSET and table IPRG.
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set {
                    // Assignment goes through the DataRow indexer, so the column's data type and
                    // constraints are checked and column-change events fire. Writing to a deleted
                    // row throws instead of storing the value.
                    this[this.tableIPRG.FILE_FSETColumn] = value;
                }
            }

            /// <summary>
            /// The parent row is resolved through the relation named IPRGLOCA, looked up by string
            /// in this table's ParentRelations on every call. The lookup matches this row's
            /// child-key values against the parent table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    // GetParentRow returns null when no parent row has key values equal to this
                    // row's child-key columns. Callers must handle a null LOCARow, not just a
                    // thrown exception.
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["IPRGLOCA"])));
                }
                set {
                    // SetParentRow copies the parent row's key values into this row's child
                    // columns for the relation. Passing null sets those columns to DBNull instead,
                    // which the columns' AllowDBNull settings may reject.
                    this.SetParentRow(value, this.Table.ParentRelations["IPRGLOCA"]);
                }
            }

            /// <summary>
            /// The test is true only when the stored value is DBNull. An empty string counts as a
            /// value, so a row holding "" returns false here and reads back "" without throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_TYPENull() {
                return this.IsNull(this.tableIPRG.IPRG_TYPEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_TYPENull() {
                // Convert.DBNull is the same object as DBNull.Value. Storing it marks the column
                // as null for IsIPRG_TYPENull, and whether the column accepts it depends on its
                // AllowDBNull setting.
                this[this.tableIPRG.IPRG_TYPEColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Every Is/Set pair follows the same test-then-read contract. Reading a nullable
            /// column without this test throws once the value is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_PRWLNull() {
                return this.IsNull(this.tableIPRG.IPRG_PRWLColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_PRWLNull() {
                // After this write, IsIPRG_PRWLNull returns true, and a getter for IPRG_PRWL that
                // casts to string would fail on the DBNull.
                this[this.tableIPRG.IPRG_PRWLColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// The check goes through the typed table's column object rather than a column name, so
            /// a renamed column keeps working while the column object is the same.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_SWALNull() {
                return this.IsNull(this.tableIPRG.IPRG_SWALColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_SWALNull() {
                // The write goes through the indexer like any other assignment, so a row inside
                // BeginEdit records the change in its proposed version until EndEdit or
                // CancelEdit.
                this[this.tableIPRG.IPRG_SWALColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_TDIANull() {
                // The value is read through IsNull, which compares against DBNull and so cannot
                // raise a cast error, even when the column's getter would.
                return this.IsNull(this.tableIPRG.IPRG_TDIAColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_TDIANull() {
                // Clearing a column to DBNull is an edit like any other: the row's RowState moves
                // from Unchanged to Modified for a row already accepted into the table.
                this[this.tableIPRG.IPRG_TDIAColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_SDIANull() {
                // The result reflects the row's default version, so inside an open edit it reports
                // the proposed value rather than the committed one.
                return this.IsNull(this.tableIPRG.IPRG_SDIAColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_SDIANull() {
                // A DBNull stored here is written back as DBNull. No empty string or other
                // placeholder replaces it.
                this[this.tableIPRG.IPRG_SDIAColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_IPRMNull() {
                // Use this before any read of IPRG_IPRM that casts to string, since a DBNull value
                // there makes the cast throw.
                return this.IsNull(this.tableIPRG.IPRG_IPRMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_IPRMNull() {
                // The row must still belong to a table for the column object to apply. A column
                // from another table makes the indexer throw ArgumentException.
                this[this.tableIPRG.IPRG_IPRMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_FLOWNull() {
                // The check needs no try/catch: IsNull returns a bool for both DBNull and non-null
                // values.
                return this.IsNull(this.tableIPRG.IPRG_FLOWColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_FLOWNull() {
                // Column-changing and column-changed events fire for this write, the same as for a
                // string assignment, so listeners see DBNull as the proposed value.
                this[this.tableIPRG.IPRG_FLOWColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_AWLNull() {
                // The check returns false for whitespace or empty text; only DBNull counts as
                // null.
                return this.IsNull(this.tableIPRG.IPRG_AWLColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_AWLNull() {
                // Setting DBNull twice in a row is harmless: the second write stores the same
                // value, though change events still fire.
                this[this.tableIPRG.IPRG_AWLColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_HEADNull() {
                // The check reads through the cached typed table's IPRG_HEAD column object, so it
                // does not scan for the column by name.
                return this.IsNull(this.tableIPRG.IPRG_HEADColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_HEADNull() {
                // A later string assignment to IPRG_HEAD replaces the DBNull, and IsIPRG_HEADNull
                // then returns false.
                this[this.tableIPRG.IPRG_HEADColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_DATENull() {
                // A date column in this row is held as a string, so this test separates a missing
                // value (DBNull) from one that is present but empty ("").
                return this.IsNull(this.tableIPRG.IPRG_DATEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_DATENull() {
                // Storing DBNull here leaves the text format of any later date string to the
                // caller, since the column stores whatever string is assigned.
                this[this.tableIPRG.IPRG_DATEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_REMNull() {
                // A remark column may be absent, so test it before reading to avoid the
                // StrongTypingException or InvalidCastException path.
                return this.IsNull(this.tableIPRG.IPRG_REMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_REMNull() {
                // After this write, a DataSet merge or update sees DBNull for IPRG_REM, not an
                // empty string.
                this[this.tableIPRG.IPRG_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_ENVNull() {
                // The result is true only for DBNull. A row just created by the table starts with
                // each column's DefaultValue, which is DBNull unless the column sets one.
                return this.IsNull(this.tableIPRG.IPRG_ENVColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_ENVNull() {
                // The write is rejected if the column disallows DBNull, leaving the earlier value
                // in place.
                this[this.tableIPRG.IPRG_ENVColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_METHNull() {
                // Test before reading IPRG_METH so a missing value is handled as a branch rather
                // than an exception.
                return this.IsNull(this.tableIPRG.IPRG_METHColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_METHNull() {
                // A value set to DBNull and then changed back to a string is reported as Modified,
                // not as unchanged, until AcceptChanges runs.
                this[this.tableIPRG.IPRG_METHColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_CONTNull() {
                // The answer reflects only this row's stored value and does not look at any parent
                // or child rows.
                return this.IsNull(this.tableIPRG.IPRG_CONTColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_CONTNull() {
                // The write affects this row alone; related rows through IPRGLOCA are not updated.
                this[this.tableIPRG.IPRG_CONTColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRG_CREDNull() {
                // Test before reading IPRG_CRED when the row may have been built without that
                // value.
                return this.IsNull(this.tableIPRG.IPRG_CREDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRG_CREDNull() {
                // Writing DBNull counts as an edit, so the row raises RowChanging and RowChanged
                // like any other assignment.
                this[this.tableIPRG.IPRG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// TEST_STAT shares its name with columns in the IRDX and IRES rows, but this test
            /// reads only the IPRG table's column object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableIPRG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // The write touches only the IPRG TEST_STAT column, not the same-named columns in
                // other tables.
                this[this.tableIPRG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// This pairs with the FILE_FSET getter above: when this returns true, that getter
            /// throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableIPRG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // After this write, FILE_FSET reads throw until a string is assigned again.
                this[this.tableIPRG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IPRTRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The typed table is cached once in the constructor, so each accessor reaches its
            /// column objects without casting Table again.
            /// </summary>
            private IPRTDataTable tableIPRT;

            /// <summary>
            /// The constructor takes a DataRowBuilder, which code outside System.Data cannot
            /// create. New IPRT rows therefore come from the table's row creation path, such as
            /// NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IPRTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if the builder's table is not an
                // IPRTDataTable, so a row cannot bind to the wrong table type.
                this.tableIPRT = ((IPRTDataTable)(this.Table));
            }

            /// <summary>
            /// This getter has no try/catch. A DBNull value escapes as a plain
            /// InvalidCastException, not a StrongTypingException, so the column must be filled
            /// before it is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableIPRT.LOCA_IDColumn]));
                }
                set {
                    // Assigning null or a value that breaks the column's constraints makes the
                    // indexer throw, and the row keeps its earlier value.
                    this[this.tableIPRT.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Like LOCA_ID, this getter casts directly, so reading it on a row where the value is
            /// DBNull raises InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_TOP {
                get {
                    return ((string)(this[this.tableIPRT.IPRG_TOPColumn]));
                }
                set {
                    // The setter stores the string as given. No trimming or format check happens
                    // here.
                    this[this.tableIPRT.IPRG_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// The cast is unguarded: callers that build rows by hand must set IPRG_TESN before any
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_TESN {
                get {
                    return ((string)(this[this.tableIPRT.IPRG_TESNColumn]));
                }
                set {
                    this[this.tableIPRT.IPRG_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// IPRG_BASE is read with a bare cast, so DBNull surfaces as InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_BASE {
                get {
                    return ((string)(this[this.tableIPRT.IPRG_BASEColumn]));
                }
                set {
                    this[this.tableIPRT.IPRG_BASEColumn] = value;
                }
            }
            
            /// <summary>
            /// IPRG_STG follows the same unguarded read, with no StrongTypingException wrapping.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_STG {
                get {
                    return ((string)(this[this.tableIPRT.IPRG_STGColumn]));
                }
                set {
                    this[this.tableIPRT.IPRG_STGColumn] = value;
                }
            }
            
            /// <summary>
            /// IPRT_TIME is held as a string. The getter returns the stored text unchanged and does
            /// no time parsing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRT_TIME {
                get {
                    return ((string)(this[this.tableIPRT.IPRT_TIMEColumn]));
                }
                set {
                    this[this.tableIPRT.IPRT_TIMEColumn] = value;
                }
            }
            
            /// <summary>
            /// IPRT_DPTH may be DBNull, so its read is guarded and the failed cast becomes a
            /// StrongTypingException naming IPRT_DPTH and table IPRT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRT_DPTH {
                get {
                    try {
                        return ((string)(this[this.tableIPRT.IPRT_DPTHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Example: a row read from a source with no IPRT_DPTH value, left at
                        // DBNull, reaches this throw; IsIPRT_DPTHNull would have returned true
                        // first.
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRT_DPTH\' in table \'IPRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIPRT.IPRT_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// The remark column is guarded like IPRT_DPTH, so a missing value throws
            /// StrongTypingException instead of returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRT_REM {
                get {
                    try {
                        return ((string)(this[this.tableIPRT.IPRT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRT_REM\' in table \'IPRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIPRT.IPRT_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET here reads the IPRT table's column object, separate from the FILE_FSET
            /// column of the IPRG table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableIPRT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IPRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIPRT.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Test before reading IPRT_DPTH. This call returns false for any stored string,
            /// including "".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRT_DPTHNull() {
                return this.IsNull(this.tableIPRT.IPRT_DPTHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRT_DPTHNull() {
                // Stores DBNull so later reads of IPRT_DPTH take the StrongTypingException path.
                this[this.tableIPRT.IPRT_DPTHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPRT_REMNull() {
                // A true result means the IPRT_REM getter will throw.
                return this.IsNull(this.tableIPRT.IPRT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPRT_REMNull() {
                // Clears IPRT_REM to DBNull as a tracked edit, so RowState changes as it does for
                // any assignment.
                this[this.tableIPRT.IPRT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                // The IPRT FILE_FSET column is tested independently of same-named columns in other
                // tables.
                return this.IsNull(this.tableIPRT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // After this write, reads of FILE_FSET on this IPRT row throw until a string is
                // stored.
                this[this.tableIPRT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IRDXRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the typed IRDX table, cast once when the row is built, for use by every column
            /// accessor below.
            /// </summary>
            private IRDXDataTable tableIRDX;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRDXRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast ties the row to an IRDXDataTable. A builder from any other table type
                // fails here with InvalidCastException.
                this.tableIRDX = ((IRDXDataTable)(this.Table));
            }

            /// <summary>
            /// LOCA_ID is read without a guard, so DBNull raises InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableIRDX.LOCA_IDColumn]));
                }
                set {
                    this[this.tableIRDX.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_DPTH is also unguarded here, unlike the guarded IPRT_DPTH, so a missing value
            /// gives a different exception type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_DPTH {
                get {
                    return ((string)(this[this.tableIRDX.IRDX_DPTHColumn]));
                }
                set {
                    this[this.tableIRDX.IRDX_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_TESN is read with a bare cast, so the value must be set before the first read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_TESN {
                get {
                    return ((string)(this[this.tableIRDX.IRDX_TESNColumn]));
                }
                set {
                    this[this.tableIRDX.IRDX_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_DATE may be DBNull. The guarded read turns the failed cast into a
            /// StrongTypingException naming IRDX_DATE and table IRDX.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_DATE {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_DATE\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_DATEColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_PH is text, not a number. Callers that need a numeric value parse the returned
            /// string themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_PH {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_PHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Example: with IRDX_PH set to DBNull through SetIRDX_PHNull, this throw
                        // fires, and its message names column IRDX_PH in table IRDX.
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_PH\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_PHColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_MPOT is guarded like the other optional columns, so test IsIRDX_MPOTNull before
            /// reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_MPOT {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_MPOTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_MPOT\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_MPOTColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_IRDX is a column of the IRDX table and has no link to the row class itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_IRDX {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_IRDXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_IRDX\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_IRDXColumn] = value;
                }
            }
            
            /// <summary>
            /// Remarks are optional, so the read is guarded against DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_REM {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_REM\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_ENV is optional; a DBNull value throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_ENV {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_ENV\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_ENVColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_METH is read with the same guard, rethrowing with the column and table names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_METH {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_METH\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_CONT may be absent; test with IsIRDX_CONTNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_CONT {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_CONT\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_CONTColumn] = value;
                }
            }
            
            /// <summary>
            /// IRDX_CRED is guarded the same way; DBNull leads to StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRDX_CRED {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.IRDX_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRDX_CRED\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.IRDX_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT on this row reads the IRDX table's column, separate from the IPRG and IRES
            /// columns of the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// GEOL_STAT follows the guarded pattern; its Is/Set pair is below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.GEOL_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET for IRDX is guarded and reads this table's own column object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableIRDX.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IRDX\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRDX.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// The parent LOCA row is found through the relation named IRDXLOCA, looked up by name
            /// each time. The getter returns null when no parent row matches this row's key values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["IRDXLOCA"])));
                }
                set {
                    // Setting a parent copies its key values into this row's child columns. A
                    // parent from a table other than the relation's parent table is rejected with
                    // an exception.
                    this.SetParentRow(value, this.Table.ParentRelations["IRDXLOCA"]);
                }
            }
            
            /// <summary>
            /// A date stored as an empty string is not null here; only DBNull makes this true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_DATENull() {
                return this.IsNull(this.tableIRDX.IRDX_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_DATENull() {
                // After this write, IRDX_DATE reads throw until a new string is assigned.
                this[this.tableIRDX.IRDX_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_PHNull() {
                // Test this before reading IRDX_PH, since the getter throws on DBNull.
                return this.IsNull(this.tableIRDX.IRDX_PHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_PHNull() {
                // Clearing IRDX_PH is a tracked change that marks an accepted row as Modified.
                this[this.tableIRDX.IRDX_PHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_MPOTNull() {
                // The result depends only on whether IRDX_MPOT holds DBNull.
                return this.IsNull(this.tableIRDX.IRDX_MPOTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_MPOTNull() {
                // Stores DBNull in IRDX_MPOT; the column's AllowDBNull setting decides whether the
                // write is accepted.
                this[this.tableIRDX.IRDX_MPOTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_IRDXNull() {
                // A true result means the IRDX_IRDX getter would throw StrongTypingException.
                return this.IsNull(this.tableIRDX.IRDX_IRDXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_IRDXNull() {
                // Writing DBNull fires the same column-change events as assigning a string.
                this[this.tableIRDX.IRDX_IRDXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_REMNull() {
                // Use this guard before reading IRDX_REM.
                return this.IsNull(this.tableIRDX.IRDX_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_REMNull() {
                // Clears the remark to DBNull rather than to an empty string.
                this[this.tableIRDX.IRDX_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_ENVNull() {
                // Checks IRDX_ENV for DBNull without risking the getter's exception.
                return this.IsNull(this.tableIRDX.IRDX_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_ENVNull() {
                // After this write, IsIRDX_ENVNull returns true.
                this[this.tableIRDX.IRDX_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_METHNull() {
                // Guard for the IRDX_METH getter.
                return this.IsNull(this.tableIRDX.IRDX_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_METHNull() {
                // Stores DBNull in IRDX_METH as an ordinary tracked edit.
                this[this.tableIRDX.IRDX_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_CONTNull() {
                // Guard for IRDX_CONT; true means a read would throw.
                return this.IsNull(this.tableIRDX.IRDX_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_CONTNull() {
                // Clears IRDX_CONT; a later string assignment makes IsIRDX_CONTNull false again.
                this[this.tableIRDX.IRDX_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRDX_CREDNull() {
                // Guard for IRDX_CRED before any read.
                return this.IsNull(this.tableIRDX.IRDX_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRDX_CREDNull() {
                // Stores DBNull for IRDX_CRED on this row only.
                this[this.tableIRDX.IRDX_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                // Tests the IRDX TEST_STAT column, independent of the same-named columns in other
                // tables.
                return this.IsNull(this.tableIRDX.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // Clears TEST_STAT on this IRDX row to DBNull.
                this[this.tableIRDX.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull() {
                // Guard for the GEOL_STAT getter.
                return this.IsNull(this.tableIRDX.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull() {
                // Stores DBNull in GEOL_STAT so later reads take the exception path.
                this[this.tableIRDX.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                // Guard for this table's FILE_FSET column.
                return this.IsNull(this.tableIRDX.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Clears FILE_FSET on this IRDX row.
                this[this.tableIRDX.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IRESRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The typed IRES table is cached once so the accessors below reach its column objects
            /// directly.
            /// </summary>
            private IRESDataTable tableIRES;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IRESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast fails with InvalidCastException unless the builder's table is an
                // IRESDataTable.
                this.tableIRES = ((IRESDataTable)(this.Table));
            }

            /// <summary>
            /// LOCA_ID is read without a guard, so a DBNull value raises InvalidCastException
            /// instead of StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableIRES.LOCA_IDColumn]));
                }
                set {
                    this[this.tableIRES.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_DPTH is unguarded, so it must be set before it is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_DPTH {
                get {
                    return ((string)(this[this.tableIRES.IRES_DPTHColumn]));
                }
                set {
                    this[this.tableIRES.IRES_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_TESN is read with a bare cast; a DBNull value throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_TESN {
                get {
                    return ((string)(this[this.tableIRES.IRES_TESNColumn]));
                }
                set {
                    this[this.tableIRES.IRES_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// From IRES_BASE on, the IRES columns use the guarded read that reports DBNull as
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_BASE {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_BASEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_BASE\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_BASEColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_TYPE may hold DBNull; a read then throws with the column and table names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_TYPE\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_DATE is text; the getter returns the stored string without parsing it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_DATE {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_DATE\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_DATEColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_IRES is a column of the IRES table, read with the DBNull guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_IRES {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_IRESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_IRES\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_IRESColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_RES1 and IRES_RES2 are separate columns, each guarded on its own, so one may be
            /// DBNull while the other holds a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_RES1 {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_RES1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_RES1\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_RES1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_RES2 {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_RES2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Example: a row with IRES_RES1 set and IRES_RES2 left as DBNull returns
                        // RES1 normally but throws here when RES2 is read.
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_RES2\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_RES2Column] = value;
                }
            }
            
            /// <summary>
            /// Remarks may be absent, so the read is guarded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_REM {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_REM\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_ENV is guarded the same way as the other optional IRES columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_ENV {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_ENV\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_ENVColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull in IRES_METH turns into StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_METH {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_METH\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_CONT is optional and guarded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_CONT {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_CONT\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_CONTColumn] = value;
                }
            }
            
            /// <summary>
            /// IRES_CRED is optional and guarded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IRES_CRED {
                get {
                    try {
                        return ((string)(this[this.tableIRES.IRES_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IRES_CRED\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.IRES_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT here reads the IRES table's own column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIRES.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// GEOL_STAT on IRES is guarded against DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIRES.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'IRES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIRES.GEOL_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET on IRES throws StrongTypingException when its value is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableIRES.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IRES\' is DBNull.", e);
                    }
                }
                // Assignment goes through the DataRow indexer, which applies the column's checks
                // and raises change events for this IRES row.
                set {
                    this[this.tableIRES.FILE_FSETColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591

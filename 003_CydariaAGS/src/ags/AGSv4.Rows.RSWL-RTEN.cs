/*
 * Defines the row types for two tables of the AGSv4 DataSet. Each type wraps a System.Data.DataRow
 * in string properties that read and write one column apiece. Each row caches its typed table in
 * the constructor and indexes cells by that table's DataColumn objects rather than by name.
 * Columns come in two kinds: some are read with a bare string cast, while others catch the cast
 * failure on DBNull and rethrow it as a StrongTypingException. Only the second kind have Is...Null
 * and Set...Null helpers. Both rows reach a parent SAMP row through a DataRelation that is looked
 * up by name on every access.
 */
namespace Cydaria.AGS.ags {
    using System;
    using System.Data;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RSWLRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed view of the owning table, assigned once in the constructor. The column
            /// properties use its DataColumn objects as indexer keys, so no column is looked up by
            /// name when a cell is read or written.
            /// </summary>
            private RSWLDataTable tableRSWL;

            /// <summary>
            /// Internal and fed a DataRowBuilder, whose constructor DataTable keeps to itself. Rows
            /// therefore come from the table's own row creation, not from a direct new by outside
            /// callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RSWLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast assumes the row's table is an RSWLDataTable; any other table would
                // throw InvalidCastException here. Caching the result spares every property below
                // a repeated cast of Table.
                this.tableRSWL = ((RSWLDataTable)(this.Table));
            }

            /// <summary>
            /// Read with a plain cast and no DBNull guard. A DBNull cell makes the cast throw
            /// InvalidCastException directly, not the StrongTypingException the later properties
            /// raise, and this row offers no IsLOCA_IDNull test to call first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // The indexer returns the default version of the cell: the proposed value
                    // while the row is inside BeginEdit, otherwise the current one. Reading a
                    // Deleted row throws DeletedRowInaccessibleException.
                    return ((string)(this[this.tableRSWL.LOCA_IDColumn]));
                }
                set {
                    // Assignment goes through DataRow's indexer, so the column's rules
                    // (AllowDBNull, MaxLength, constraints when enforced) can reject the value
                    // with an exception here. ColumnChanging and ColumnChanged events fire on the
                    // table.
                    this[this.tableRSWL.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored as a string, so any numeric ordering is left to callers. Under ordinal string
            /// comparison "10" sorts before "9", which gives a different order than comparing the
            /// parsed numbers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    // Same unguarded cast as LOCA_ID: DBNull here surfaces as a bare
                    // InvalidCastException.
                    return ((string)(this[this.tableRSWL.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRSWL.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded like the properties above; reading it on a DBNull cell throws
            /// InvalidCastException with no column name in the message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRSWL.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRSWL.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Another unguarded column. Code that may meet an incomplete row has to catch
            /// InvalidCastException itself, because no helper reports DBNull for this property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRSWL.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRSWL.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string read and plain indexer write, with the same failure behaviour as
            /// LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRSWL.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRSWL.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded; the setter stores exactly the string given, with no trimming or
            /// normalisation here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRSWL.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRSWL.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Last of the unguarded columns in this row; from SPEC_DESC on, every getter in
            /// RSWLRow converts a failed cast into a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableRSWL.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRSWL.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// First guarded column: casting DBNull to string fails, and the getter turns that into
            /// a StrongTypingException naming the column and table. For example, after
            /// SetSPEC_DESCNull() IsSPEC_DESCNull() returns true, and reading SPEC_DESC then
            /// throws, so test first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        // Only InvalidCastException is caught. DeletedRowInaccessibleException
                        // from a deleted row, or a bad column, passes through unchanged.
                        return ((string)(this[this.tableRSWL.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original cast failure is kept as InnerException, so its stack trace
                        // stays available to whoever handles the StrongTypingException.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    // To clear the cell use SetSPEC_DESCNull rather than an empty string.
                    // IsSPEC_DESCNull only reports DBNull, so "" counts as a present value.
                    this[this.tableRSWL.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded the same way as SPEC_DESC; pair reads with IsSPEC_PREPNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        // A StrongTypingException is a DataException, so handlers catching
                        // DataException also catch this DBNull case.
                        return ((string)(this[this.tableRSWL.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column; check IsRSWL_SWPRNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_SWPR {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_SWPRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_SWPR\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_SWPRColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column whose DBNull case is tested with IsRSWL_SWSINull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_SWSI {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_SWSIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_SWSI\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_SWSIColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; a DBNull cell raises StrongTypingException whose message names 'RSWL_MCI'
            /// and 'RSWL'.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_MCI {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_MCIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_MCI\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_MCIColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string column; numeric use needs parsing by the caller, after checking
            /// IsRSWL_SDIANull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_SDIA {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_SDIA\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_SDIAColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column with the IsRSWL_THCKNull / SetRSWL_THCKNull pair below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_THCK {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_THCKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_THCK\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_THCKColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column; its DBNull state is read and set through IsRSWL_BDENNull and
            /// SetRSWL_BDENNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_BDEN\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_BDENColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like RSWL_BDEN, with its own IsRSWL_DDENNull / SetRSWL_DDENNull helpers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_DDEN\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_DDENColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded free-text column; an empty string and DBNull are distinct states here, and
            /// only DBNull makes the getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_REM {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_REM\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column; check IsRSWL_METHNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_METH {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_METH\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column; check IsRSWL_LABNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_LAB\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column with helpers IsRSWL_CREDNull and SetRSWL_CREDNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSWL_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.RSWL_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSWL_CRED\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.RSWL_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded column; IsTEST_STATNull and SetTEST_STATNull on this row cover its DBNull
            /// state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// Last guarded column of the row; read it only after IsFILE_FSETNull returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRSWL.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RSWL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSWL.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the parent SAMP row. The relation is fetched by the name "RSWLSAMP"
            /// from this table's ParentRelations on every get and set, so the DataSet must have
            /// registered a relation of exactly that name on the RSWL table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.SAMPRow SAMPRowParent {
                get {
                    // GetParentRow returns null when no SAMP row carries matching key values, so
                    // callers must handle a null parent. When several rows match, only one is
                    // returned.
                    return ((AGSv4.SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RSWLSAMP"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's linking columns.
                    // The parent must belong to the same DataSet as this row, or the call throws.
                    this.SetParentRow(value, this.Table.ParentRelations["RSWLSAMP"]);
                }
            }
            
            /// <summary>
            /// DataRow.IsNull checks the default version of the cell for DBNull; a null or empty
            /// .NET string is not reported by it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRSWL.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                // Convert.DBNull is the same instance as DBNull.Value. If the column disallows
                // DBNull, the column's AllowDBNull rule rejects the write.
                this[this.tableRSWL.SPEC_DESCColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when SPEC_PREP holds DBNull, i.e. exactly when reading SPEC_PREP would throw
            /// StrongTypingException for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRSWL.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                // Stores DBNull so later IsSPEC_PREPNull calls return true; like any indexer write
                // this raises the column change events.
                this[this.tableRSWL.SPEC_PREPColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_SWPRNull() {
                // Guard for RSWL_SWPR; a false result means the getter's cast can proceed.
                return this.IsNull(this.tableRSWL.RSWL_SWPRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_SWPRNull() {
                // Resets RSWL_SWPR to DBNull through the indexer, under the same column rules as
                // the setter.
                this[this.tableRSWL.RSWL_SWPRColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_SWSINull() {
                // DBNull test for RSWL_SWSI, read from the default row version.
                return this.IsNull(this.tableRSWL.RSWL_SWSIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_SWSINull() {
                // Clears RSWL_SWSI by storing DBNull.
                this[this.tableRSWL.RSWL_SWSIColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_MCINull() {
                // DBNull test for RSWL_MCI.
                return this.IsNull(this.tableRSWL.RSWL_MCIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_MCINull() {
                // Clears RSWL_MCI; afterwards the getter throws until a string is assigned again.
                this[this.tableRSWL.RSWL_MCIColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_SDIANull() {
                // DBNull test for RSWL_SDIA.
                return this.IsNull(this.tableRSWL.RSWL_SDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_SDIANull() {
                // Clears RSWL_SDIA to DBNull.
                this[this.tableRSWL.RSWL_SDIAColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_THCKNull() {
                // DBNull test for RSWL_THCK.
                return this.IsNull(this.tableRSWL.RSWL_THCKColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_THCKNull() {
                // Clears RSWL_THCK to DBNull.
                this[this.tableRSWL.RSWL_THCKColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_BDENNull() {
                // DBNull test for RSWL_BDEN.
                return this.IsNull(this.tableRSWL.RSWL_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_BDENNull() {
                // Clears RSWL_BDEN to DBNull.
                this[this.tableRSWL.RSWL_BDENColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_DDENNull() {
                // DBNull test for RSWL_DDEN.
                return this.IsNull(this.tableRSWL.RSWL_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_DDENNull() {
                // Clears RSWL_DDEN to DBNull.
                this[this.tableRSWL.RSWL_DDENColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_REMNull() {
                // DBNull test for RSWL_REM; an empty remark string still returns false.
                return this.IsNull(this.tableRSWL.RSWL_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_REMNull() {
                // Clears RSWL_REM to DBNull.
                this[this.tableRSWL.RSWL_REMColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_METHNull() {
                // DBNull test for RSWL_METH.
                return this.IsNull(this.tableRSWL.RSWL_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_METHNull() {
                // Clears RSWL_METH to DBNull.
                this[this.tableRSWL.RSWL_METHColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_LABNull() {
                // DBNull test for RSWL_LAB.
                return this.IsNull(this.tableRSWL.RSWL_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_LABNull() {
                // Clears RSWL_LAB to DBNull.
                this[this.tableRSWL.RSWL_LABColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSWL_CREDNull() {
                // DBNull test for RSWL_CRED.
                return this.IsNull(this.tableRSWL.RSWL_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSWL_CREDNull() {
                // Clears RSWL_CRED to DBNull.
                this[this.tableRSWL.RSWL_CREDColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                // DBNull test for this row's TEST_STAT cell.
                return this.IsNull(this.tableRSWL.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // Clears TEST_STAT to DBNull.
                this[this.tableRSWL.TEST_STATColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                // DBNull test for FILE_FSET.
                return this.IsNull(this.tableRSWL.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Clears FILE_FSET to DBNull; reading FILE_FSET afterwards throws
                // StrongTypingException.
                this[this.tableRSWL.FILE_FSETColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RTENRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed view of the owning RTEN table, set once in the constructor and used as the
            /// source of column keys for every column property below.
            /// </summary>
            private RTENDataTable tableRTEN;

            /// <summary>
            /// Reached only through DataTable's row creation, since DataRowBuilder cannot be built
            /// by outside callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RTENRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Throws InvalidCastException if the row's table is not an RTENDataTable;
                // otherwise caches it for the properties.
                this.tableRTEN = ((RTENDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unguarded read: a DBNull cell throws a raw InvalidCastException, and no
            /// IsLOCA_IDNull helper exists on this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // Default-version read, so during BeginEdit this returns the proposed value
                    // rather than the stored one.
                    return ((string)(this[this.tableRTEN.LOCA_IDColumn]));
                }
                set {
                    // Written through the DataRow indexer, which applies the column's constraints
                    // and raises change events.
                    this[this.tableRTEN.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string column; as with RSWLRow, ordering by it is string ordering unless
            /// the caller parses it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRTEN.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRTEN.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded; DBNull here throws InvalidCastException without naming the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRTEN.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRTEN.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read and plain write, matching LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRTEN.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRTEN.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read and plain write, matching LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRTEN.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRTEN.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read and plain write, matching LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRTEN.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRTEN.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded, as in RSWLRow; the next column, RTEN_TESN, is also read without a guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableRTEN.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRTEN.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded, unlike the table-specific columns after it. This row offers no DBNull
            /// helper for it, so a DBNull cell throws InvalidCastException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_TESN {
                get {
                    return ((string)(this[this.tableRTEN.RTEN_TESNColumn]));
                }
                set {
                    this[this.tableRTEN.RTEN_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; shares its name with RSWLRow.SPEC_DESC, so the table name in the message,
            /// 'RTEN', is what tells the two failures apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        // Only the string cast can raise the caught InvalidCastException; other
                        // indexer failures propagate as they are.
                        return ((string)(this[this.tableRTEN.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message states DBNull as the cause and keeps the original cast
                        // exception as InnerException.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    // Storing "" leaves IsSPEC_DESCNull false; use SetSPEC_DESCNull to return the
                    // cell to DBNull.
                    this[this.tableRTEN.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; pair with IsSPEC_PREPNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string column; parse it only after IsRTEN_SDIANull returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_SDIA {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_SDIA\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_SDIAColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_LENNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_LEN {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_LENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_LEN\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_LENColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_MCNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_MC {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_MC\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_MCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_CONDNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_COND {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_COND\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_CONDColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_DURNNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_DURN {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_DURN\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_DURNColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_STRANull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_STRA {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_STRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_STRA\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_STRAColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_TENSNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_TENS {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_TENSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_TENS\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_TENSColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_MODENull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_MODE {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_MODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_MODE\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_MODEColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_MACHNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_MACH {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_MACHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_MACH\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_MACHColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded free-text column; DBNull and an empty string are distinct states.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_REM {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_REM\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_METHNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_METH {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_METH\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; check IsRTEN_LABNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_LAB\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded, but this row has no IsRTEN_CREDNull method, so a DBNull cell shows up only
            /// as the StrongTypingException on read. Callers can test with DataRow.IsNull and the
            /// table's column instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RTEN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.RTEN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RTEN_CRED\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.RTEN_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded; on this row DBNull appears only as a StrongTypingException on read, or
            /// through DataRow.IsNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like the two properties above; callers can test DBNull with DataRow.IsNull
            /// on the FILE_FSET column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRTEN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RTEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRTEN.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent SAMP row, reached through the relation named "RTENSAMP". The name is looked
            /// up in this table's ParentRelations on each access, so that relation must exist on
            /// the RTEN table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.SAMPRow SAMPRowParent {
                get {
                    // Null when no SAMP row matches the linking values; when several match, only
                    // one is returned.
                    return ((AGSv4.SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RTENSAMP"])));
                }
                set {
                    // Copies the given parent's key values into this row's linking columns; a
                    // parent from another DataSet makes the call throw.
                    this.SetParentRow(value, this.Table.ParentRelations["RTENSAMP"]);
                }
            }
            
            /// <summary>
            /// True exactly when reading SPEC_DESC on this row would throw for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRTEN.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                // Stores DBNull, subject to the column's AllowDBNull rule.
                this[this.tableRTEN.SPEC_DESCColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                // DBNull test for SPEC_PREP.
                return this.IsNull(this.tableRTEN.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                // Clears SPEC_PREP to DBNull.
                this[this.tableRTEN.SPEC_PREPColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_SDIANull() {
                // DBNull test for RTEN_SDIA.
                return this.IsNull(this.tableRTEN.RTEN_SDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_SDIANull() {
                // Clears RTEN_SDIA to DBNull.
                this[this.tableRTEN.RTEN_SDIAColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_LENNull() {
                // DBNull test for RTEN_LEN.
                return this.IsNull(this.tableRTEN.RTEN_LENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_LENNull() {
                // Clears RTEN_LEN to DBNull.
                this[this.tableRTEN.RTEN_LENColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_MCNull() {
                // DBNull test for RTEN_MC.
                return this.IsNull(this.tableRTEN.RTEN_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_MCNull() {
                // Clears RTEN_MC to DBNull.
                this[this.tableRTEN.RTEN_MCColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_CONDNull() {
                // DBNull test for RTEN_COND.
                return this.IsNull(this.tableRTEN.RTEN_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_CONDNull() {
                // Clears RTEN_COND to DBNull.
                this[this.tableRTEN.RTEN_CONDColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_DURNNull() {
                // DBNull test for RTEN_DURN.
                return this.IsNull(this.tableRTEN.RTEN_DURNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_DURNNull() {
                // Clears RTEN_DURN to DBNull.
                this[this.tableRTEN.RTEN_DURNColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_STRANull() {
                // DBNull test for RTEN_STRA.
                return this.IsNull(this.tableRTEN.RTEN_STRAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_STRANull() {
                // Clears RTEN_STRA to DBNull.
                this[this.tableRTEN.RTEN_STRAColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_TENSNull() {
                // DBNull test for RTEN_TENS.
                return this.IsNull(this.tableRTEN.RTEN_TENSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_TENSNull() {
                // Clears RTEN_TENS to DBNull.
                this[this.tableRTEN.RTEN_TENSColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_MODENull() {
                // DBNull test for RTEN_MODE.
                return this.IsNull(this.tableRTEN.RTEN_MODEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_MODENull() {
                // Clears RTEN_MODE to DBNull.
                this[this.tableRTEN.RTEN_MODEColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_MACHNull() {
                // DBNull test for RTEN_MACH.
                return this.IsNull(this.tableRTEN.RTEN_MACHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_MACHNull() {
                // Clears RTEN_MACH to DBNull.
                this[this.tableRTEN.RTEN_MACHColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_REMNull() {
                // DBNull test for RTEN_REM; an empty string returns false.
                return this.IsNull(this.tableRTEN.RTEN_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_REMNull() {
                // Clears RTEN_REM to DBNull.
                this[this.tableRTEN.RTEN_REMColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_METHNull() {
                // DBNull test for RTEN_METH.
                return this.IsNull(this.tableRTEN.RTEN_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_METHNull() {
                // Clears RTEN_METH to DBNull.
                this[this.tableRTEN.RTEN_METHColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_LABNull() {
                // DBNull test for RTEN_LAB, read from the default row version. On this row,
                // clearing the cell is done by assigning DBNull through the DataRow indexer with
                // the table's column.
                return this.IsNull(this.tableRTEN.RTEN_LABColumn);
            }
        }
    }
}
#pragma warning restore 1591

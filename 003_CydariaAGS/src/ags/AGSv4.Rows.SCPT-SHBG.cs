/*
 * Gives typed, named access to the cells of two tables, SCPT and SHBG, held in a DataSet subclass,
 * by nesting a DataRow subclass for each. Each string property reads its cell through the row's
 * own table object and casts the value to string. When a cell holds DBNull, the wrapped getters
 * turn the failed cast into a StrongTypingException that names the column and table. SCPT rows add
 * paired IsXNull and SetXNull methods, so callers can test a cell before a getter would throw, or
 * clear it. They also add a parent link that is resolved through the relation named "SCPTSCPG".
 */
namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        
        public partial class SCPTRow : global::System.Data.DataRow {

            /// <summary>
            /// Reads and writes the SCPT_REM cell of this row as text. Nothing is parsed or
            /// trimmed, so the string comes back exactly as it was stored. The debugger attribute
            /// makes the debugger step over this accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_REM {
                get {
                    // The cast below succeeds for a stored string, but an unset cell holds
                    // DBNull.Value, and casting that to string throws. The try block is what lets
                    // the getter report which column was empty.
                    try {
                        // Example: if the cell holds "soft clay", this returns "soft clay". If
                        // SetSCPT_REMNull was called first, the cell holds DBNull.Value, the cast
                        // throws InvalidCastException, and the catch below handles it.
                        return ((string)(this[this.tableSCPT.SCPT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows as StrongTypingException and keeps the original
                        // InvalidCastException as the inner exception. The message carries the
                        // column name and the table name, so a log line shows which of the many
                        // similar accessors failed.
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_REM\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning through the DataRow indexer lets the owning table check the value
                    // against the column. In standard ADO.NET this raises the column-change events
                    // and marks an unchanged row as Modified, so the write is seen by any later
                    // change tracking.
                    this[this.tableSCPT.SCPT_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Same pattern for SCPT_FRR. The cell is kept as a string even if it holds a number,
            /// so "0.25" comes back as the text "0.25" and any numeric use requires the caller to
            /// parse it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_FRR {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_FRRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message text is fixed per property. Renaming the column in the table
                        // definition without updating this string would leave the error naming the
                        // old column.
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_FRR\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_FRRColumn] = value;
                }
            }
            
            /// <summary>
            /// Reading SCPT_QT on a row whose cell was never filled throws. To avoid the exception,
            /// check IsSCPT_QTNull first and read this property only when that returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_QT {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_QTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_QT\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    // Setting the value through this property makes IsSCPT_QTNull return false
                    // afterwards, because the cell no longer holds DBNull.
                    this[this.tableSCPT.SCPT_QTColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_FT. The getter throws StrongTypingException when the cell
            /// is DBNull, and the setter stores the given string unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_FT {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_FTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_FT\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_FTColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_QE. Its null test and clearing are handled by
            /// IsSCPT_QENull and SetSCPT_QENull further down.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_QE {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_QEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_QE\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_QEColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_BDEN. Like every SCPT property here, it looks up its
            /// column through tableSCPT rather than by name, so the lookup does not depend on a
            /// string key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_BDEN\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_BDENColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_CPO. Its DBNull case is reported as StrongTypingException
            /// naming 'SCPT_CPO'.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_CPO {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_CPOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_CPO\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_CPOColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_CPOD. This is a separate column from SCPT_CPO, with its
            /// own null test and clear methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_CPOD {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_CPODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_CPOD\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_CPODColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_QNET. The text is returned as stored, with no numeric
            /// conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_QNET {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_QNETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_QNET\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_QNETColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_FRRC. This is a separate column from SCPT_FRR, with its
            /// own null test and clear methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_FRRC {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_FRRCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_FRRC\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_FRRCColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_EXPP. It throws StrongTypingException when the cell is
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_EXPP {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_EXPPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_EXPP\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_EXPPColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_BQ. The setter stores whatever string it is given into
            /// that cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_BQ {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_BQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_BQ\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_BQColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_DPR. Guard reads with IsSCPT_DPRNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_DPR {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_DPRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_DPR\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_DPRColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_ISPP. The getter follows the same cast-and-rethrow path as
            /// the other wrapped SCPT getters.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_ISPP {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_ISPPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_ISPP\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_ISPPColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_NQT. It throws StrongTypingException naming 'SCPT_NQT'
            /// when the cell is empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_NQT {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_NQTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_NQT\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_NQTColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to SCPT_NFR. Its null test and clear are IsSCPT_NFRNull and
            /// SetSCPT_NFRNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_NFR {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_NFRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_NFR\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_NFRColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed text access to this row's FILE_FSET cell. SHBGRow has a property of the same
            /// name, but each reads the column object of its own table, so the two never touch each
            /// other's data.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        // The column comes from tableSCPT, so this value belongs to the SCPT table
                        // even though the column name carries no SCPT prefix.
                        return ((string)(this[this.tableSCPT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the SCPG row this SCPT row belongs to. The link goes through the parent
            /// relation named "SCPTSCPG" on this row's table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCPGRow SCPGRowParent {
                get {
                    // The relation is found by its name string, so the name must match the
                    // relation registered on the table exactly. GetParentRow looks up the parent
                    // by the relation's key values and gives null when no parent row matches, and
                    // the cast then passes that null through.
                    return ((SCPGRow)(this.GetParentRow(this.Table.ParentRelations["SCPTSCPG"])));
                }
                set {
                    // SetParentRow copies the parent row's key values into this row's child key
                    // columns for that relation. This changes those cells of this row and so
                    // counts as an edit to it.
                    this.SetParentRow(value, this.Table.ParentRelations["SCPTSCPG"]);
                }
            }
            
            /// <summary>
            /// Returns true when the SCPT_RES cell holds DBNull. DataRow.IsNull does not throw for
            /// an empty cell, which makes it a safe test to run before reading the value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_RESNull() {
                return this.IsNull(this.tableSCPT.SCPT_RESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_RESNull() {
                // Convert.DBNull is DBNull.Value. Storing it marks the cell as empty, so
                // IsSCPT_RESNull then returns true.
                this[this.tableSCPT.SCPT_RESColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_FRES, used the same way as IsSCPT_RESNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_FRESNull() {
                return this.IsNull(this.tableSCPT.SCPT_FRESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_FRESNull() {
                this[this.tableSCPT.SCPT_FRESColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_PWP1. SCPT_PWP2 and SCPT_PWP3 have their own separate pairs that
            /// follow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_PWP1Null() {
                return this.IsNull(this.tableSCPT.SCPT_PWP1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_PWP1Null() {
                // Clearing SCPT_PWP1 leaves SCPT_PWP2 and SCPT_PWP3 as they are. Each cell is
                // emptied only by its own method.
                this[this.tableSCPT.SCPT_PWP1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_PWP2Null() {
                return this.IsNull(this.tableSCPT.SCPT_PWP2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_PWP2Null() {
                this[this.tableSCPT.SCPT_PWP2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_PWP3Null() {
                return this.IsNull(this.tableSCPT.SCPT_PWP3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_PWP3Null() {
                this[this.tableSCPT.SCPT_PWP3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_CONNull() {
                return this.IsNull(this.tableSCPT.SCPT_CONColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_CONNull() {
                this[this.tableSCPT.SCPT_CONColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_TEMP. It returns true for a cell that was never assigned or that
            /// was cleared with SetSCPT_TEMPNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_TEMPNull() {
                return this.IsNull(this.tableSCPT.SCPT_TEMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_TEMPNull() {
                this[this.tableSCPT.SCPT_TEMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_PHNull() {
                return this.IsNull(this.tableSCPT.SCPT_PHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_PHNull() {
                this[this.tableSCPT.SCPT_PHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_SLP1Null() {
                return this.IsNull(this.tableSCPT.SCPT_SLP1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_SLP1Null() {
                this[this.tableSCPT.SCPT_SLP1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_SLP2Null() {
                return this.IsNull(this.tableSCPT.SCPT_SLP2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_SLP2Null() {
                this[this.tableSCPT.SCPT_SLP2Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_REDX.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_REDXNull() {
                return this.IsNull(this.tableSCPT.SCPT_REDXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_REDXNull() {
                this[this.tableSCPT.SCPT_REDXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_MAGTNull() {
                return this.IsNull(this.tableSCPT.SCPT_MAGTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_MAGTNull() {
                this[this.tableSCPT.SCPT_MAGTColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_MAGX. The MAGT, MAGX, MAGY and MAGZ columns are each tested and
            /// cleared separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_MAGXNull() {
                return this.IsNull(this.tableSCPT.SCPT_MAGXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_MAGXNull() {
                this[this.tableSCPT.SCPT_MAGXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_MAGYNull() {
                return this.IsNull(this.tableSCPT.SCPT_MAGYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_MAGYNull() {
                this[this.tableSCPT.SCPT_MAGYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_MAGZNull() {
                return this.IsNull(this.tableSCPT.SCPT_MAGZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_MAGZNull() {
                this[this.tableSCPT.SCPT_MAGZColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_SMP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_SMPNull() {
                return this.IsNull(this.tableSCPT.SCPT_SMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_SMPNull() {
                this[this.tableSCPT.SCPT_SMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_NGAMNull() {
                return this.IsNull(this.tableSCPT.SCPT_NGAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_NGAMNull() {
                this[this.tableSCPT.SCPT_NGAMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_REM. If this returns true, reading the SCPT_REM property throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_REMNull() {
                return this.IsNull(this.tableSCPT.SCPT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_REMNull() {
                // Trace: after this call, IsSCPT_REMNull returns true and the SCPT_REM getter
                // throws. Assigning any string through the setter reverses both.
                this[this.tableSCPT.SCPT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_FRRNull() {
                return this.IsNull(this.tableSCPT.SCPT_FRRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_FRRNull() {
                this[this.tableSCPT.SCPT_FRRColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Check this before reading SCPT_QT, to avoid the exception path in that getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_QTNull() {
                return this.IsNull(this.tableSCPT.SCPT_QTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_QTNull() {
                this[this.tableSCPT.SCPT_QTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_FTNull() {
                return this.IsNull(this.tableSCPT.SCPT_FTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_FTNull() {
                this[this.tableSCPT.SCPT_FTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_QENull() {
                return this.IsNull(this.tableSCPT.SCPT_QEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_QENull() {
                this[this.tableSCPT.SCPT_QEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_BDENNull() {
                return this.IsNull(this.tableSCPT.SCPT_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_BDENNull() {
                this[this.tableSCPT.SCPT_BDENColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_CPO. This is independent of the SCPT_CPOD pair just below it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_CPONull() {
                return this.IsNull(this.tableSCPT.SCPT_CPOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_CPONull() {
                this[this.tableSCPT.SCPT_CPOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_CPODNull() {
                return this.IsNull(this.tableSCPT.SCPT_CPODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_CPODNull() {
                this[this.tableSCPT.SCPT_CPODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_QNETNull() {
                return this.IsNull(this.tableSCPT.SCPT_QNETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_QNETNull() {
                this[this.tableSCPT.SCPT_QNETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_FRRCNull() {
                return this.IsNull(this.tableSCPT.SCPT_FRRCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_FRRCNull() {
                this[this.tableSCPT.SCPT_FRRCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_EXPP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_EXPPNull() {
                return this.IsNull(this.tableSCPT.SCPT_EXPPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_EXPPNull() {
                this[this.tableSCPT.SCPT_EXPPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_BQNull() {
                return this.IsNull(this.tableSCPT.SCPT_BQColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_BQNull() {
                this[this.tableSCPT.SCPT_BQColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_DPRNull() {
                return this.IsNull(this.tableSCPT.SCPT_DPRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_DPRNull() {
                this[this.tableSCPT.SCPT_DPRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_ISPPNull() {
                return this.IsNull(this.tableSCPT.SCPT_ISPPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_ISPPNull() {
                this[this.tableSCPT.SCPT_ISPPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SCPT_NQT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_NQTNull() {
                return this.IsNull(this.tableSCPT.SCPT_NQTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_NQTNull() {
                this[this.tableSCPT.SCPT_NQTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPT_NFRNull() {
                return this.IsNull(this.tableSCPT.SCPT_NFRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPT_NFRNull() {
                this[this.tableSCPT.SCPT_NFRColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for this row's FILE_FSET cell in the SCPT table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSCPT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Empties FILE_FSET on this SCPT row only. The FILE_FSET column of SHBG is a
                // different column in a different table.
                this[this.tableSCPT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SHBGRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Caches this row's table as SHBGDataTable, so every property can reach its typed
            /// column objects without casting each time.
            /// </summary>
            private SHBGDataTable tableSHBG;

            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so outside code cannot call
            /// it directly. In standard ADO.NET, rows like this are created through the owning
            /// table, for example with NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SHBGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if the row's table is not an SHBGDataTable.
                // Because of that, every SHBGRow is always bound to that table type.
                this.tableSHBG = ((SHBGDataTable)(this.Table));
            }
            
            /// <summary>
            /// LOCA_ID has no try block, unlike the wrapped getters below. A DBNull cell here
            /// throws the raw InvalidCastException, not StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // Example: if the cell holds "BH01", this returns "BH01". If it holds
                    // DBNull.Value, the exception escapes unchanged, so callers that catch
                    // StrongTypingException will not catch it.
                    return ((string)(this[this.tableSHBG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableSHBG.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TOP is read without a try block, so an empty cell throws InvalidCastException.
            /// The text is returned unparsed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableSHBG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableSHBG.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_REF is read without a try block, so DBNull gives an unwrapped
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableSHBG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableSHBG.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TYPE has the same unwrapped cast as LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableSHBG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableSHBG.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_ID has the same unwrapped cast as LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableSHBG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableSHBG.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_REF has the same unwrapped cast. The setter writes the cell directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableSHBG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableSHBG.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_DPTH is kept as text. A depth such as "1.50" stays the string "1.50", and a
            /// DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableSHBG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableSHBG.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// From SPEC_DESC onward, the SHBG getters wrap the cast. An empty cell here gives
            /// StrongTypingException naming the column and 'SHBG'.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The inner exception keeps the original cast failure. Only the message
                        // text identifies the table as SHBG.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SPEC_PREP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_TYPE. It throws StrongTypingException on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_TYPE\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_COND.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_COND {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_COND\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_CONDColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_CONS.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_CONS {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_CONSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_CONS\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_CONSColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_PCOH. This is a separate column from SHBG_RCOH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_PCOH {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_PCOHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_PCOH\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_PCOHColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_PHI. This is a separate column from SHBG_RPHI.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_PHI {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_PHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_PHI\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_PHIColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_RCOH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_RCOH {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_RCOHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_RCOH\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_RCOHColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_RPHI.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_RPHI {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_RPHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_RPHI\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_RPHIColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_ENCA.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_ENCA {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_ENCAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_ENCA\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_ENCAColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_REM. This is unrelated to SCPT_REM on SCPTRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_REM {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_REM\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_METH {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_METH\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_LAB\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to SHBG_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.SHBG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBG_CRED\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.SHBG_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to TEST_STAT. The message names table 'SHBG', because the column
            /// is read through tableSHBG.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBG.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped text access to this SHBG row's FILE_FSET. It shares the name, but not the
            /// column, with SCPTRow.FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableSHBG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'SHBG\' is DBNull.", e);
                    }
                }
                set {
                    // The write goes only to the SHBG table's FILE_FSET column of this row.
                    this[this.tableSHBG.FILE_FSETColumn] = value;
                }
            }
        }
    }
}

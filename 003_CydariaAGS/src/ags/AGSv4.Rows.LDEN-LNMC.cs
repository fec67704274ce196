#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class LDENRow : global::System.Data.DataRow {

            /// <summary>
            /// Stores DBNull.Value in LDEN_MC, which is how a DataRow marks a missing value; a
            /// later IsNull check on that column returns true. Whether the table accepts DBNull
            /// here depends on the column's AllowDBNull setting, which is defined on LDENDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_MCNull() {
                this[this.tableLDEN.LDEN_MCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Asks the row whether LDEN_BDEN holds DBNull. Call this before reading the typed
            /// property, because casting DBNull to string throws instead of returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_BDENNull() {
                return this.IsNull(this.tableLDEN.LDEN_BDENColumn);
            }
            
            /// <summary>
            /// Clears LDEN_BDEN to DBNull through the indexer. Like any indexed write, this raises
            /// the table's column-change events, and an Unchanged row becomes Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_BDENNull() {
                this[this.tableLDEN.LDEN_BDENColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true only when the LDEN_DDEN cell is DBNull. An empty string is a real value
            /// and gives false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_DDENNull() {
                return this.IsNull(this.tableLDEN.LDEN_DDENColumn);
            }
            
            /// <summary>
            /// Writes DBNull into LDEN_DDEN. This is the supported way to empty the cell, because
            /// the typed setter only takes strings.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_DDENNull() {
                this[this.tableLDEN.LDEN_DDENColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LDEN_REM for DBNull against the current row version, which is the version the
            /// indexer reads by default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_REMNull() {
                return this.IsNull(this.tableLDEN.LDEN_REMColumn);
            }
            
            /// <summary>
            /// Marks LDEN_REM as missing by storing DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_REMNull() {
                this[this.tableLDEN.LDEN_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tells whether LDEN_METH is DBNull. This lets a caller choose between reading the
            /// value and using a default without catching an exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_METHNull() {
                return this.IsNull(this.tableLDEN.LDEN_METHColumn);
            }
            
            /// <summary>
            /// Resets LDEN_METH to DBNull. The previous value stays available as the Original
            /// version until AcceptChanges is called on the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_METHNull() {
                this[this.tableLDEN.LDEN_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks LDEN_LAB for DBNull using the LDEN table's own column object, so the lookup
            /// does not search columns by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_LABNull() {
                return this.IsNull(this.tableLDEN.LDEN_LABColumn);
            }
            
            /// <summary>
            /// Puts DBNull into LDEN_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_LABNull() {
                this[this.tableLDEN.LDEN_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns whether LDEN_CRED currently holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_CREDNull() {
                return this.IsNull(this.tableLDEN.LDEN_CREDColumn);
            }
            
            /// <summary>
            /// Clears LDEN_CRED to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_CREDNull() {
                this[this.tableLDEN.LDEN_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks TEST_STAT on this LDEN row. The column is looked up through tableLDEN, so it
            /// is LDEN's TEST_STAT column, not a column of the same name in another table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLDEN.TEST_STATColumn);
            }
            
            /// <summary>
            /// Sets LDEN's TEST_STAT cell to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLDEN.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when FILE_FSET on this LDEN row is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLDEN.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Stores DBNull in FILE_FSET for this LDEN row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLDEN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LLINRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning table cast once to its typed class, so that every accessor can
            /// reach columns such as LOCA_IDColumn without recasting Table on each call.
            /// </summary>
            private LLINDataTable tableLLIN;
            
            /// <summary>
            /// Internal, so only code inside this assembly can build a row; rows are made from a
            /// DataRowBuilder that the table supplies.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LLINRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Runs after base(rb) has attached the row to its table. The cast succeeds only
                // when the builder came from an LLINDataTable; otherwise it throws and no row is
                // made.
                this.tableLLIN = ((LLINDataTable)(this.Table));
            }
            
            /// <summary>
            /// Reads LOCA_ID with a bare cast and no try/catch. If the cell holds DBNull, the
            /// caller gets a plain InvalidCastException rather than a StrongTypingException, and
            /// this class has no IsLOCA_IDNull helper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // Indexer reads return the Current version; reading a deleted row this way
                    // throws DeletedRowInaccessibleException before the cast runs.
                    return ((string)(this[this.tableLLIN.LOCA_IDColumn]));
                }
                set {
                    // Any write through the indexer goes through the column's type conversion and
                    // events. On an Unchanged row, a new value moves RowState to Modified, while a
                    // Detached row stays Detached until it is added to the table.
                    this[this.tableLLIN.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TOP is kept as a string, so values compare as text inside the DataSet. For
            /// example, "1.50" and "1.5" are two different values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    // Same unguarded cast as LOCA_ID: DBNull here surfaces as
                    // InvalidCastException.
                    return ((string)(this[this.tableLLIN.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLLIN.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_REF is one of the columns read without a null guard, like LOCA_ID through
            /// SPEC_DPTH in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLLIN.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLLIN.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes SAMP_TYPE directly. A DBNull cell makes the getter throw
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLLIN.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLLIN.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed access to SAMP_ID with the same unguarded cast as the other sample columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLLIN.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLLIN.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_REF has no null guard and no Is...Null helper in this class, so callers must
            /// make sure it is set before reading it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLLIN.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLLIN.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_DPTH is stored and returned as text, with no numeric parsing in this accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLLIN.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLLIN.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// First of the guarded getters: the cast sits in a try block so that a DBNull cell
            /// becomes a descriptive exception. Call IsSPEC_DESCNull first to avoid it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        // Worked case: a cell holding "silt" returns "silt"; a cell holding
                        // DBNull.Value makes the string cast throw, and the catch below handles
                        // it.
                        return ((string)(this[this.tableLLIN.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows as StrongTypingException, with a message naming SPEC_DESC and
                        // LLIN and the original cast failure kept as InnerException for
                        // diagnostics.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    // Setting a string stores it as the new Current value. To empty the cell, use
                    // SetSPEC_DESCNull rather than this setter.
                    this[this.tableLLIN.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded getter for SPEC_PREP. A DBNull cell raises StrongTypingException naming
            /// SPEC_PREP in LLIN, and IsSPEC_PREPNull tests for that case first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// LLIN_LS follows the guarded pattern: it returns the string or throws
            /// StrongTypingException when the cell is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLIN_LS {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.LLIN_LSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLIN_LS\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.LLIN_LSColumn] = value;
                }
            }
            
            /// <summary>
            /// LLIN_425 is an ordinary string column despite the digits in its name; reads are
            /// guarded the same way as the other optional LLIN columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLIN_425 {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.LLIN_425Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLIN_425\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.LLIN_425Column] = value;
                }
            }
            
            /// <summary>
            /// Guarded typed access to LLIN_PREP, paired with IsLLIN_PREPNull and SetLLIN_PREPNull
            /// below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLIN_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.LLIN_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLIN_PREP\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.LLIN_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// LLIN_REM reads through the same try/catch, so a missing value is reported with the
            /// column and table named in the message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLIN_REM {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.LLIN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLIN_REM\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.LLIN_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded getter and plain setter for LLIN_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLIN_METH {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.LLIN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLIN_METH\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.LLIN_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// LLIN_LAB: the getter throws StrongTypingException on DBNull; the setter stores the
            /// given string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLIN_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.LLIN_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLIN_LAB\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.LLIN_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// LLIN_CRED uses the same guarded read; check IsLLIN_CREDNull before reading a row
            /// that may not have it filled.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLIN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.LLIN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLIN_CRED\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.LLIN_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT on LLIN is guarded, whereas the sample key columns above are not, so a
            /// DBNull here gives StrongTypingException and not a raw cast error.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded access to LLIN's FILE_FSET column. The error message names table LLIN, which
            /// tells it apart from the FILE_FSET of other tables.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLLIN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LLIN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLIN.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the SAMP row this LLIN row belongs to, through the relation registered
            /// under the name LLINSAMP on the LLIN table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    // Looks the relation up by name on each access. GetParentRow returns null when
                    // no SAMP row has key values matching this row's child key columns, so callers
                    // should handle null.
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LLINSAMP"])));
                }
                set {
                    // SetParentRow copies the given SAMP row's key values into this row's child
                    // key columns for the LLINSAMP relation; the parent must belong to the
                    // relation's parent table in the same DataSet.
                    this.SetParentRow(value, this.Table.ParentRelations["LLINSAMP"]);
                }
            }
            
            /// <summary>
            /// True when SPEC_DESC is DBNull, meaning the SPEC_DESC getter above would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableLLIN.SPEC_DESCColumn);
            }
            
            /// <summary>
            /// Stores DBNull in SPEC_DESC; afterwards IsSPEC_DESCNull returns true and the getter
            /// throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableLLIN.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks SPEC_PREP for DBNull before a guarded read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableLLIN.SPEC_PREPColumn);
            }
            
            /// <summary>
            /// Empties SPEC_PREP by writing DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableLLIN.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLIN_LS for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLIN_LSNull() {
                return this.IsNull(this.tableLLIN.LLIN_LSColumn);
            }
            
            /// <summary>
            /// Resets LLIN_LS to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLIN_LSNull() {
                this[this.tableLLIN.LLIN_LSColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLIN_425 for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLIN_425Null() {
                return this.IsNull(this.tableLLIN.LLIN_425Column);
            }
            
            /// <summary>
            /// Clears LLIN_425.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLIN_425Null() {
                this[this.tableLLIN.LLIN_425Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns whether LLIN_PREP is missing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLIN_PREPNull() {
                return this.IsNull(this.tableLLIN.LLIN_PREPColumn);
            }
            
            /// <summary>
            /// Stores DBNull in LLIN_PREP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLIN_PREPNull() {
                this[this.tableLLIN.LLIN_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns whether LLIN_REM is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLIN_REMNull() {
                return this.IsNull(this.tableLLIN.LLIN_REMColumn);
            }
            
            /// <summary>
            /// Clears LLIN_REM; like every indexed write, this can move the row to Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLIN_REMNull() {
                this[this.tableLLIN.LLIN_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null check for LLIN_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLIN_METHNull() {
                return this.IsNull(this.tableLLIN.LLIN_METHColumn);
            }
            
            /// <summary>
            /// Writes DBNull to LLIN_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLIN_METHNull() {
                this[this.tableLLIN.LLIN_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null check for LLIN_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLIN_LABNull() {
                return this.IsNull(this.tableLLIN.LLIN_LABColumn);
            }
            
            /// <summary>
            /// Writes DBNull to LLIN_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLIN_LABNull() {
                this[this.tableLLIN.LLIN_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null check for LLIN_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLIN_CREDNull() {
                return this.IsNull(this.tableLLIN.LLIN_CREDColumn);
            }
            
            /// <summary>
            /// Writes DBNull to LLIN_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLIN_CREDNull() {
                this[this.tableLLIN.LLIN_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLIN's TEST_STAT for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLLIN.TEST_STATColumn);
            }
            
            /// <summary>
            /// Clears LLIN's TEST_STAT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLLIN.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLIN's FILE_FSET for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLLIN.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Clears LLIN's FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLLIN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LLPLRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached typed reference to the LLPL table, filled in by the constructor and read by
            /// every accessor in this class.
            /// </summary>
            private LLPLDataTable tableLLPL;
            
            /// <summary>
            /// Reached only from inside the assembly; an LLPLRow is produced by its table from a
            /// DataRowBuilder, not with new by outside callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LLPLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast ties the row to LLPLDataTable. A builder from any other table type
                // would make this throw during construction.
                this.tableLLPL = ((LLPLDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unguarded read of LOCA_ID: a DBNull cell gives InvalidCastException, because there
            /// is no try/catch or Is...Null helper for it here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLLPL.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLLPL.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TOP is held as text, just as in LLIN; the same unguarded cast applies.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLLPL.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLLPL.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain string access to SAMP_REF with no DBNull handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLLPL.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLLPL.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain string access to SAMP_TYPE; reading DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLLPL.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLLPL.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain string access to SAMP_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLLPL.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLLPL.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain string access to SPEC_REF.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLLPL.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLLPL.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain string access to SPEC_DPTH, kept as text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLLPL.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLLPL.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read: DBNull in SPEC_DESC becomes StrongTypingException naming table LLPL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The inner InvalidCastException is kept, so a caller logging the whole
                        // exception chain sees both the typed message and the cast failure.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded access to SPEC_PREP in LLPL, paired with IsSPEC_PREPNull and
            /// SetSPEC_PREPNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL_LL returns its string or throws StrongTypingException when DBNull; no numeric
            /// conversion happens here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_LL {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_LLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_LL\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_LLColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL_PL: same guarded read. The value stays a string even though it may hold
            /// numbers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_PL {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_PLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_PL\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_PLColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL_PI follows the guarded pattern; check IsLLPL_PINull first when the value may be
            /// absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_PI {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_PIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_PI\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_PIColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL_425 is a string column read through the same try/catch.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_425 {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_425Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_425\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_425Column] = value;
                }
            }
            
            /// <summary>
            /// Guarded getter and plain setter for LLPL_PREP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_PREP\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL_STAB: a missing value throws StrongTypingException naming LLPL_STAB in LLPL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_STAB {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_STAB\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_STABColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded typed access to LLPL_STYP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_STYP {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_STYP\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_STYPColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL_REM reads through try/catch and writes straight to the cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_REM {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_REM\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded getter for LLPL_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_METH {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_METH\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded getter for LLPL_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_LAB\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded getter for LLPL_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LLPL_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.LLPL_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LLPL_CRED\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.LLPL_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL's TEST_STAT: guarded, unlike the sample key columns of the same class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// LLPL's FILE_FSET, guarded; the message names table LLPL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLLPL.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LLPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLLPL.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent navigation from an LLPL row to its SAMP row through the relation named
            /// LLPLSAMP on the LLPL table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    // Returns null when no SAMP row matches this row's key values. The relation is
                    // found by name on every call, so it must exist under exactly that name.
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LLPLSAMP"])));
                }
                set {
                    // Assigning a SAMP row copies its key values into this row's child key
                    // columns, which relinks the row; the parent must come from the relation's
                    // parent table.
                    this.SetParentRow(value, this.Table.ParentRelations["LLPLSAMP"]);
                }
            }
            
            /// <summary>
            /// True when SPEC_DESC on this LLPL row is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableLLPL.SPEC_DESCColumn);
            }
            
            /// <summary>
            /// Stores DBNull in SPEC_DESC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableLLPL.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when SPEC_PREP is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableLLPL.SPEC_PREPColumn);
            }
            
            /// <summary>
            /// Stores DBNull in SPEC_PREP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableLLPL.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_LL for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_LLNull() {
                return this.IsNull(this.tableLLPL.LLPL_LLColumn);
            }
            
            /// <summary>
            /// Clears LLPL_LL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_LLNull() {
                this[this.tableLLPL.LLPL_LLColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_PL for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_PLNull() {
                return this.IsNull(this.tableLLPL.LLPL_PLColumn);
            }
            
            /// <summary>
            /// Clears LLPL_PL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_PLNull() {
                this[this.tableLLPL.LLPL_PLColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_PI for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_PINull() {
                return this.IsNull(this.tableLLPL.LLPL_PIColumn);
            }
            
            /// <summary>
            /// Clears LLPL_PI.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_PINull() {
                this[this.tableLLPL.LLPL_PIColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_425 for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_425Null() {
                return this.IsNull(this.tableLLPL.LLPL_425Column);
            }
            
            /// <summary>
            /// Clears LLPL_425.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_425Null() {
                this[this.tableLLPL.LLPL_425Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_PREP for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_PREPNull() {
                return this.IsNull(this.tableLLPL.LLPL_PREPColumn);
            }
            
            /// <summary>
            /// Clears LLPL_PREP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_PREPNull() {
                this[this.tableLLPL.LLPL_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_STAB for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_STABNull() {
                return this.IsNull(this.tableLLPL.LLPL_STABColumn);
            }
            
            /// <summary>
            /// Clears LLPL_STAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_STABNull() {
                this[this.tableLLPL.LLPL_STABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_STYP for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_STYPNull() {
                return this.IsNull(this.tableLLPL.LLPL_STYPColumn);
            }
            
            /// <summary>
            /// Clears LLPL_STYP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_STYPNull() {
                this[this.tableLLPL.LLPL_STYPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_REM for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_REMNull() {
                return this.IsNull(this.tableLLPL.LLPL_REMColumn);
            }
            
            /// <summary>
            /// Clears LLPL_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_REMNull() {
                this[this.tableLLPL.LLPL_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_METH for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_METHNull() {
                return this.IsNull(this.tableLLPL.LLPL_METHColumn);
            }
            
            /// <summary>
            /// Clears LLPL_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_METHNull() {
                this[this.tableLLPL.LLPL_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_LAB for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_LABNull() {
                return this.IsNull(this.tableLLPL.LLPL_LABColumn);
            }
            
            /// <summary>
            /// Clears LLPL_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_LABNull() {
                this[this.tableLLPL.LLPL_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL_CRED for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLLPL_CREDNull() {
                return this.IsNull(this.tableLLPL.LLPL_CREDColumn);
            }
            
            /// <summary>
            /// Clears LLPL_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLLPL_CREDNull() {
                this[this.tableLLPL.LLPL_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL's TEST_STAT for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLLPL.TEST_STATColumn);
            }
            
            /// <summary>
            /// Clears LLPL's TEST_STAT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLLPL.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LLPL's FILE_FSET for DBNull; true means the FILE_FSET getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLLPL.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Stores DBNull in LLPL's FILE_FSET, the last Set...Null of this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLLPL.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LNMCRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning LNMC table, assigned once in the constructor and used
            /// to find LNMC's column objects.
            /// </summary>
            private LNMCDataTable tableLNMC;
            
            /// <summary>
            /// Internal constructor. The LNMC table builds these rows from its DataRowBuilder, and
            /// code outside the assembly cannot create one directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LNMCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts the base Table to LNMCDataTable; this fails if the row was built for a
                // different table type.
                this.tableLNMC = ((LNMCDataTable)(this.Table));
            }
            
            /// <summary>
            /// LNMC's LOCA_ID is read with a bare cast, so DBNull here throws InvalidCastException
            /// rather than StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLNMC.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLNMC.LOCA_IDColumn] = value;
                }
            }

            /// <summary>
            /// LNMC's SAMP_TOP is held as text with the same unguarded read as LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLNMC.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLNMC.SAMP_TOPColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

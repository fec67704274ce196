/*
 * Gives typed, string-valued access to CONG, CONS and CORE rows of the AGSv4 DataSet. Each
 * accessor goes through the DataRow indexer with a column object taken from the row's own typed
 * table. CONS and CORE rows cast Table to that typed table once, in the constructor, and keep it
 * in a field. Optional columns are read inside a try block that turns the InvalidCastException
 * from casting DBNull into a StrongTypingException, so callers test an IsXNull method first and
 * clear cells with the matching SetXNull. Named relations link the tables: CONGSAMP leads from a
 * CONG row up to its SAMP row, and CONSCONG leads from a CONG row down to its CONS rows and back.
 */
namespace Cydaria.AGS.ags {
    using System;

    public partial class AGSv4 : global::System.Data.DataSet {
        
        public partial class CONGRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Reads and writes the CONG_SDIA cell as text. The cell may hold DBNull, and casting
            /// DBNull.Value to string fails, so a read on an empty cell throws instead of returning
            /// null. Call IsCONG_SDIANull before reading whenever the value may be absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_SDIA {
                get {
                    try {
                        // Indexing by the DataColumn object rather than by name skips a name
                        // lookup on each access. For example, after CONG_SDIA = "50" this returns
                        // "50". After SetCONG_SDIANull the cast fails and control drops into the
                        // catch below.
                        return ((string)(this[this.tableCONG.CONG_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The new exception names both column and table so the empty cell can be
                        // found, and it keeps the original cast failure as its inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_SDIA\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    // Writes through the DataRow indexer, so the table's constraints and
                    // column-change events apply to the assignment. An attached row in the
                    // Unchanged state becomes Modified.
                    this[this.tableCONG.CONG_SDIAColumn] = value;
                }
            }
            
            /// <summary>
            /// The value is taken and returned as plain text with no parsing or range check. Any
            /// numeric reading of CONG_HIGT is left to the caller, and a text such as "abc" is
            /// stored as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_HIGT {
                get {
                    try {
                        // A stored string comes back unchanged; only a DBNull cell makes this cast
                        // throw.
                        return ((string)(this[this.tableCONG.CONG_HIGTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only InvalidCastException is caught here. Any other exception from the
                        // indexer passes to the caller unwrapped, such as an ArgumentException
                        // when the column does not belong to this row's table.
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_HIGT\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_HIGTColumn] = value;
                }
            }
            
            /// <summary>
            /// Getter and setter are guarded differently. The setter accepts any string, while the
            /// getter fails on DBNull. To empty the cell, use SetCONG_MCINull rather than reading
            /// and writing around a missing value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_MCI {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_MCIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_MCI\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_MCIColumn] = value;
                }
            }
            
            /// <summary>
            /// Backed by its own column in the CONG table. Reading or writing CONG_MCF has no
            /// effect on CONG_MCI or any other cell of the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_MCF {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_MCFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_MCF\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_MCFColumn] = value;
                }
            }
            
            /// <summary>
            /// Example: on a row where only CONG_BDEN has been set, IsCONG_BDENNull returns false
            /// and the getter returns the text. In the same row IsCONG_DDENNull still returns true,
            /// and reading CONG_DDEN throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_BDEN\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_BDENColumn] = value;
                }
            }
            
            /// <summary>
            /// Same null rule as the other CONG columns. The getter succeeds only once a string has
            /// been assigned to CONG_DDEN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_DDEN\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_DDENColumn] = value;
                }
            }
            
            /// <summary>
            /// CONG_PDEN is read and written as text, so two rows holding "1.0" and "1.00" compare
            /// as different strings, not as equal numbers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_PDEN {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_PDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_PDEN\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_PDENColumn] = value;
                }
            }
            
            /// <summary>
            /// The setter replaces the whole cell. Assigning a new string to CONG_SATR discards the
            /// previous text, with no merging or appending.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_SATR {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_SATRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_SATR\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_SATRColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like every string property of CONGRow in this section. A DBNull cell yields
            /// StrongTypingException, so IsCONG_SPRSNull is the check to use before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_SPRS {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_SPRSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_SPRS\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_SPRSColumn] = value;
                }
            }
            
            /// <summary>
            /// CONG_SATH follows the read pattern of CONG_SATR but uses its own column, so the two
            /// can be set, cleared and null-tested separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_SATH {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_SATHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_SATH\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_SATHColumn] = value;
                }
            }
            
            /// <summary>
            /// CONG_IVR has a counterpart named CONS_IVR on CONSRow. Each reads its own table's
            /// column, so a CONG row and its CONS rows can hold different values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_IVR {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_IVRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_IVR\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_IVRColumn] = value;
                }
            }
            
            /// <summary>
            /// Free text is stored as given. An empty string is a real value here, distinct from
            /// DBNull: after CONG_REM = "" the getter returns "" and does not throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_REM {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_REM\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Reading CONG_METH on a freshly added row that never had the column set follows the
            /// DBNull path and throws StrongTypingException. The column's DefaultValue is not shown
            /// here, so test IsCONG_METHNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_METH {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_METH\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Like the other guarded getters, the CONG_LAB read wraps the cast failure rather than
            /// returning a default. The caller decides what an absent value means.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_LAB\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// Writes go straight to the CONG_CRED cell. Clearing it again is done only through
            /// SetCONG_CREDNull, since this setter stores whatever string it is given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_CRED\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// Although the name has no CONG_ prefix, this column belongs to the CONG table, as the
            /// exception message states. TEST_STAT is read through tableCONG like the others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableCONG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// CONSRow has a property of the same name. Each resolves FILE_FSET against its own
            /// typed table, so setting it on a CONG row leaves that row's CONS children unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCONG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// DataRow.IsNull is true only for DBNull, not for an empty string. A cell set to ""
            /// reports false here and reads back as "".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableCONG.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                // Convert.DBNull is DBNull.Value. Storing it empties the cell, so the next
                // IsSPEC_DESCNull returns true.
                this[this.tableCONG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Navigates the CONGSAMP relation from this CONG row up to its SAMP row. The relation
            /// is looked up by name in the table's ParentRelations on every get and set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    // GetParentRow returns null when no SAMP row has key values matching this row,
                    // so callers should test the result before using it.
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["CONGSAMP"])));
                }
                set {
                    // SetParentRow copies the given SAMP row's key values into this row's related
                    // columns. That is how the link is stored; no reference to the parent row is
                    // kept.
                    this.SetParentRow(value, this.Table.ParentRelations["CONGSAMP"]);
                }
            }
            
            /// <summary>
            /// Pairs with SetSPEC_PREPNull below. Together they are the only members here that read
            /// or write a missing SPEC_PREP value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableCONG.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                // After this call IsSPEC_PREPNull returns true until a new value is stored in the
                // column.
                this[this.tableCONG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// CONG_TYPE can be tested and cleared here. Reading its value is done elsewhere in the
            /// CONGRow class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_TYPENull() {
                return this.IsNull(this.tableCONG.CONG_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_TYPENull() {
                // Stores DBNull.Value in the CONG_TYPE cell, which the row reports as null through
                // IsCONG_TYPENull.
                this[this.tableCONG.CONG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Only DBNull counts as null in this check. Whitespace or "" in CONG_COND reports
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_CONDNull() {
                return this.IsNull(this.tableCONG.CONG_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_CONDNull() {
                this[this.tableCONG.CONG_CONDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Example: a new row reports true here. After CONG_SDIA = "50" it reports false, and
            /// after SetCONG_SDIANull it reports true again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_SDIANull() {
                return this.IsNull(this.tableCONG.CONG_SDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_SDIANull() {
                // Clearing goes through the same indexer as the setter, so column-change events
                // and row-state tracking apply here as well.
                this[this.tableCONG.CONG_SDIAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_HIGTNull() {
                return this.IsNull(this.tableCONG.CONG_HIGTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_HIGTNull() {
                this[this.tableCONG.CONG_HIGTColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Use before reading CONG_MCI, whose getter throws on the case where this returns
            /// true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_MCINull() {
                return this.IsNull(this.tableCONG.CONG_MCIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_MCINull() {
                this[this.tableCONG.CONG_MCIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_MCFNull() {
                return this.IsNull(this.tableCONG.CONG_MCFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_MCFNull() {
                this[this.tableCONG.CONG_MCFColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Each IsXNull and SetXNull pair in this block works on one column only. Testing or
            /// clearing CONG_BDEN leaves CONG_DDEN and CONG_PDEN untouched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_BDENNull() {
                return this.IsNull(this.tableCONG.CONG_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_BDENNull() {
                this[this.tableCONG.CONG_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_DDENNull() {
                return this.IsNull(this.tableCONG.CONG_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_DDENNull() {
                this[this.tableCONG.CONG_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_PDENNull() {
                return this.IsNull(this.tableCONG.CONG_PDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_PDENNull() {
                this[this.tableCONG.CONG_PDENColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks the CONG_SATR column of this row only, with no effect on CONG_SATH or any
            /// other cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_SATRNull() {
                return this.IsNull(this.tableCONG.CONG_SATRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_SATRNull() {
                this[this.tableCONG.CONG_SATRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_SPRSNull() {
                return this.IsNull(this.tableCONG.CONG_SPRSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_SPRSNull() {
                this[this.tableCONG.CONG_SPRSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_SATHNull() {
                return this.IsNull(this.tableCONG.CONG_SATHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_SATHNull() {
                this[this.tableCONG.CONG_SATHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_IVRNull() {
                return this.IsNull(this.tableCONG.CONG_IVRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_IVRNull() {
                this[this.tableCONG.CONG_IVRColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True for an unset CONG_REM but false for an empty remark string, matching the
            /// getter's own DBNull rule.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_REMNull() {
                return this.IsNull(this.tableCONG.CONG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_REMNull() {
                this[this.tableCONG.CONG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_METHNull() {
                return this.IsNull(this.tableCONG.CONG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_METHNull() {
                this[this.tableCONG.CONG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_LABNull() {
                return this.IsNull(this.tableCONG.CONG_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_LABNull() {
                this[this.tableCONG.CONG_LABColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONG_CREDNull() {
                return this.IsNull(this.tableCONG.CONG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONG_CREDNull() {
                this[this.tableCONG.CONG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the TEST_STAT column of the CONG table, whatever value the CONS rows under
            /// this row hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableCONG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableCONG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks this row's FILE_FSET cell only. CONSRow.IsFILE_FSETNull answers the same
            /// question for a CONS row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCONG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCONG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Returns the CONS rows linked to this CONG row through the CONSCONG relation. An
            /// empty array stands for "none", so the result is never null and callers can loop over
            /// it directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONSRow[] GetCONSRows() {
                // A relation indexer returns null for an unknown name. Example: if the DataSet
                // defines no CONSCONG relation, the method returns a zero-length array instead of
                // failing.
                if ((this.Table.ChildRelations["CONSCONG"] == null)) {
                    return new CONSRow[0];
                }
                else {
                    // GetChildRows returns the CONS rows whose related columns match this row's
                    // key values; three matching CONS rows give an array of length 3. The cast
                    // succeeds only if the array's runtime type is CONSRow[].
                    return ((CONSRow[])(this.GetChildRows(this.Table.ChildRelations["CONSCONG"])));
                }
            }
        }
        
        /// <summary>
        /// Row type of the CONS table. Its first eight properties read without a guard; the rest
        /// are guarded and have IsXNull and SetXNull methods.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CONSRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed view of this row's own table, set once in the constructor. Every accessor
            /// reads its column objects from this field.
            /// </summary>
            private CONSDataTable tableCONS;
            
            /// <summary>
            /// Internal, so outside code cannot call this constructor; rows come from the table
            /// through the DataRowBuilder it supplies. DebuggerNonUserCode lets the debugger step
            /// over these members as non-user code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CONSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casting Table once here avoids a cast on each property access. The cast fails if
                // the builder's table is not a CONSDataTable.
                this.tableCONS = ((CONSDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unlike the guarded columns, this getter has no try block. A DBNull in LOCA_ID
            /// surfaces as a raw InvalidCastException, and CONSRow has no IsLOCA_IDNull method to
            /// test for it first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCONS.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCONS.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Text, with no parsing; the getter follows the unguarded pattern of LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableCONS.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableCONS.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded like the LOCA_ID and SAMP_TOP getters. The value is expected to be present
            /// whenever it is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableCONS.SAMP_REFColumn]));
                }
                set {
                    this[this.tableCONS.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Reading an empty SAMP_TYPE cell throws InvalidCastException directly, not
            /// StrongTypingException, so a caller catching only the latter will not intercept it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableCONS.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableCONS.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Set and read as plain text. SAMP_ID has no null test or clear method in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableCONS.SAMP_IDColumn]));
                }
                set {
                    this[this.tableCONS.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Another unguarded column. Assign SPEC_REF before any read, since there is no
            /// IsSPEC_REFNull check to fall back on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableCONS.SPEC_REFColumn]));
                }
                set {
                    this[this.tableCONS.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// A depth-like name, but the value is held and returned as text. Comparing two values
            /// as strings does not order them numerically, for example "10" sorts before "9".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableCONS.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableCONS.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// Last of the unguarded CONS columns. The getters that follow wrap the cast and have
            /// matching null methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_INCN {
                get {
                    return ((string)(this[this.tableCONS.CONS_INCNColumn]));
                }
                set {
                    this[this.tableCONS.CONS_INCNColumn] = value;
                }
            }
            
            /// <summary>
            /// First guarded CONS column. A DBNull cell makes the getter throw
            /// StrongTypingException naming CONS_IVR and table CONS; test IsCONS_IVRNull
            /// beforehand.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_IVR {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_IVRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Wrapping keeps the cast failure as the inner exception, while the
                        // message reports the column as empty rather than as a type problem.
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_IVR\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_IVRColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of the CONS_INCF cell. The setter stores any string, including "",
            /// which is not treated as null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_INCF {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_INCFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_INCF\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_INCFColumn] = value;
                }
            }
            
            /// <summary>
            /// Read and written as its own column. Clearing CONS_INCF through its SetXNull method
            /// does not affect CONS_INCE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_INCE {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_INCEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_INCE\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_INCEColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded pattern. Pair reads of CONS_INMV with IsCONS_INMVNull when the cell may
            /// be empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_INMV {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_INMVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_INMV\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_INMVColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter returns exactly the stored text for CONS_INSC, with no trimming or
            /// conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_INSC {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_INSCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_INSC\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_INSCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read. If CONS_CVRT has never been set, or was cleared with SetCONS_CVRTNull,
            /// the getter throws and does not return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_CVRT {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_CVRTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_CVRT\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_CVRTColumn] = value;
                }
            }
            
            /// <summary>
            /// Separate from CONS_CVRT. Each has its own cell, null test and clear method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_CVLG {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_CVLGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_CVLG\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_CVLGColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored as text. Units or numeric format of CONS_TEMP are not checked on write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_TEMP {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_TEMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_TEMP\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_TEMPColumn] = value;
                }
            }
            
            /// <summary>
            /// Free-text remark. An empty string is a valid value and reads back without error,
            /// unlike DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONS_REM {
                get {
                    try {
                        return ((string)(this[this.tableCONS.CONS_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONS_REM\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.CONS_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads this CONS row's FILE_FSET cell, which is independent of the same-named column
            /// on its CONG parent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCONS.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CONS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONS.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Child-side view of the CONSCONG relation that CONGRow.GetCONSRows uses from the
            /// parent side. When a parent is found, c.CONGRowParent.GetCONSRows() includes c
            /// itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONGRow CONGRowParent {
                get {
                    // Null when no CONG row has key values matching this row's related columns;
                    // callers should test before dereferencing.
                    return ((CONGRow)(this.GetParentRow(this.Table.ParentRelations["CONSCONG"])));
                }
                set {
                    // Copies the chosen CONG row's key values into this row's related columns,
                    // which moves the row under that parent as seen by GetCONSRows.
                    this.SetParentRow(value, this.Table.ParentRelations["CONSCONG"]);
                }
            }
            
            /// <summary>
            /// True only when CONS_IVR holds DBNull. It returns false for "", so a false result
            /// does not mean the text is non-empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_IVRNull() {
                return this.IsNull(this.tableCONS.CONS_IVRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_IVRNull() {
                // Empties CONS_IVR so its getter throws until a new string is assigned.
                this[this.tableCONS.CONS_IVRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_INCFNull() {
                return this.IsNull(this.tableCONS.CONS_INCFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_INCFNull() {
                this[this.tableCONS.CONS_INCFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_INCENull() {
                return this.IsNull(this.tableCONS.CONS_INCEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_INCENull() {
                this[this.tableCONS.CONS_INCEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the CONS_INMV getter, which throws exactly when this returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_INMVNull() {
                return this.IsNull(this.tableCONS.CONS_INMVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_INMVNull() {
                this[this.tableCONS.CONS_INMVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_INSCNull() {
                return this.IsNull(this.tableCONS.CONS_INSCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_INSCNull() {
                this[this.tableCONS.CONS_INSCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CONS_CVRT only; CONS_CVLG has its own check below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_CVRTNull() {
                return this.IsNull(this.tableCONS.CONS_CVRTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_CVRTNull() {
                this[this.tableCONS.CONS_CVRTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_CVLGNull() {
                return this.IsNull(this.tableCONS.CONS_CVLGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_CVLGNull() {
                this[this.tableCONS.CONS_CVLGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_TEMPNull() {
                return this.IsNull(this.tableCONS.CONS_TEMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_TEMPNull() {
                this[this.tableCONS.CONS_TEMPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the remark cell. An empty remark string reports false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONS_REMNull() {
                return this.IsNull(this.tableCONS.CONS_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONS_REMNull() {
                this[this.tableCONS.CONS_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks FILE_FSET in the CONS table only; CONGRow.IsFILE_FSETNull covers the parent's
            /// cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCONS.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // After this call the FILE_FSET getter on this row throws StrongTypingException
                // until the cell is set again.
                this[this.tableCONS.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CORERow : global::System.Data.DataRow {
            /// <summary>
            /// Typed CORE table that owns this row, cached by the constructor and used by every
            /// property below.
            /// </summary>
            private COREDataTable tableCORE;
            
            /// <summary>
            /// Internal like the CONS constructor; the CORE table builds these rows through a
            /// DataRowBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CORERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // One cast per row for its whole lifetime. Fails if the row's table is not a
                // COREDataTable.
                this.tableCORE = ((COREDataTable)(this.Table));
            }
            
            /// <summary>
            /// No try block, so a DBNull LOCA_ID in a CORE row raises a plain InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCORE.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCORE.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded text value; it is not parsed or compared against CORE_BASE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_TOP {
                get {
                    return ((string)(this[this.tableCORE.CORE_TOPColumn]));
                }
                set {
                    this[this.tableCORE.CORE_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Read without a guard, like CORE_TOP. Both are returned as stored strings, with no
            /// check that one lies above the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_BASE {
                get {
                    return ((string)(this[this.tableCORE.CORE_BASEColumn]));
                }
                set {
                    this[this.tableCORE.CORE_BASEColumn] = value;
                }
            }
            
            /// <summary>
            /// First guarded CORE column. A DBNull cell gives StrongTypingException naming
            /// CORE_PREC and table CORE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_PREC {
                get {
                    try {
                        return ((string)(this[this.tableCORE.CORE_PRECColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CORE_PREC\' in table \'CORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCORE.CORE_PRECColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of CORE_SREC, independent of CORE_PREC; either can be empty while the
            /// other holds text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_SREC {
                get {
                    try {
                        return ((string)(this[this.tableCORE.CORE_SRECColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CORE_SREC\' in table \'CORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCORE.CORE_SRECColumn] = value;
                }
            }
            
            /// <summary>
            /// Text in, text out. A DBNull CORE_RQD cell throws on read instead of returning null
            /// or a default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_RQD {
                get {
                    try {
                        return ((string)(this[this.tableCORE.CORE_RQDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CORE_RQD\' in table \'CORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCORE.CORE_RQDColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like the other optional CORE columns; the value is stored as given, without
            /// unit handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_DIAM {
                get {
                    try {
                        return ((string)(this[this.tableCORE.CORE_DIAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CORE_DIAM\' in table \'CORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCORE.CORE_DIAMColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored text for CORE_DURN. An empty cell makes the getter throw
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_DURN {
                get {
                    try {
                        return ((string)(this[this.tableCORE.CORE_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CORE_DURN\' in table \'CORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCORE.CORE_DURNColumn] = value;
                }
            }
            
            /// <summary>
            /// Remark text. "" is a stored value and reads back normally; only DBNull makes this
            /// getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CORE_REM {
                get {
                    try {
                        return ((string)(this[this.tableCORE.CORE_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CORE_REM\' in table \'CORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCORE.CORE_REMColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

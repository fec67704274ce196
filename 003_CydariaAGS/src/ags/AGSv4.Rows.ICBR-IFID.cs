/*
 * Defines typed row classes for three tables of the AGSv4 data set, ICBR, IDEN and IFID, each a
 * DataRow subclass whose properties read and write string cells through the owning table's
 * DataColumn objects. Each row reaches its typed table through a field, so accessors index the row
 * by column object and not by name. Optional columns throw StrongTypingException when read while
 * they hold DBNull, so callers test the matching Is...Null method first and clear a cell with
 * Set...Null. A LOCARow property on each class follows a named parent relation to the LOCA row the
 * record belongs to. Warning 1591, for public members without XML documentation, is off for the
 * whole span and restored at the end.
 */
#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class ICBRRow : global::System.Data.DataRow {

            /// <summary>
            /// Gets or sets the ICBR_ENV cell as a string. The DebuggerNonUserCode attribute here
            /// and on every member below makes the debugger step over these accessors.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_ENV {
                // The column indexer returns object, so the result must be cast: a stored string
                // passes through unchanged, while DBNull.Value fails the cast.
                get {
                    // Only InvalidCastException is caught. Any other failure from the indexer,
                    // such as reading a row detached from its table, propagates as it is.
                    try {
                        return ((string)(this[this.tableICBR.ICBR_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows the failed cast as StrongTypingException with the original
                        // exception inside, so the message names the empty column and its table,
                        // here ICBR_ENV in ICBR.
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_ENV\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                // Assigning through the indexer goes through the table's normal change path,
                // raising ColumnChanging and ColumnChanged and applying the column's checks, so a
                // read-only column or an over-long string throws here.
                set {
                    this[this.tableICBR.ICBR_ENVColumn] = value;
                }
            }

            /// <summary>
            /// Same read and write pattern as ICBR_ENV, bound to the ICBR_METH column. A DBNull
            /// cell makes the getter throw, while IsICBR_METHNull lets a caller test first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_METH {
                get {
                    try {
                        // Returns the stored text as is: no trimming, parsing or defaulting
                        // happens in this accessor.
                        return ((string)(this[this.tableICBR.ICBR_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The exception text is fixed per property, so it names ICBR_METH even if
                        // the column object were renamed elsewhere.
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_METH\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_METHColumn] = value;
                }
            }

            /// <summary>
            /// String accessor for ICBR_CONT. It follows the same contract: a present value is
            /// returned as text, and DBNull throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_CONT {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_CONT\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                // The setter takes any string without checks of its own. Limits come only from the
                // DataColumn the table defines.
                set {
                    this[this.tableICBR.ICBR_CONTColumn] = value;
                }
            }

            /// <summary>
            /// String accessor for ICBR_CRED. Test with IsICBR_CREDNull before reading, because the
            /// getter throws when the cell is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_CRED {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The inner InvalidCastException is kept, so a caller can tell a DBNull
                        // read from a failure thrown by its own code.
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_CRED\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_CREDColumn] = value;
                }
            }

            /// <summary>
            /// TEST_STAT has no table prefix, so IDENRow and IFIDRow also have a TEST_STAT
            /// property. Each one is bound to its own table's column, and setting one never touches
            /// the others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableICBR.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message names table ICBR, which tells apart failures from the three
                        // same-named TEST_STAT properties.
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.TEST_STATColumn] = value;
                }
            }

            /// <summary>
            /// GEOL_STAT is also unprefixed and appears on all three row classes. This one reads
            /// and writes only the ICBR table's column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableICBR.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                // The write lands in this row's current version. Whether it is later accepted or
                // rolled back depends on the row's edit and change-tracking state, not on this
                // setter.
                set {
                    this[this.tableICBR.GEOL_STATColumn] = value;
                }
            }

            /// <summary>
            /// FILE_FSET is the third unprefixed column shared by name across the three row
            /// classes. Its getter throws StrongTypingException when the cell is empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableICBR.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates from this ICBR row to its parent LOCA row through the relation named
            /// ICBRLOCA. The name must match an entry in the table's ParentRelations collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.LOCARow LOCARow {
                get {
                    // GetParentRow finds the LOCA row whose key values equal this row's linking
                    // columns. It returns null when none matches, and the cast passes that null
                    // through to the caller.
                    return ((AGSv4.LOCARow)(this.GetParentRow(this.Table.ParentRelations["ICBRLOCA"])));
                }
                set {
                    // SetParentRow copies the given parent's key values into this row's linking
                    // columns. The link is therefore kept as matching key data, not as a stored
                    // object reference.
                    this.SetParentRow(value, this.Table.ParentRelations["ICBRLOCA"]);
                }
            }
            
            /// <summary>
            /// DataRow.IsNull reports true only when the cell holds DBNull in the row's current
            /// version. Use it to guard reads of the ICBR_ICBR column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_ICBRNull() {
                return this.IsNull(this.tableICBR.ICBR_ICBRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_ICBRNull() {
                // Convert.DBNull is DBNull.Value, so this empties the ICBR_ICBR cell.
                // IsICBR_ICBRNull returns true afterwards until a new value is assigned.
                this[this.tableICBR.ICBR_ICBRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_MCNull() {
                // Reports whether the ICBR_MC cell is DBNull, reading the same column object as
                // any other accessor for ICBR_MC.
                return this.IsNull(this.tableICBR.ICBR_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_MCNull() {
                // Empties the ICBR_MC cell. Like any assignment, this raises the table's
                // column-change events.
                this[this.tableICBR.ICBR_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_DATENull() {
                // True when the ICBR_DATE cell is DBNull. No date parsing takes place here; only
                // the null state is checked.
                return this.IsNull(this.tableICBR.ICBR_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_DATENull() {
                // Clears ICBR_DATE to DBNull. A null cell and an emptied cell look the same to
                // IsICBR_DATENull.
                this[this.tableICBR.ICBR_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_KENTNull() {
                // Null test for the ICBR_KENT column, built on the same IsNull call as every other
                // helper in these classes.
                return this.IsNull(this.tableICBR.ICBR_KENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_KENTNull() {
                // Sets ICBR_KENT to DBNull. This is the way to blank the cell, as opposed to
                // writing text into it.
                this[this.tableICBR.ICBR_KENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_SEATNull() {
                // Reports whether the ICBR_SEAT cell is DBNull.
                return this.IsNull(this.tableICBR.ICBR_SEATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_SEATNull() {
                // Clears ICBR_SEAT. If the column's definition forbids DBNull, the assignment
                // throws instead of clearing.
                this[this.tableICBR.ICBR_SEATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_SURCNull() {
                // Null test for ICBR_SURC.
                return this.IsNull(this.tableICBR.ICBR_SURCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_SURCNull() {
                // Stores DBNull in ICBR_SURC.
                this[this.tableICBR.ICBR_SURCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_TYPENull() {
                // Null test for ICBR_TYPE.
                return this.IsNull(this.tableICBR.ICBR_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_TYPENull() {
                // Stores DBNull in ICBR_TYPE.
                this[this.tableICBR.ICBR_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_REMNull() {
                // Null test for ICBR_REM.
                return this.IsNull(this.tableICBR.ICBR_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_REMNull() {
                // Stores DBNull in ICBR_REM.
                this[this.tableICBR.ICBR_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_ENVNull() {
                // Call this before reading ICBR_ENV: a true result means the ICBR_ENV getter would
                // throw StrongTypingException.
                return this.IsNull(this.tableICBR.ICBR_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_ENVNull() {
                // After this call, IsICBR_ENVNull returns true and reading ICBR_ENV throws until a
                // string is assigned again.
                this[this.tableICBR.ICBR_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_METHNull() {
                // Guard for the ICBR_METH getter. A true result means reading that property would
                // throw.
                return this.IsNull(this.tableICBR.ICBR_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_METHNull() {
                // Empties ICBR_METH. Assigning a string through ICBR_METH later replaces the
                // DBNull.
                this[this.tableICBR.ICBR_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_CONTNull() {
                // Guard for the ICBR_CONT getter.
                return this.IsNull(this.tableICBR.ICBR_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_CONTNull() {
                // Empties ICBR_CONT.
                this[this.tableICBR.ICBR_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsICBR_CREDNull() {
                // Guard for the ICBR_CRED getter.
                return this.IsNull(this.tableICBR.ICBR_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetICBR_CREDNull() {
                // Empties ICBR_CRED.
                this[this.tableICBR.ICBR_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                // Guard for this class's TEST_STAT getter. It checks only the ICBR table's column.
                return this.IsNull(this.tableICBR.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // Empties the ICBR TEST_STAT cell and leaves the same-named IDEN and IFID columns
                // untouched.
                this[this.tableICBR.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull() {
                // Guard for the ICBR GEOL_STAT getter.
                return this.IsNull(this.tableICBR.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull() {
                // Empties the ICBR GEOL_STAT cell.
                this[this.tableICBR.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                // Guard for the ICBR FILE_FSET getter.
                return this.IsNull(this.tableICBR.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Empties the ICBR FILE_FSET cell.
                this[this.tableICBR.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        /// <summary>
        /// Typed row for the IDEN table. Unlike ICBRRow and IFIDRow this class is not partial, so
        /// its members cannot be extended from another file.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IDENRow : global::System.Data.DataRow {
            /// <summary>
            /// Holds the row's table already cast to IDENDataTable. It is set once in the
            /// constructor so each accessor reaches its column objects without casting Table again.
            /// </summary>
            private AGSv4.IDENDataTable tableIDEN;
            
            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so IDEN rows are created
            /// through the table's row-creation path rather than by outside code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IDENRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if the builder attaches the row to a table
                // that is not an IDENDataTable. After construction, tableIDEN and Table refer to
                // the same object.
                this.tableIDEN = ((AGSv4.IDENDataTable)(this.Table));
            }
            
            /// <summary>
            /// This getter has no catch, so a DBNull LOCA_ID surfaces as a bare
            /// InvalidCastException rather than StrongTypingException. No Is or Set null pair is
            /// offered for this column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // The cast is direct: any stored string comes back unchanged, and any other
                    // cell content throws.
                    return ((string)(this[this.tableIDEN.LOCA_IDColumn]));
                }
                set {
                    this[this.tableIDEN.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// IDEN_DPTH is held as text. A value such as "2.50" is returned as that exact string,
            /// so numeric comparison or sorting needs parsing by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_DPTH {
                get {
                    // Like LOCA_ID, this read has no catch and no null helper, so it assumes the
                    // cell always holds a string.
                    return ((string)(this[this.tableIDEN.IDEN_DPTHColumn]));
                }
                set {
                    this[this.tableIDEN.IDEN_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// IDEN_TESN is the third IDEN column read without a catch or null helpers. A DBNull
            /// here throws InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_TESN {
                get {
                    return ((string)(this[this.tableIDEN.IDEN_TESNColumn]));
                }
                set {
                    this[this.tableIDEN.IDEN_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// IDEN_DATE is stored as a string, so its format is whatever was written. Nothing here
            /// parses or validates it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_DATE {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The wrapped exception names IDEN_DATE in IDEN. Guard reads with
                        // IsIDEN_DATENull to avoid it.
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_DATE\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_DATEColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string column. The getter throws on DBNull, and IsIDEN_TYPENull and
            /// SetIDEN_TYPENull test and clear it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_TYPE\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Gets or sets the IDEN_IDEN cell, with the same DBNull behaviour as the other
            /// optional columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_IDEN {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_IDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_IDEN\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_IDENColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_MC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_MC {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_MC\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_MCColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_STAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_STAB {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_STAB\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_STABColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_STYP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_STYP {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_STYP\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_STYPColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_REM {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_REM\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_ENV. It reads IDEN's column, not ICBR_ENV.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_ENV {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_ENV\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_ENVColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_METH {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_METH\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_CONT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_CONT {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_CONT\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_CONTColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IDEN_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IDEN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.IDEN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDEN_CRED\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.IDEN_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// IDEN's own TEST_STAT column. Its exception message names table IDEN, which tells it
            /// apart from the ICBR and IFID versions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// IDEN's own GEOL_STAT column, independent of the same-named columns in the other two
            /// tables.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.GEOL_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// IDEN's own FILE_FSET column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableIDEN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIDEN.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the relation named IDENLOCA to the parent LOCA row. The getter yields null
            /// when no LOCA row matches this row's key values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.LOCARow LOCARow {
                get {
                    return ((AGSv4.LOCARow)(this.GetParentRow(this.Table.ParentRelations["IDENLOCA"])));
                }
                set {
                    // Copies the assigned LOCA row's key values into this IDEN row's linking
                    // columns.
                    this.SetParentRow(value, this.Table.ParentRelations["IDENLOCA"]);
                }
            }
            
            /// <summary>
            /// True when IDEN_DATE holds DBNull. Check this before reading IDEN_DATE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_DATENull() {
                return this.IsNull(this.tableIDEN.IDEN_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_DATENull() {
                // Clears IDEN_DATE, so a later read of IDEN_DATE throws until a new value is set.
                this[this.tableIDEN.IDEN_DATEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for IDEN_TYPE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_TYPENull() {
                return this.IsNull(this.tableIDEN.IDEN_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_TYPENull() {
                // Clears IDEN_TYPE.
                this[this.tableIDEN.IDEN_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for IDEN_IDEN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_IDENNull() {
                return this.IsNull(this.tableIDEN.IDEN_IDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_IDENNull() {
                // Clears IDEN_IDEN.
                this[this.tableIDEN.IDEN_IDENColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for IDEN_MC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_MCNull() {
                return this.IsNull(this.tableIDEN.IDEN_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_MCNull() {
                // Clears IDEN_MC.
                this[this.tableIDEN.IDEN_MCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for IDEN_STAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_STABNull() {
                return this.IsNull(this.tableIDEN.IDEN_STABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_STABNull() {
                // Clears IDEN_STAB.
                this[this.tableIDEN.IDEN_STABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for IDEN_STYP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_STYPNull() {
                return this.IsNull(this.tableIDEN.IDEN_STYPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_STYPNull() {
                // Clears IDEN_STYP.
                this[this.tableIDEN.IDEN_STYPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for IDEN_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_REMNull() {
                return this.IsNull(this.tableIDEN.IDEN_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_REMNull() {
                // Clears IDEN_REM.
                this[this.tableIDEN.IDEN_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_ENVNull() {
                // Null test for IDEN_ENV.
                return this.IsNull(this.tableIDEN.IDEN_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_ENVNull() {
                // Clears IDEN_ENV.
                this[this.tableIDEN.IDEN_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_METHNull() {
                // Null test for IDEN_METH.
                return this.IsNull(this.tableIDEN.IDEN_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_METHNull() {
                // Clears IDEN_METH.
                this[this.tableIDEN.IDEN_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_CONTNull() {
                // Null test for IDEN_CONT.
                return this.IsNull(this.tableIDEN.IDEN_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_CONTNull() {
                // Clears IDEN_CONT.
                this[this.tableIDEN.IDEN_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDEN_CREDNull() {
                // Null test for IDEN_CRED.
                return this.IsNull(this.tableIDEN.IDEN_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDEN_CREDNull() {
                // Clears IDEN_CRED.
                this[this.tableIDEN.IDEN_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                // Checks only the IDEN table's TEST_STAT cell.
                return this.IsNull(this.tableIDEN.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // Clears only the IDEN table's TEST_STAT cell.
                this[this.tableIDEN.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull() {
                // Checks the IDEN GEOL_STAT cell.
                return this.IsNull(this.tableIDEN.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull() {
                // Clears the IDEN GEOL_STAT cell.
                this[this.tableIDEN.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                // Checks the IDEN FILE_FSET cell.
                return this.IsNull(this.tableIDEN.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Clears the IDEN FILE_FSET cell.
                this[this.tableIDEN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IFIDRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached IFIDDataTable for this row, assigned once in the constructor and used by
            /// every accessor below to find its column.
            /// </summary>
            private AGSv4.IFIDDataTable tableIFID;
            
            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so IFID rows come only from
            /// the table's row-creation path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IFIDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts Table to IFIDDataTable. This throws if the row belongs to a table of
                // another type, so a wrong table is caught at creation, not at first access.
                this.tableIFID = ((AGSv4.IFIDDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read without a catch, so a DBNull LOCA_ID throws InvalidCastException instead of
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableIFID.LOCA_IDColumn]));
                }
                set {
                    this[this.tableIFID.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Depth kept as text with a direct cast: for example "10.00" is returned unchanged,
            /// and a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_DPTH {
                get {
                    return ((string)(this[this.tableIFID.IFID_DPTHColumn]));
                }
                set {
                    this[this.tableIFID.IFID_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// IFID_TESN is also read without a catch, so this getter expects a string to be
            /// present.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_TESN {
                get {
                    return ((string)(this[this.tableIFID.IFID_TESNColumn]));
                }
                set {
                    this[this.tableIFID.IFID_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// The IFID date is held as a string and is not parsed here. A DBNull read throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_DATE {
                get {
                    try {
                        return ((string)(this[this.tableIFID.IFID_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IFID_DATE\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.IFID_DATEColumn] = value;
                }
            }
            
            /// <summary>
            /// IFID_RES is a string like every other column here, so any numeric content has to be
            /// converted by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_RES {
                get {
                    try {
                        return ((string)(this[this.tableIFID.IFID_RESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Message names IFID_RES in IFID. Use IsIFID_RESNull to avoid reaching
                        // this throw.
                        throw new global::System.Data.StrongTypingException("The value for column \'IFID_RES\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.IFID_RESColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IFID_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_REM {
                get {
                    try {
                        return ((string)(this[this.tableIFID.IFID_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IFID_REM\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.IFID_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IFID_ENV.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_ENV {
                get {
                    try {
                        return ((string)(this[this.tableIFID.IFID_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IFID_ENV\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.IFID_ENVColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IFID_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_METH {
                get {
                    try {
                        return ((string)(this[this.tableIFID.IFID_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IFID_METH\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.IFID_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IFID_CONT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_CONT {
                get {
                    try {
                        return ((string)(this[this.tableIFID.IFID_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IFID_CONT\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.IFID_CONTColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string accessor for IFID_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IFID_CRED {
                get {
                    try {
                        return ((string)(this[this.tableIFID.IFID_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IFID_CRED\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.IFID_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// IFID's own TEST_STAT column. It throws StrongTypingException naming table IFID when
            /// empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIFID.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// IFID's own GEOL_STAT column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIFID.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.GEOL_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// IFID's own FILE_FSET column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableIFID.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IFID\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIFID.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the relation named IFIDLOCA to the owning LOCA row. The getter yields null
            /// when no parent matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.LOCARow LOCARow {
                get {
                    return ((AGSv4.LOCARow)(this.GetParentRow(this.Table.ParentRelations["IFIDLOCA"])));
                }
                set {
                    // Writes the given LOCA row's key values into this IFID row's linking columns.
                    this.SetParentRow(value, this.Table.ParentRelations["IFIDLOCA"]);
                }
            }
            
            /// <summary>
            /// True when IFID_DATE is DBNull. Guard reads of IFID_DATE with it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIFID_DATENull() {
                return this.IsNull(this.tableIFID.IFID_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIFID_DATENull() {
                // Clears IFID_DATE to DBNull.
                this[this.tableIFID.IFID_DATEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when IFID_RES is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIFID_RESNull() {
                return this.IsNull(this.tableIFID.IFID_RESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIFID_RESNull() {
                // Clears IFID_RES to DBNull.
                this[this.tableIFID.IFID_RESColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for IFID_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIFID_REMNull() {
                return this.IsNull(this.tableIFID.IFID_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIFID_REMNull() {
                // Clears IFID_REM.
                this[this.tableIFID.IFID_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIFID_ENVNull() {
                // Null test for IFID_ENV.
                return this.IsNull(this.tableIFID.IFID_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIFID_ENVNull() {
                // Clears IFID_ENV.
                this[this.tableIFID.IFID_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIFID_METHNull() {
                // Null test for IFID_METH.
                return this.IsNull(this.tableIFID.IFID_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIFID_METHNull() {
                // Clears IFID_METH.
                this[this.tableIFID.IFID_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIFID_CONTNull() {
                // Null test for IFID_CONT.
                return this.IsNull(this.tableIFID.IFID_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIFID_CONTNull() {
                // Clears IFID_CONT.
                this[this.tableIFID.IFID_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIFID_CREDNull() {
                // Null test for IFID_CRED.
                return this.IsNull(this.tableIFID.IFID_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIFID_CREDNull() {
                // Clears IFID_CRED.
                this[this.tableIFID.IFID_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks IFID's TEST_STAT cell, which is separate from the same-named columns of ICBR
            /// and IDEN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableIFID.TEST_STATColumn);
            }
        }
    }
}

#pragma warning restore 1591

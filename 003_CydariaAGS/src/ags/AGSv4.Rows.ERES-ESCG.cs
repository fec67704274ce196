/*
 * Gives two nested row types of a typed DataSet access to their columns. ERESRow gets pairs of
 * null-test and null-set methods. ESCGRow gets string properties, a link to its parent SAMPRow,
 * and the same kind of null helpers. Each column accessor goes through DataRow's IsNull or indexer
 * with a DataColumn taken from the row's own typed table, so values use that table's storage,
 * events, constraints and change tracking. DBNull marks a missing value: Set...Null methods store
 * it, Is...Null methods detect it, and getters for the optional ESCG columns turn the failed
 * string cast into StrongTypingException.
 */
namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
    
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ERESRow : global::System.Data.DataRow {

            /// <summary>
            /// Writes Convert.DBNull into ERES_TICP; this is the same object as DBNull.Value. If
            /// the column's AllowDBNull is false, the assignment throws NoNullAllowedException
            /// instead of clearing the cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_TICPNull() {
                this[this.tableERES.ERES_TICPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true only when ERES_TICT holds DBNull, so a stored empty string returns
            /// false. Test it before casting the cell to string, because casting DBNull to string
            /// throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_TICTNull() {
                // IsNull with a DataColumn reads the row's Default version. Inside an open
                // BeginEdit that is the proposed value; otherwise it is the current one.
                return this.IsNull(this.tableERES.ERES_TICTColumn);
            }
            
            /// <summary>
            /// Clearing ERES_TICT on an Unchanged row moves its RowState to Modified. The old value
            /// stays readable as the Original version until AcceptChanges, and RejectChanges brings
            /// it back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_TICTNull() {
                this[this.tableERES.ERES_TICTColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Compares ERES_SIZE against DBNull only, so any stored value returns false, including
            /// a zero or an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_SIZENull() {
                return this.IsNull(this.tableERES.ERES_SIZEColumn);
            }
            
            /// <summary>
            /// Inside a BeginEdit block this DBNull goes into the proposed version and becomes
            /// current only at EndEdit. CancelEdit discards it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_SIZENull() {
                this[this.tableERES.ERES_SIZEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The column object comes from the typed table field, so the call does no search of
            /// the Columns collection by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_PERPNull() {
                return this.IsNull(this.tableERES.ERES_PERPColumn);
            }
            
            /// <summary>
            /// The indexer assignment raises the table's ColumnChanging and ColumnChanged events
            /// for ERES_PERP. Handlers attached there run before and after the cell becomes DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_PERPNull() {
                this[this.tableERES.ERES_PERPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Because it reads the Default version, calling this on a Deleted row throws
            /// DeletedRowInaccessibleException instead of returning a bool.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_REMNull() {
                return this.IsNull(this.tableERES.ERES_REMColumn);
            }
            
            /// <summary>
            /// Affects only this row's ERES_REM cell. Other rows of the table keep their values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_REMNull() {
                this[this.tableERES.ERES_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// After SetERES_LABNull this returns true until a value other than DBNull is written
            /// to ERES_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_LABNull() {
                return this.IsNull(this.tableERES.ERES_LABColumn);
            }
            
            /// <summary>
            /// On a Detached row the DBNull is stored but the RowState stays Detached until the row
            /// is added to its table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_LABNull() {
                this[this.tableERES.ERES_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Same DBNull test applied to ERES_CRED. A value that is present but empty is not
            /// treated as null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_CREDNull() {
                return this.IsNull(this.tableERES.ERES_CREDColumn);
            }
            
            /// <summary>
            /// If a ColumnChanging handler on the table throws, the exception propagates out of
            /// this method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_CREDNull() {
                this[this.tableERES.ERES_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// TEST_STAT is resolved through tableERES. It reads this table's column even though
            /// ESCGRow below has a column of the same name on its own table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableERES.TEST_STATColumn);
            }
            
            /// <summary>
            /// Clears only the ERES table's TEST_STAT cell for this row. The ESCG column of the
            /// same name is a separate DataColumn and is not affected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableERES.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// FILE_FSET is tested like the other ERES columns: true means DBNull, and any stored
            /// value means false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableERES.FILE_FSETColumn);
            }
            
            /// <summary>
            /// If FILE_FSET takes part in a relation, clearing it changes which related rows match
            /// this one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableERES.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ESCGRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning table, set once by the constructor. Every ESCG column
            /// accessor below reaches its DataColumn through it.
            /// </summary>
            private ESCGDataTable tableESCG;
            
            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder. Rows are therefore produced
            /// by the table's row creation path, such as NewRow, and not by callers using new.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ESCGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast is done once because a row's Table does not change. If Table were not
                // an ESCGDataTable, the constructor would throw InvalidCastException.
                this.tableESCG = ((ESCGDataTable)(this.Table));
            }
            
            /// <summary>
            /// This getter has no catch, so a DBNull in LOCA_ID surfaces as a plain
            /// InvalidCastException rather than StrongTypingException. A handler written for the
            /// optional columns below will not catch it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // The stored object is returned by a reference cast to string, with no
                    // conversion, trimming or formatting.
                    return ((string)(this[this.tableESCG.LOCA_IDColumn]));
                }
                set {
                    // The assignment raises ColumnChanging and is checked against the column's
                    // settings. A string longer than a positive MaxLength throws
                    // ArgumentException.
                    this[this.tableESCG.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Exposed as a string like every column property here. Callers that need a number must
            /// parse it themselves and decide what to do with text that does not parse.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableESCG.SAMP_TOPColumn]));
                }
                set {
                    // If SAMP_TOP is a child column of the ESCGSAMP relation, changing it changes
                    // which SAMPRow SAMPRowParent finds. If that relation carries an enforced
                    // foreign key, a value matching no parent throws InvalidConstraintException.
                    this[this.tableESCG.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// A read during a BeginEdit block returns the proposed value, so the caller sees its
            /// own unsaved edit before EndEdit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableESCG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableESCG.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// On a Deleted row this getter throws DeletedRowInaccessibleException before the cast
            /// runs. Reading row[column, DataRowVersion.Original] still returns the old value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableESCG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableESCG.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// One of seven getters, LOCA_ID through SPEC_DPTH, that have no DBNull catch. Every
            /// string getter after them wraps the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableESCG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableESCG.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Because these getters fail on DBNull, code that loads partial records must fill
            /// these columns before anything reads them through the typed properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableESCG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableESCG.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_DPTH is held as text, so comparing two rows through this property compares
            /// strings. For example, "10" sorts before "9".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableESCG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableESCG.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional-column getter. The cast of DBNull throws InvalidCastException, which is
            /// caught and rethrown as StrongTypingException with the original exception as
            /// InnerException. Call IsSPEC_DESCNull first when the cell may be empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableESCG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // For example, a row cleared with SetSPEC_DESCNull throws here with a
                        // message that names column SPEC_DESC and table ESCG.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    // Writing any string makes IsSPEC_DESCNull return false again, so the getter
                    // stops throwing for this row.
                    this[this.tableESCG.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// StrongTypingException derives from DataException. A handler that catches
            /// DataException also catches this getter's failure; one that catches only
            /// InvalidCastException does not.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableESCG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The catch covers only the cast. DeletedRowInaccessibleException from
                        // reading a deleted row passes through unchanged.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// A read that avoids the exception path: string t = row.IsESCG_TYPENull() ? null :
            /// row.ESCG_TYPE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_TYPE\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Building and throwing an exception for each empty cell is costly in a loop over many
            /// rows. Testing IsESCG_CELLNull first keeps the exception for rows that are read by
            /// mistake.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_CELL {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_CELLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_CELL\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_CELLColumn] = value;
                }
            }
            
            /// <summary>
            /// Code that reads through the row indexer or data binding sees DBNull directly. Only
            /// this typed getter turns it into an exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_COND {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_COND\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_CONDColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads use the Default version. After SetESCG_SDIANull inside an open edit, this
            /// getter throws even though the Current version still holds a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_SDIA {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_SDIA\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_SDIAColumn] = value;
                }
            }
            
            /// <summary>
            /// The column name in the message is a string literal. Renaming the DataColumn does not
            /// change the text shown here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_HIGT {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_HIGTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_HIGT\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_HIGTColumn] = value;
                }
            }
            
            /// <summary>
            /// On a row that was accepted earlier, RejectChanges after clearing ESCG_MCI restores
            /// the original string, and this getter returns it again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_MCI {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_MCIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_MCI\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_MCIColumn] = value;
                }
            }
            
            /// <summary>
            /// AcceptChanges after clearing ESCG_MCF makes DBNull the original value too. After
            /// that, RejectChanges cannot bring the old string back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_MCF {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_MCFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_MCF\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_MCFColumn] = value;
                }
            }
            
            /// <summary>
            /// No conversion happens between the stored object and the returned string. Number
            /// format and culture are whatever the writer stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_BDEN\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_BDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_BDEF {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_BDEFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_BDEF\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_BDEFColumn] = value;
                }
            }
            
            /// <summary>
            /// Reading ESCG_DDEN never changes the row. Only the setter and SetESCG_DDENNull alter
            /// RowState.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_DDEN\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_DDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_PDEN {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_PDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_PDEN\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_PDENColumn] = value;
                }
            }
            
            /// <summary>
            /// If the stored object is a string, the cast succeeds and the catch never runs. Only a
            /// value that is not a string reaches the StrongTypingException path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_IVR {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_IVRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_IVR\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_IVRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_SATR {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_SATRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_SATR\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_SATRColumn] = value;
                }
            }
            
            /// <summary>
            /// The setter writes the proposed value directly if an edit is open. Otherwise the
            /// indexer starts and ends its own edit around the assignment, so validation runs at
            /// once.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_LOAD {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_LOADColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_LOAD\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_LOADColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_DRAG {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_DRAGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_DRAG\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_DRAGColumn] = value;
                }
            }
            
            /// <summary>
            /// Same cast-and-rethrow shape as the other optional columns. Anything that inspects
            /// InnerException gets the original InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_PPM {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_PPMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_PPM\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_PPMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_SPRS {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_SPRSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_SPRS\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_SPRSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_SATM {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_SATMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_SATM\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_SATMColumn] = value;
                }
            }
            
            /// <summary>
            /// Every optional getter has the same contract: a string when present, and
            /// StrongTypingException when the cell is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_SINC {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_SINCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_SINC\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_SINCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_SDIF {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_SDIFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_SDIF\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_SDIFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_CELF {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_CELFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_CELF\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_CELFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_BACF {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_BACFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_BACF\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_BACFColumn] = value;
                }
            }
            
            /// <summary>
            /// A stored empty string is returned as "" without an exception. Only DBNull triggers
            /// the rethrow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_BVAL {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_BVALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_BVAL\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_BVALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_SVOL {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_SVOLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_SVOL\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_SVOLColumn] = value;
                }
            }
            
            /// <summary>
            /// ESCG_REM is read the same way as the other optional columns. Text written through
            /// the setter comes back exactly as stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_REM {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_REM\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_METH {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_METH\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_LAB\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableESCG.ESCG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCG_CRED\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.ESCG_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT here reads the ESCG table's column through tableESCG. The ERESRow column
            /// of the same name is a separate DataColumn and is not touched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableESCG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET is the last column property in this class. After it, SAMPRowParent follows
            /// the relation instead of reading a column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableESCG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ESCG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCG.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Looks up the relation named ESCGSAMP in this table's ParentRelations on each access.
            /// GetParentRow then finds the SAMPRow whose key matches this row's child columns, or
            /// returns null when no parent row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    // GetParentRow returns a DataRow. The cast to SAMPRow relies on the relation's
                    // parent table creating SAMPRow instances.
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["ESCGSAMP"])));
                }
                set {
                    // Setting copies the parent's key values into this row's child columns of
                    // ESCGSAMP. The parent must belong to the same DataSet, and passing null sets
                    // those child columns to DBNull.
                    this.SetParentRow(value, this.Table.ParentRelations["ESCGSAMP"]);
                }
            }
            
            /// <summary>
            /// True here means the SPEC_DESC getter will throw StrongTypingException for the same
            /// row version.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableESCG.SPEC_DESCColumn);
            }
            
            /// <summary>
            /// Makes the SPEC_DESC getter throw from now on. Writing any string through the
            /// property undoes this.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableESCG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// No exception is built when the cell is empty, which makes this test cheaper than
            /// calling the getter and catching StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableESCG.SPEC_PREPColumn);
            }
            
            /// <summary>
            /// Because Convert.DBNull is DBNull.Value, both IsSPEC_PREPNull and a comparison with
            /// DBNull.Value recognise what is stored here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableESCG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_TYPENull() {
                return this.IsNull(this.tableESCG.ESCG_TYPEColumn);
            }
            
            /// <summary>
            /// Unlike a raw indexer write, this method always writes DBNull to exactly ESCG_TYPE
            /// and nothing else.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_TYPENull() {
                this[this.tableESCG.ESCG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks only ESCG_CELL. A row can have this cell null while other ESCG cells hold
            /// values, so each optional column needs its own test.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_CELLNull() {
                return this.IsNull(this.tableESCG.ESCG_CELLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_CELLNull() {
                this[this.tableESCG.ESCG_CELLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_CONDNull() {
                return this.IsNull(this.tableESCG.ESCG_CONDColumn);
            }
            
            /// <summary>
            /// Raises ColumnChanging with DBNull as the proposed value. A handler there that throws
            /// stops the cell from being cleared.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_CONDNull() {
                this[this.tableESCG.ESCG_CONDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// A missing value and an empty string are told apart here: only the first returns
            /// true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_SDIANull() {
                return this.IsNull(this.tableESCG.ESCG_SDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_SDIANull() {
                this[this.tableESCG.ESCG_SDIAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_HIGTNull() {
                return this.IsNull(this.tableESCG.ESCG_HIGTColumn);
            }
            
            /// <summary>
            /// After this call, IsESCG_HIGTNull returns true and the ESCG_HIGT getter throws until
            /// a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_HIGTNull() {
                this[this.tableESCG.ESCG_HIGTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_MCINull() {
                return this.IsNull(this.tableESCG.ESCG_MCIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_MCINull() {
                this[this.tableESCG.ESCG_MCIColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Like every null test in this class, this reads the Default version, so results
            /// inside an edit reflect the proposed values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_MCFNull() {
                return this.IsNull(this.tableESCG.ESCG_MCFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_MCFNull() {
                this[this.tableESCG.ESCG_MCFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_BDENNull() {
                return this.IsNull(this.tableESCG.ESCG_BDENColumn);
            }
            
            /// <summary>
            /// On an Added row the state stays Added. On an Unchanged row it becomes Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_BDENNull() {
                this[this.tableESCG.ESCG_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_BDEFNull() {
                return this.IsNull(this.tableESCG.ESCG_BDEFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_BDEFNull() {
                this[this.tableESCG.ESCG_BDEFColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// A Deleted row makes this throw DeletedRowInaccessibleException instead of answering
            /// true or false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_DDENNull() {
                return this.IsNull(this.tableESCG.ESCG_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_DDENNull() {
                this[this.tableESCG.ESCG_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_PDENNull() {
                return this.IsNull(this.tableESCG.ESCG_PDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_PDENNull() {
                this[this.tableESCG.ESCG_PDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_IVRNull() {
                return this.IsNull(this.tableESCG.ESCG_IVRColumn);
            }
            
            /// <summary>
            /// Clearing ESCG_IVR keeps the previous string as the Original version until
            /// AcceptChanges, so GetChanges still reports the row as changed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_IVRNull() {
                this[this.tableESCG.ESCG_IVRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_SATRNull() {
                return this.IsNull(this.tableESCG.ESCG_SATRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_SATRNull() {
                this[this.tableESCG.ESCG_SATRColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Check this before reading ESCG_LOAD when the source may leave the cell empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_LOADNull() {
                return this.IsNull(this.tableESCG.ESCG_LOADColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_LOADNull() {
                this[this.tableESCG.ESCG_LOADColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_DRAGNull() {
                return this.IsNull(this.tableESCG.ESCG_DRAGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_DRAGNull() {
                this[this.tableESCG.ESCG_DRAGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_PPMNull() {
                return this.IsNull(this.tableESCG.ESCG_PPMColumn);
            }
            
            /// <summary>
            /// If the table's AllowDBNull is false for ESCG_PPM, this throws NoNullAllowedException
            /// instead of clearing the cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_PPMNull() {
                this[this.tableESCG.ESCG_PPMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_SPRSNull() {
                return this.IsNull(this.tableESCG.ESCG_SPRSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_SPRSNull() {
                this[this.tableESCG.ESCG_SPRSColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns false for any stored string, including "" and whitespace.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_SATMNull() {
                return this.IsNull(this.tableESCG.ESCG_SATMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_SATMNull() {
                this[this.tableESCG.ESCG_SATMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_SINCNull() {
                return this.IsNull(this.tableESCG.ESCG_SINCColumn);
            }
            
            /// <summary>
            /// Inside BeginEdit the DBNull stays proposed until EndEdit, and CancelEdit restores
            /// the previous string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_SINCNull() {
                this[this.tableESCG.ESCG_SINCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_SDIFNull() {
                return this.IsNull(this.tableESCG.ESCG_SDIFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_SDIFNull() {
                this[this.tableESCG.ESCG_SDIFColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The column object comes from the cached table field, so there is no lookup of the
            /// column by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_CELFNull() {
                return this.IsNull(this.tableESCG.ESCG_CELFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_CELFNull() {
                this[this.tableESCG.ESCG_CELFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_BACFNull() {
                return this.IsNull(this.tableESCG.ESCG_BACFColumn);
            }
            
            /// <summary>
            /// Clears ESCG_BACF on this row only. The other rows of the ESCG table are unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_BACFNull() {
                this[this.tableESCG.ESCG_BACFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_BVALNull() {
                return this.IsNull(this.tableESCG.ESCG_BVALColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_BVALNull() {
                this[this.tableESCG.ESCG_BVALColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Pairs with the ESCG_SVOL getter: true here means that getter would throw
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_SVOLNull() {
                return this.IsNull(this.tableESCG.ESCG_SVOLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_SVOLNull() {
                this[this.tableESCG.ESCG_SVOLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_REMNull() {
                return this.IsNull(this.tableESCG.ESCG_REMColumn);
            }
            
            /// <summary>
            /// ColumnChanged fires after the cell becomes DBNull, so listeners see IsESCG_REMNull
            /// return true inside their handler.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_REMNull() {
                this[this.tableESCG.ESCG_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Check this before reading ESCG_METH to avoid the StrongTypingException path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_METHNull() {
                return this.IsNull(this.tableESCG.ESCG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_METHNull() {
                this[this.tableESCG.ESCG_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when ESCG_LAB holds DBNull. The ESCG_LAB getter would throw for the
            /// same row version in that case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_LABNull() {
                return this.IsNull(this.tableESCG.ESCG_LABColumn);
            }
        }
    }
}

/*
 * Typed row classes of the AGSv4 DataSet expose the columns of the TRAN, TREG, TREM and TRET
 * tables as string properties with IsXNull/SetXNull pairs, each going through the base DataRow
 * indexer with a column object from the row's typed table. TREG, TREM and TRET rows cast their
 * owning table once when built and keep it in a field that every accessor uses. Some getters cast
 * straight to string, so DBNull escapes as InvalidCastException; the rest rethrow it as
 * StrongTypingException, so test IsXNull before reading those. TREG rows reach their SAMP parent
 * and TRET children, and TREM rows their LOCA parent, by relation name on each call.
 */
#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class TRANRow : global::System.Data.DataRow {

            /// <summary>
            /// Returns true only when TRAN_DESC holds DBNull in the row's default version, found
            /// through the tableTRAN column object. An empty string is a real value, so a row
            /// holding "" gives false. Inside BeginEdit the test sees the proposed value, and on a
            /// deleted row DataRow.IsNull throws DeletedRowInaccessibleException instead of
            /// answering.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRAN_DESCNull() {
                return this.IsNull(this.tableTRAN.TRAN_DESCColumn);
            }
            
            /// <summary>
            /// Writes Convert.DBNull, which is DBNull.Value, through the indexer rather than around
            /// it, so ColumnChanging and ColumnChanged fire and the column's own constraints apply;
            /// a column that disallows nulls may reject this. An attached row in state Unchanged
            /// moves to Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRAN_DESCNull() {
                this[this.tableTRAN.TRAN_DESCColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Same DBNull test for TRAN_RECV; because the check is for DBNull and not for text,
            /// whitespace or "" stored in the column still counts as a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRAN_RECVNull() {
                return this.IsNull(this.tableTRAN.TRAN_RECVColumn);
            }
            
            /// <summary>
            /// Clears TRAN_RECV to DBNull as an ordinary edit, so RejectChanges on the row before
            /// AcceptChanges brings the earlier value back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRAN_RECVNull() {
                this[this.tableTRAN.TRAN_RECVColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for TRAN_DLIM through the same tableTRAN column lookup, so the answer
            /// follows whichever record version the row exposes by default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRAN_DLIMNull() {
                return this.IsNull(this.tableTRAN.TRAN_DLIMColumn);
            }
            
            /// <summary>
            /// After this call IsTRAN_DLIMNull returns true until some other value is assigned to
            /// TRAN_DLIM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRAN_DLIMNull() {
                this[this.tableTRAN.TRAN_DLIMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for TRAN_RCON; like the other tests it reads the row and never changes
            /// RowState.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRAN_RCONNull() {
                return this.IsNull(this.tableTRAN.TRAN_RCONColumn);
            }
            
            /// <summary>
            /// Clears TRAN_RCON through the indexer, so a DataView filtering on "TRAN_RCON IS NULL"
            /// will include this row afterwards.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRAN_RCONNull() {
                this[this.tableTRAN.TRAN_RCONColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for TRAN_REM. A row never given a value here reads as null only while
            /// the column's DefaultValue is DBNull, which is the DataColumn default unless the
            /// table sets another.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRAN_REMNull() {
                return this.IsNull(this.tableTRAN.TRAN_REMColumn);
            }
            
            /// <summary>
            /// Clears TRAN_REM to DBNull, raising the same change events as any assignment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRAN_REMNull() {
                this[this.tableTRAN.TRAN_REMColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for this TRAN row's FILE_FSET. TREG and TREM keep their own FILE_FSET
            /// pairs reading their own tables' columns, so this result says nothing about those
            /// tables.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTRAN.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Clears FILE_FSET on this TRAN row only; rows in other tables sharing that column
            /// name are untouched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTRAN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TREGRow : global::System.Data.DataRow {

            /// <summary>
            /// Typed view of this.Table, cast once in the constructor so each accessor reaches
            /// columns such as LOCA_IDColumn without casting again; a DataRow never changes tables,
            /// so the cached reference stays right for the row's whole life.
            /// </summary>
            private TREGDataTable tableTREG;

            /// <summary>
            /// Internal, so only code in this assembly builds TREG rows, through a DataRowBuilder
            /// that a DataTable supplies. If that table is not a TREGDataTable, the cast throws
            /// InvalidCastException and no row comes into being.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TREGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTREG = ((TREGDataTable)(this.Table));
            }

            /// <summary>
            /// Plain cast with no try/catch, and TREGRow has no IsLOCA_IDNull, so a DBNull here
            /// escapes as InvalidCastException instead of StrongTypingException. SAMP_TOP,
            /// SAMP_REF, SAMP_TYPE, SAMP_ID, SPEC_REF and SPEC_DPTH follow the same rule.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableTREG.LOCA_IDColumn]));
                }
                // Assignment goes through the DataRow indexer, so the column's MaxLength, ReadOnly
                // and AllowDBNull settings are checked and ColumnChanging and ColumnChanged fire
                // before the value sticks.
                set {
                    this[this.tableTREG.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Held as text, so equality and sorting are by string: "1.5" and "1.50" are different
            /// values here although they read the same as numbers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    // A DBNull in SAMP_TOP makes this cast throw InvalidCastException straight to
                    // the caller.
                    return ((string)(this[this.tableTREG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableTREG.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Another plain-cast getter with no null test method; a caller that may meet DBNull
            /// can guard with the row's IsNull on the column before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableTREG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableTREG.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TYPE comes back exactly as stored, with no trimming, case change or format
            /// check in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableTREG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableTREG.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_ID applies no length or format rule of its own; any limit comes from the
            /// column's MaxLength, which the indexer setter enforces.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableTREG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableTREG.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_REF uses the same unguarded cast, so reading it on a row where it holds DBNull
            /// throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableTREG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableTREG.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_DPTH is a string like SAMP_TOP, so any arithmetic on it needs an explicit parse
            /// by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableTREG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableTREG.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// On DBNull the string cast throws InvalidCastException; the catch rethrows it as
            /// StrongTypingException naming the column and table, with the original as
            /// InnerException. Every getter from here to FILE_FSET uses this pattern and has an
            /// IsXNull/SetXNull pair further down.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableTREG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'TREG\' is DBNull.", e);
                    }
                }
                // Any non-null string, "" included, is stored as a real value; only
                // SetSPEC_DESCNull returns the column to DBNull.
                set {
                    this[this.tableTREG.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// Reading SPEC_PREP while IsSPEC_PREPNull is true throws StrongTypingException, so
            /// guard reads with that test.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        // Only InvalidCastException is caught, so any other failure from the
                        // indexer, such as on a deleted row, reaches the caller unchanged.
                        return ((string)(this[this.tableTREG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded read for TREG_TYPE; a caller catching StrongTypingException can still
            /// reach the original InvalidCastException through InnerException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_TYPE\' in table \'TREG\' is DBNull.", e);
                    }
                }
                // Writes go through the indexer like all setters here, so assigning the value
                // already held still raises the change events.
                set {
                    this[this.tableTREG.TREG_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_COND, throwing StrongTypingException when the column holds
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_COND {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_COND\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_CONDColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_COH; the value is text, so no unit or numeric check happens in
            /// this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_COH {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_COHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_COH\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_COHColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_PHI, stored and returned as a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_PHI {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_PHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_PHI\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_PHIColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_FCR; pair it with IsTREG_FCRNull when the column may be empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_FCR {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_FCRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_FCR\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_FCRColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_REM, returned exactly as stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_REM {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_REM\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_METH {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_METH\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_LAB\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREG_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TREG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREG_CRED\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TREG_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TEST_STAT; the message and exception type match the other guarded
            /// getters, so one catch handles them all.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableTREG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of this TREG row's FILE_FSET, independent of the FILE_FSET columns in
            /// TRAN and TREM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTREG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TREG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREG.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigation to the parent SAMP row through the relation named TREGSAMP, resolved by
            /// name on every get and set rather than cached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    // GetParentRow returns null when no SAMP row holds matching key values, so
                    // callers check the result before using it. The cast to SAMPRow holds only
                    // while the parent table creates SAMPRow instances.
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["TREGSAMP"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's columns of the
                    // relation; passing null writes DBNull into those columns instead.
                    this.SetParentRow(value, this.Table.ParentRelations["TREGSAMP"]);
                }
            }

            /// <summary>
            /// DBNull test for SPEC_DESC; call it before the SPEC_DESC getter to avoid
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableTREG.SPEC_DESCColumn);
            }
            
            /// <summary>
            /// Clears SPEC_DESC; the getter throws from then on until a new value is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableTREG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the SPEC_PREP getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableTREG.SPEC_PREPColumn);
            }
            
            /// <summary>
            /// Clears SPEC_PREP to DBNull through the indexer, marking an attached Unchanged row as
            /// Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableTREG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_TYPE getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_TYPENull() {
                return this.IsNull(this.tableTREG.TREG_TYPEColumn);
            }
            
            /// <summary>
            /// Clears TREG_TYPE to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_TYPENull() {
                this[this.tableTREG.TREG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_COND getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_CONDNull() {
                return this.IsNull(this.tableTREG.TREG_CONDColumn);
            }
            
            /// <summary>
            /// Clears TREG_COND to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_CONDNull() {
                this[this.tableTREG.TREG_CONDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_COH getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_COHNull() {
                return this.IsNull(this.tableTREG.TREG_COHColumn);
            }
            
            /// <summary>
            /// Clears TREG_COH to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_COHNull() {
                this[this.tableTREG.TREG_COHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_PHI getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_PHINull() {
                return this.IsNull(this.tableTREG.TREG_PHIColumn);
            }
            
            /// <summary>
            /// Clears TREG_PHI to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_PHINull() {
                this[this.tableTREG.TREG_PHIColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_FCR getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_FCRNull() {
                return this.IsNull(this.tableTREG.TREG_FCRColumn);
            }
            
            /// <summary>
            /// Clears TREG_FCR to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_FCRNull() {
                this[this.tableTREG.TREG_FCRColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_REM getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_REMNull() {
                return this.IsNull(this.tableTREG.TREG_REMColumn);
            }
            
            /// <summary>
            /// Clears TREG_REM to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_REMNull() {
                this[this.tableTREG.TREG_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_METH getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_METHNull() {
                return this.IsNull(this.tableTREG.TREG_METHColumn);
            }
            
            /// <summary>
            /// Clears TREG_METH to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_METHNull() {
                this[this.tableTREG.TREG_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_LAB getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_LABNull() {
                return this.IsNull(this.tableTREG.TREG_LABColumn);
            }
            
            /// <summary>
            /// Clears TREG_LAB to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_LABNull() {
                this[this.tableTREG.TREG_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREG_CRED getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREG_CREDNull() {
                return this.IsNull(this.tableTREG.TREG_CREDColumn);
            }
            
            /// <summary>
            /// Clears TREG_CRED to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREG_CREDNull() {
                this[this.tableTREG.TREG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TEST_STAT getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableTREG.TEST_STATColumn);
            }
            
            /// <summary>
            /// Clears TEST_STAT to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableTREG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for this TREG row's FILE_FSET column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTREG.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Clears FILE_FSET on this TREG row to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTREG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Collects the TRET rows linked to this row through the relation named TRETTREG,
            /// looked up on every call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRETRow[] GetTRETRows() {
                // The ChildRelations indexer returns null for an unknown name rather than
                // throwing, so this branch keeps the method usable when the DataSet lacks that
                // relation.
                if ((this.Table.ChildRelations["TRETTREG"] == null)) {
                    // Returns a fresh zero-length array, never null, so callers can loop over the
                    // result without a null check.
                    return new TRETRow[0];
                }
                else {
                    // GetChildRows returns the TRET rows whose relation columns match this row's:
                    // three matches give length 3, none give length 0. The cast needs the array's
                    // runtime type to be TRETRow[], not just DataRow[].
                    return ((TRETRow[])(this.GetChildRows(this.Table.ChildRelations["TRETTREG"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TREMRow : global::System.Data.DataRow {

            /// <summary>
            /// Typed view of this.Table set once in the constructor; every TREM accessor reads its
            /// column objects from here.
            /// </summary>
            private TREMDataTable tableTREM;

            /// <summary>
            /// Built only through a DataRowBuilder; if the owning table is not a TREMDataTable, the
            /// cast throws and no row is created.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TREMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTREM = ((TREMDataTable)(this.Table));
            }

            /// <summary>
            /// Plain cast with no IsLOCA_IDNull in TREMRow, so DBNull here surfaces as
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableTREM.LOCA_IDColumn]));
                }
                set {
                    this[this.tableTREM.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed as string, so whatever text is stored comes back unchanged; no parsing or
            /// conversion happens. DBNull fails the cast the same way as LOCA_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREM_DTIM {
                get {
                    return ((string)(this[this.tableTREM.TREM_DTIMColumn]));
                }
                set {
                    this[this.tableTREM.TREM_DTIMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read: DBNull in TREM_COMP becomes StrongTypingException, with the
            /// InvalidCastException kept as InnerException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREM_COMP {
                get {
                    try {
                        return ((string)(this[this.tableTREM.TREM_COMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREM_COMP\' in table \'TREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREM.TREM_COMPColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREM_REM; test IsTREM_REMNull first when the value may be missing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREM_REM {
                get {
                    try {
                        return ((string)(this[this.tableTREM.TREM_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREM_REM\' in table \'TREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREM.TREM_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TREM_DURN, returned as text, so any numeric use needs parsing by the
            /// caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TREM_DURN {
                get {
                    try {
                        return ((string)(this[this.tableTREM.TREM_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TREM_DURN\' in table \'TREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREM.TREM_DURNColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of this TREM row's FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTREM.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTREM.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent navigation through the relation named TREMLOCA; the getter returns null when
            /// no LOCA row matches, and the setter copies the given row's key values into this row,
            /// or writes DBNull when given null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    // The cast to LOCARow succeeds only while the parent table produces LOCARow
                    // instances.
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["TREMLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TREMLOCA"]);
                }
            }

            /// <summary>
            /// DBNull test guarding the TREM_COMP getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREM_COMPNull() {
                return this.IsNull(this.tableTREM.TREM_COMPColumn);
            }
            
            /// <summary>
            /// Clears TREM_COMP to DBNull through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREM_COMPNull() {
                this[this.tableTREM.TREM_COMPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREM_REM getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREM_REMNull() {
                return this.IsNull(this.tableTREM.TREM_REMColumn);
            }
            
            /// <summary>
            /// Clears TREM_REM to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREM_REMNull() {
                this[this.tableTREM.TREM_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test guarding the TREM_DURN getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTREM_DURNNull() {
                return this.IsNull(this.tableTREM.TREM_DURNColumn);
            }
            
            /// <summary>
            /// Clears TREM_DURN to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTREM_DURNNull() {
                this[this.tableTREM.TREM_DURNColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for this TREM row's FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTREM.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Clears FILE_FSET on this TREM row to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTREM.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TRETRow : global::System.Data.DataRow {

            /// <summary>
            /// Typed view of this.Table cached by the constructor, used by every TRET accessor to
            /// reach its columns.
            /// </summary>
            private TRETDataTable tableTRET;

            /// <summary>
            /// A TRET row comes only from a DataRowBuilder whose table is a TRETDataTable; any
            /// other table makes this cast throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TRETRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTRET = ((TRETDataTable)(this.Table));
            }

            /// <summary>
            /// Plain cast: DBNull in LOCA_ID throws InvalidCastException, not
            /// StrongTypingException. The same holds for every getter through TRET_TESN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableTRET.LOCA_IDColumn]));
                }
                set {
                    this[this.tableTRET.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Text like its TREG counterpart, so matching against TREG rows compares strings
            /// exactly: "2.0" does not equal "2".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableTRET.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableTRET.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read of SAMP_REF.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableTRET.SAMP_REFColumn]));
                }
                set {
                    this[this.tableTRET.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read of SAMP_TYPE, returned exactly as stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableTRET.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableTRET.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read of SAMP_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableTRET.SAMP_IDColumn]));
                }
                set {
                    this[this.tableTRET.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read of SPEC_REF.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableTRET.SPEC_REFColumn]));
                }
                set {
                    this[this.tableTRET.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read of SPEC_DPTH; any arithmetic needs a parse by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableTRET.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableTRET.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// Last of the unguarded getters; DBNull in TRET_TESN fails the cast with
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_TESN {
                get {
                    return ((string)(this[this.tableTRET.TRET_TESNColumn]));
                }
                set {
                    this[this.tableTRET.TRET_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// From here to TRET_MODE each getter turns the DBNull cast failure into
            /// StrongTypingException naming the column and table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_SDIA {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_SDIA\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_SDIAColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_LEN, returned as text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_LEN {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_LENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_LEN\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_LENColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_MC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_MC {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_MC\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_MCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_FMC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_FMC {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_FMCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_FMC\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_FMCColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_BDEN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_BDEN\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_BDENColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_DDEN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_DDEN\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_DDENColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_SAT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_SAT {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_SATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_SAT\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_SATColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_CONS.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_CONS {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_CONSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_CONS\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_CONSColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_CONP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_CONP {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_CONPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_CONP\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_CONPColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_CELL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_CELL {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_CELLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_CELL\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_CELLColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_PWPI.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_PWPI {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_PWPIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_PWPI\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_PWPIColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_STRR.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_STRR {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_STRRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_STRR\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_STRRColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_STRN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_STRN {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_STRNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_STRN\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_STRNColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_DEVF.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_DEVF {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_DEVFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_DEVF\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_DEVFColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_PWPF.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_PWPF {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_PWPFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_PWPF\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_PWPFColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_STV.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_STV {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_STVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_STV\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_STVColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of TRET_MODE; like every setter here, its setter goes through the
            /// indexer, so column constraints and change events apply.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRET_MODE {
                get {
                    try {
                        return ((string)(this[this.tableTRET.TRET_MODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRET_MODE\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.TRET_MODEColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

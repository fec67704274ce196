/*
 * Typed row classes for three tables of the AGSv4 data set (RPLT, RSCH and RSHR), each wrapping a
 * DataRow so callers read and write cells as string properties instead of indexing by column.
 * Every accessor uses the row's cached table reference to pick the DataColumn, then goes through
 * the DataRow indexer, so values live in the underlying DataTable and edits follow its
 * row-version, event and constraint rules. For nullable columns, a getter turns the failed cast of
 * DBNull into a StrongTypingException, and a matching pair of methods tests for DBNull or stores
 * it, so callers test before reading. Each row class also reaches its parent SAMP row through a
 * relation looked up by name on its table.
 */
namespace Cydaria.AGS.ags {
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RPLTRow : global::System.Data.DataRow {
            /// <summary>
            /// Read-write access to the RPLT_METH cell of this row. The getter never returns null
            /// for an empty cell; it throws, so callers check IsRPLT_METHNull before reading when
            /// the value may be absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RPLT_METH {
                get {
                    try {
                        // Resolves the column through tableRPLT and casts the stored object. When
                        // the cell holds DBNull.Value, the cast to string fails with
                        // InvalidCastException, and that failure is the path into the catch below.
                        return ((string)(this[this.tableRPLT.RPLT_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows the cast failure as a StrongTypingException naming the column
                        // and table, with the original exception kept as the inner exception for
                        // diagnosis.
                        throw new global::System.Data.StrongTypingException("The value for column \'RPLT_METH\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    // Writes through the DataRow indexer, so the new value becomes the row's
                    // current version, the table's column-change events fire, and the column's
                    // constraints are checked. An empty cell is written by SetRPLT_METHNull, which
                    // stores DBNull.
                    this[this.tableRPLT.RPLT_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read and write pattern as RPLT_METH, for the RPLT_LAB cell: a string on
            /// success, a StrongTypingException when the cell is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RPLT_LAB {
                get {
                    try {
                        // A non-string, non-DBNull object in this column would also fail the cast
                        // and be reported by the catch as DBNull, because the catch does not tell
                        // the two cases apart.
                        return ((string)(this[this.tableRPLT.RPLT_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RPLT_LAB\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                // Assigning here marks an unchanged row as modified. A caller that must leave row
                // state alone checks the current value first.
                set {
                    this[this.tableRPLT.RPLT_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// Wraps the RPLT_CRED cell in the same way. IsRPLT_CREDNull is the guard for reading
            /// without an exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RPLT_CRED {
                get {
                    try {
                        // Follows the same cast-and-catch path as the other nullable getters in
                        // this class. Only InvalidCastException is caught, so any other failure
                        // from the indexer reaches the caller unchanged.
                        return ((string)(this[this.tableRPLT.RPLT_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RPLT_CRED\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                // Goes through tableRPLT.RPLT_CREDColumn, so the column object and not its name
                // selects the cell. Renaming the column in the schema does not break this line.
                set {
                    this[this.tableRPLT.RPLT_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT accessor for RPLT rows. RSCHRow and RSHRRow have identically named
            /// properties that read their own tables.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        // Casts the TEST_STAT cell. DBNull here ends in the StrongTypingException
                        // below.
                        return ((string)(this[this.tableRPLT.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                // Stores the value as given, without trimming, case change or validation beyond
                // what the DataColumn itself enforces.
                set {
                    this[this.tableRPLT.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET accessor for RPLT rows. Like the others it throws on DBNull, and
            /// IsFILE_FSETNull is the check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        // Casts the FILE_FSET cell to string. The catch below turns the DBNull
                        // case into a typed exception.
                        return ((string)(this[this.tableRPLT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    // Assignment goes through the indexer, so a read-only column or a failing
                    // constraint throws here, not later.
                    this[this.tableRPLT.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates from this RPLT row to its owning SAMP row through the relation this table
            /// registers under the name RPLTSAMP. The name is a string looked up at run time, so it
            /// must match the relation's name exactly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.SAMPRow SAMPRowParent {
                get {
                    // GetParentRow matches this row's child key values against the parent table
                    // and returns null when no SAMP row has those values. Callers therefore test
                    // the result before use, and changing key cells can change which parent is
                    // found.
                    return ((AGSv4.SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RPLTSAMP"])));
                }
                set {
                    // SetParentRow copies the given SAMP row's key values into this row's child
                    // key columns, which repoints the row to that parent. The parent has to belong
                    // to the table on the parent side of the relation.
                    this.SetParentRow(value, this.Table.ParentRelations["RPLTSAMP"]);
                }
            }
            
            /// <summary>
            /// True when the SPEC_DESC cell of the current row version holds DBNull. This is the
            /// guard to call before reading the matching property so the StrongTypingException is
            /// avoided.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                // DataRow.IsNull compares against DBNull, not against an empty string; a cell
                // holding "" reports false here.
                return this.IsNull(this.tableRPLT.SPEC_DESCColumn);
            }
            
            /// <summary>
            /// Clears SPEC_DESC by storing DBNull rather than null or an empty string, which is the
            /// form IsSPEC_DESCNull detects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                // Convert.DBNull is the same object as DBNull.Value. Because the write goes
                // through the indexer, a column that disallows nulls throws here.
                this[this.tableRPLT.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the SPEC_PREP cell. It pairs with SetSPEC_PREPNull below and follows
            /// the same DBNull convention as every other Is/Set pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRPLT.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                // Writing DBNull changes row state like any other assignment, so an unchanged row
                // becomes modified.
                this[this.tableRPLT.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RPLT_PLS. It reads the current version, so a pending edit that cleared
            /// the cell already counts as null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_PLSNull() {
                return this.IsNull(this.tableRPLT.RPLT_PLSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_PLSNull() {
                // Stores DBNull in RPLT_PLS. Afterwards IsRPLT_PLSNull returns true until a string
                // is assigned again.
                this[this.tableRPLT.RPLT_PLSColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RPLT_PLSI, through the same IsNull call as the other helpers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_PLSINull() {
                return this.IsNull(this.tableRPLT.RPLT_PLSIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_PLSINull() {
                // Stores DBNull in RPLT_PLSI, making the cell empty in the sense that
                // IsRPLT_PLSINull checks.
                this[this.tableRPLT.RPLT_PLSIColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RPLT_PLTF. It returns a bool and never throws for an empty cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_PLTFNull() {
                return this.IsNull(this.tableRPLT.RPLT_PLTFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_PLTFNull() {
                // Stores DBNull in RPLT_PLTF. It can throw if that column disallows nulls.
                this[this.tableRPLT.RPLT_PLTFColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RPLT_MC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_MCNull() {
                return this.IsNull(this.tableRPLT.RPLT_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_MCNull() {
                // Stores DBNull in RPLT_MC, through the indexer and its change events.
                this[this.tableRPLT.RPLT_MCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RPLT_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_REMNull() {
                return this.IsNull(this.tableRPLT.RPLT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_REMNull() {
                // Stores DBNull in RPLT_REM.
                this[this.tableRPLT.RPLT_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the RPLT_METH property: when this returns false the getter's cast
            /// succeeds, provided the column holds strings.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_METHNull() {
                return this.IsNull(this.tableRPLT.RPLT_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_METHNull() {
                // Empties RPLT_METH. A later read of the RPLT_METH property then throws
                // StrongTypingException.
                this[this.tableRPLT.RPLT_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the RPLT_LAB property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_LABNull() {
                return this.IsNull(this.tableRPLT.RPLT_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_LABNull() {
                // Empties RPLT_LAB; the RPLT_LAB getter throws until a value is set again.
                this[this.tableRPLT.RPLT_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the RPLT_CRED property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRPLT_CREDNull() {
                return this.IsNull(this.tableRPLT.RPLT_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRPLT_CREDNull() {
                // Empties RPLT_CRED with DBNull.
                this[this.tableRPLT.RPLT_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the TEST_STAT property of RPLT rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRPLT.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // Empties TEST_STAT in this RPLT row only; the same-named cells in RSCH or RSHR
                // rows are separate.
                this[this.tableRPLT.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the FILE_FSET property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRPLT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Empties FILE_FSET with DBNull.
                this[this.tableRPLT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RSCHRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning RSCH table, set once in the constructor. It gives
            /// every accessor the typed column properties without casting Table on each call.
            /// </summary>
            private RSCHDataTable tableRSCH;
            
            /// <summary>
            /// Internal, so rows are created by the table (for example through its row-building
            /// path with a DataRowBuilder) and not by outside callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RSCHRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast holds because the builder binds the row to the table that created it.
                // If a row were built for another table type, this cast would throw at
                // construction.
                this.tableRSCH = ((RSCHDataTable)(this.Table));
            }
            
            /// <summary>
            /// Key-like RSCH column read without a try/catch. A DBNull here surfaces as a raw
            /// InvalidCastException, not a StrongTypingException, and this class has no
            /// IsLOCA_IDNull helper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // Direct cast of the LOCA_ID cell. It succeeds for any stored string,
                    // including an empty one.
                    return ((string)(this[this.tableRSCH.LOCA_IDColumn]));
                }
                set {
                    // Changing LOCA_ID can change which SAMP row SAMPRowParent finds, if this
                    // column takes part in the RSCHSAMP relation's keys.
                    this[this.tableRSCH.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TOP is held and returned as a string. No numeric parsing or rounding happens
            /// here, so comparisons by value need conversion by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    // Unguarded cast. DBNull throws InvalidCastException straight to the caller.
                    return ((string)(this[this.tableRSCH.SAMP_TOPColumn]));
                }
                set {
                    // Stored exactly as given; for example "1.50" and "1.5" stay distinct strings.
                    this[this.tableRSCH.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_REF accessor without null handling, like the other columns read without a
            /// try/catch in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    // Unguarded cast of SAMP_REF.
                    return ((string)(this[this.tableRSCH.SAMP_REFColumn]));
                }
                set {
                    // Written through the indexer, so constraints on the column, such as a unique
                    // key, are checked at assignment.
                    this[this.tableRSCH.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TYPE accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    // Unguarded cast of SAMP_TYPE.
                    return ((string)(this[this.tableRSCH.SAMP_TYPEColumn]));
                }
                set {
                    // Writes SAMP_TYPE through the indexer.
                    this[this.tableRSCH.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_ID accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    // Unguarded cast of SAMP_ID.
                    return ((string)(this[this.tableRSCH.SAMP_IDColumn]));
                }
                set {
                    // Writes SAMP_ID through the indexer.
                    this[this.tableRSCH.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_REF accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    // Unguarded cast of SPEC_REF.
                    return ((string)(this[this.tableRSCH.SPEC_REFColumn]));
                }
                set {
                    // Writes SPEC_REF through the indexer.
                    this[this.tableRSCH.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_DPTH accessor without null handling. Like SAMP_TOP, it is a string and is not
            /// converted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    // Unguarded cast of SPEC_DPTH.
                    return ((string)(this[this.tableRSCH.SPEC_DPTHColumn]));
                }
                set {
                    // Writes SPEC_DPTH through the indexer.
                    this[this.tableRSCH.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// From here on the RSCH columns are nullable: each getter turns a DBNull cast failure
            /// into StrongTypingException, and an IsXNull / SetXNull pair appears further down.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        // Casts the SPEC_DESC cell. The catch runs when it holds DBNull.
                        return ((string)(this[this.tableRSCH.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Names table RSCH in the message, so a failure can be told apart from the
                        // same column on RSHR.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_PREP accessor, guarded by IsSPEC_PREPNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        // Cast of SPEC_PREP, caught below when it is DBNull.
                        return ((string)(this[this.tableRSCH.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// RSCH_SCHV accessor, guarded by IsRSCH_SCHVNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSCH_SCHV {
                get {
                    try {
                        // Cast of RSCH_SCHV; DBNull leads to the catch.
                        return ((string)(this[this.tableRSCH.RSCH_SCHVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSCH_SCHV\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.RSCH_SCHVColumn] = value;
                }
            }
            
            /// <summary>
            /// RSCH_AXIS accessor, guarded by IsRSCH_AXISNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSCH_AXIS {
                get {
                    try {
                        // Cast of RSCH_AXIS.
                        return ((string)(this[this.tableRSCH.RSCH_AXISColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSCH_AXIS\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.RSCH_AXISColumn] = value;
                }
            }
            
            /// <summary>
            /// RSCH_CLAM accessor, guarded by IsRSCH_CLAMNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSCH_CLAM {
                get {
                    try {
                        // Cast of RSCH_CLAM.
                        return ((string)(this[this.tableRSCH.RSCH_CLAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSCH_CLAM\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.RSCH_CLAMColumn] = value;
                }
            }
            
            /// <summary>
            /// RSCH_REM accessor, guarded by IsRSCH_REMNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSCH_REM {
                get {
                    try {
                        // Cast of RSCH_REM.
                        return ((string)(this[this.tableRSCH.RSCH_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSCH_REM\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.RSCH_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// RSCH_METH accessor, guarded by IsRSCH_METHNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSCH_METH {
                get {
                    try {
                        // Cast of RSCH_METH.
                        return ((string)(this[this.tableRSCH.RSCH_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSCH_METH\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.RSCH_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// RSCH_LAB accessor, guarded by IsRSCH_LABNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSCH_LAB {
                get {
                    try {
                        // Cast of RSCH_LAB.
                        return ((string)(this[this.tableRSCH.RSCH_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSCH_LAB\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.RSCH_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// RSCH_CRED accessor, guarded by IsRSCH_CREDNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSCH_CRED {
                get {
                    try {
                        // Cast of RSCH_CRED.
                        return ((string)(this[this.tableRSCH.RSCH_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSCH_CRED\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.RSCH_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT for RSCH rows, with its own IsTEST_STATNull guard in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        // Cast of TEST_STAT from the RSCH table.
                        return ((string)(this[this.tableRSCH.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET for RSCH rows, guarded by IsFILE_FSETNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        // Cast of FILE_FSET from the RSCH table.
                        return ((string)(this[this.tableRSCH.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RSCH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSCH.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent SAMP row of this RSCH row, found through the relation named RSCHSAMP on this
            /// table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.SAMPRow SAMPRowParent {
                get {
                    // Returns null when no SAMP row carries matching key values, for example after
                    // the key cells of this row are edited to values no SAMP row has.
                    return ((AGSv4.SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RSCHSAMP"])));
                }
                set {
                    // Repoints this row by copying the given SAMP row's key values into its child
                    // key columns.
                    this.SetParentRow(value, this.Table.ParentRelations["RSCHSAMP"]);
                }
            }
            
            /// <summary>
            /// True when SPEC_DESC holds DBNull. Checking this first avoids the
            /// StrongTypingException from the property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRSCH.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                // Clears SPEC_DESC with DBNull through the indexer; a column that disallows nulls
                // throws.
                this[this.tableRSCH.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SPEC_PREP.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRSCH.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                // Clears SPEC_PREP.
                this[this.tableRSCH.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSCH_SCHV.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSCH_SCHVNull() {
                return this.IsNull(this.tableRSCH.RSCH_SCHVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSCH_SCHVNull() {
                // Clears RSCH_SCHV.
                this[this.tableRSCH.RSCH_SCHVColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSCH_AXIS.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSCH_AXISNull() {
                return this.IsNull(this.tableRSCH.RSCH_AXISColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSCH_AXISNull() {
                // Clears RSCH_AXIS.
                this[this.tableRSCH.RSCH_AXISColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSCH_CLAM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSCH_CLAMNull() {
                return this.IsNull(this.tableRSCH.RSCH_CLAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSCH_CLAMNull() {
                // Clears RSCH_CLAM.
                this[this.tableRSCH.RSCH_CLAMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSCH_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSCH_REMNull() {
                return this.IsNull(this.tableRSCH.RSCH_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSCH_REMNull() {
                // Clears RSCH_REM.
                this[this.tableRSCH.RSCH_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSCH_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSCH_METHNull() {
                return this.IsNull(this.tableRSCH.RSCH_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSCH_METHNull() {
                // Clears RSCH_METH.
                this[this.tableRSCH.RSCH_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSCH_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSCH_LABNull() {
                return this.IsNull(this.tableRSCH.RSCH_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSCH_LABNull() {
                // Clears RSCH_LAB.
                this[this.tableRSCH.RSCH_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSCH_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSCH_CREDNull() {
                return this.IsNull(this.tableRSCH.RSCH_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSCH_CREDNull() {
                // Clears RSCH_CRED.
                this[this.tableRSCH.RSCH_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for TEST_STAT on this RSCH row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRSCH.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // Clears TEST_STAT on this RSCH row.
                this[this.tableRSCH.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRSCH.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Clears FILE_FSET. This is the last helper of RSCHRow.
                this[this.tableRSCH.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RSHRRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning RSHR table, set once in the constructor and used by
            /// every accessor below.
            /// </summary>
            private RSHRDataTable tableRSHR;
            
            /// <summary>
            /// Internal constructor; RSHR rows come only from their table, which supplies the
            /// DataRowBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RSHRRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Cast to RSHRDataTable; it succeeds because the builder binds the row to the
                // table that created it.
                this.tableRSHR = ((RSHRDataTable)(this.Table));
            }
            
            /// <summary>
            /// Same layout as RSCHRow: seven leading columns read with a plain cast and no null
            /// helpers, followed by nullable columns with guarded getters.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // Unguarded cast: DBNull throws InvalidCastException directly.
                    return ((string)(this[this.tableRSHR.LOCA_IDColumn]));
                }
                set {
                    // Editing LOCA_ID can change the result of SAMPRowParent, if this column takes
                    // part in the RSHRSAMP relation's keys.
                    this[this.tableRSHR.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TOP kept as a string with no numeric conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    // Unguarded cast of SAMP_TOP.
                    return ((string)(this[this.tableRSHR.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRSHR.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_REF accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    // Unguarded cast of SAMP_REF.
                    return ((string)(this[this.tableRSHR.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRSHR.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_TYPE accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    // Unguarded cast of SAMP_TYPE.
                    return ((string)(this[this.tableRSHR.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRSHR.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_ID accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    // Unguarded cast of SAMP_ID.
                    return ((string)(this[this.tableRSHR.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRSHR.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_REF accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    // Unguarded cast of SPEC_REF.
                    return ((string)(this[this.tableRSHR.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRSHR.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_DPTH accessor without null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    // Unguarded cast of SPEC_DPTH.
                    return ((string)(this[this.tableRSHR.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRSHR.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// First nullable RSHR column. The getter wraps the DBNull cast failure, and
            /// IsSPEC_DESCNull is the guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        // Cast of SPEC_DESC, caught below when it is DBNull.
                        return ((string)(this[this.tableRSHR.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message names table RSHR, which tells it apart from the RSCH and
                        // RPLT versions of this column.
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            /// SPEC_PREP accessor, guarded by IsSPEC_PREPNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRSHR.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            /// RSHR_SHOR accessor, guarded by IsRSHR_SHORNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSHR_SHOR {
                get {
                    try {
                        // Cast of RSHR_SHOR.
                        return ((string)(this[this.tableRSHR.RSHR_SHORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSHR_SHOR\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.RSHR_SHORColumn] = value;
                }
            }
            
            /// <summary>
            /// RSHR_AXIS accessor, guarded by IsRSHR_AXISNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSHR_AXIS {
                get {
                    try {
                        // Cast of RSHR_AXIS.
                        return ((string)(this[this.tableRSHR.RSHR_AXISColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSHR_AXIS\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.RSHR_AXISColumn] = value;
                }
            }
            
            /// <summary>
            /// RSHR_NUM is returned as a string like every other column here. Any count or number
            /// it holds needs parsing by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSHR_NUM {
                get {
                    try {
                        // Cast of RSHR_NUM; DBNull leads to the catch.
                        return ((string)(this[this.tableRSHR.RSHR_NUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSHR_NUM\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.RSHR_NUMColumn] = value;
                }
            }
            
            /// <summary>
            /// RSHR_REM accessor, guarded by IsRSHR_REMNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSHR_REM {
                get {
                    try {
                        return ((string)(this[this.tableRSHR.RSHR_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSHR_REM\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.RSHR_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// RSHR_METH accessor, guarded by IsRSHR_METHNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSHR_METH {
                get {
                    try {
                        return ((string)(this[this.tableRSHR.RSHR_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSHR_METH\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.RSHR_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// RSHR_LAB accessor, guarded by IsRSHR_LABNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSHR_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRSHR.RSHR_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSHR_LAB\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.RSHR_LABColumn] = value;
                }
            }
            
            /// <summary>
            /// RSHR_CRED accessor, guarded by IsRSHR_CREDNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RSHR_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRSHR.RSHR_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSHR_CRED\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.RSHR_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT for RSHR rows, guarded by this class's IsTEST_STATNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRSHR.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET for RSHR rows, guarded by IsFILE_FSETNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRSHR.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RSHR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRSHR.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent SAMP row of this RSHR row, through the relation named RSHRSAMP on this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AGSv4.SAMPRow SAMPRowParent {
                get {
                    // Returns null when no SAMP row matches this row's key values.
                    return ((AGSv4.SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RSHRSAMP"])));
                }
                set {
                    // Repoints this row to the given SAMP row by copying that row's key values
                    // into this row's child key columns.
                    this.SetParentRow(value, this.Table.ParentRelations["RSHRSAMP"]);
                }
            }
            
            /// <summary>
            /// True when SPEC_DESC holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRSHR.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                // Clears SPEC_DESC with DBNull through the indexer.
                this[this.tableRSHR.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRSHR.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableRSHR.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSHR_SHOR.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSHR_SHORNull() {
                return this.IsNull(this.tableRSHR.RSHR_SHORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSHR_SHORNull() {
                // Clears RSHR_SHOR.
                this[this.tableRSHR.RSHR_SHORColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSHR_AXIS.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSHR_AXISNull() {
                return this.IsNull(this.tableRSHR.RSHR_AXISColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSHR_AXISNull() {
                // Clears RSHR_AXIS.
                this[this.tableRSHR.RSHR_AXISColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSHR_NUM. An empty string is not null here; only DBNull is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSHR_NUMNull() {
                return this.IsNull(this.tableRSHR.RSHR_NUMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSHR_NUMNull() {
                // Clears RSHR_NUM.
                this[this.tableRSHR.RSHR_NUMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSHR_REM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSHR_REMNull() {
                return this.IsNull(this.tableRSHR.RSHR_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSHR_REMNull() {
                // Clears RSHR_REM.
                this[this.tableRSHR.RSHR_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSHR_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSHR_METHNull() {
                return this.IsNull(this.tableRSHR.RSHR_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSHR_METHNull() {
                // Clears RSHR_METH.
                this[this.tableRSHR.RSHR_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSHR_LAB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSHR_LABNull() {
                return this.IsNull(this.tableRSHR.RSHR_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSHR_LABNull() {
                // Clears RSHR_LAB.
                this[this.tableRSHR.RSHR_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for RSHR_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSHR_CREDNull() {
                return this.IsNull(this.tableRSHR.RSHR_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSHR_CREDNull() {
                // Clears RSHR_CRED.
                this[this.tableRSHR.RSHR_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for TEST_STAT on this RSHR row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRSHR.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                // Clears TEST_STAT on this RSHR row.
                this[this.tableRSHR.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRSHR.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                // Clears FILE_FSET. After this, reading the FILE_FSET property throws
                // StrongTypingException until a string is assigned.
                this[this.tableRSHR.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

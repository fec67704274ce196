/*
 * Typed row classes give per-column string access to rows of several DataTables in the AGSv4
 * DataSet. Each row keeps a reference to its typed table so that accessors index by DataColumn
 * objects instead of by column name. Columns whose getters have a try/catch turn a DBNull cell
 * into a StrongTypingException, while the other getters let the plain InvalidCastException escape.
 * Paired IsXNull and SetXNull methods test for and store DBNull, so callers should check IsXNull
 * before reading an optional column. Relations are looked up by name on every call: CBRG and CBRT
 * rows reach each other through "CBRTCBRG", and CDIA and CHIS rows reach a LOCA parent.
 */
#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CBRGRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Stores DBNull.Value, which is what Convert.DBNull holds, in the CBRG_STYP cell.
            /// Afterwards IsNull on that column reports true and a string cast of the cell fails.
            /// Like any DataRow assignment, it raises the table's column-change events and is
            /// subject to the column's AllowDBNull setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRG_STYPNull() {
                this[this.tableCBRG.CBRG_STYPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DataRow.IsNull reads the row's default version. Inside a BeginEdit/EndEdit block
            /// that is the proposed value, so a SetCBRG_REMNull made during the edit already shows
            /// as true here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRG_REMNull() {
                return this.IsNull(this.tableCBRG.CBRG_REMColumn);
            }
            
            /// <summary>
            /// Clears CBRG_REM with DBNull, not with an empty string. After this call
            /// IsCBRG_REMNull returns true, while an assigned "" would count as a value and report
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRG_REMNull() {
                this[this.tableCBRG.CBRG_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Wraps the DBNull test for CBRG_METH, so callers need not compare the raw indexer
            /// result against DBNull.Value themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRG_METHNull() {
                return this.IsNull(this.tableCBRG.CBRG_METHColumn);
            }
            
            /// <summary>
            /// Writing DBNull here is undone only by assigning a new value through the row indexer
            /// or a typed setter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRG_METHNull() {
                this[this.tableCBRG.CBRG_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CBRG_LAB holds DBNull. The column object comes from this row's own CBRG
            /// table, so the result never depends on another table's column of the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRG_LABNull() {
                return this.IsNull(this.tableCBRG.CBRG_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRG_LABNull() {
                this[this.tableCBRG.CBRG_LABColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Test for CBRG_CRED; it does not read the value, so it cannot throw the cast
            /// exception that a string read of a DBNull cell does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRG_CREDNull() {
                return this.IsNull(this.tableCBRG.CBRG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRG_CREDNull() {
                this[this.tableCBRG.CBRG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// TEST_STAT carries no CBRG_ prefix, but the column is still taken from the CBRG
            /// table, so this tests only this row's cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableCBRG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableCBRG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks this table's FILE_FSET column. CBRT, CDIA and CHIS rows have FILE_FSET
            /// columns of their own, each tested only through its own row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCBRG.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Sets FILE_FSET to DBNull for this CBRG row only; rows in other tables keep their own
            /// FILE_FSET values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCBRG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the CBRT rows linked to this row through the relation named "CBRTCBRG", in
            /// which CBRG is the parent side. The name is resolved against this table's
            /// ChildRelations on every call. When no relation of that name is found, a zero-length
            /// array is returned instead of passing null to GetChildRows. Example: with the
            /// relation present and two CBRT rows whose key columns match this row, the result has
            /// length 2; with the relation absent, length 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CBRTRow[] GetCBRTRows() {
                if ((this.Table.ChildRelations["CBRTCBRG"] == null)) {
                    return new CBRTRow[0];
                }
                else {
                    // GetChildRows is declared to return DataRow[]. An array cast checks the
                    // runtime type of the array object itself, so this cast succeeds only when the
                    // array actually returned is a CBRTRow[].
                    return ((CBRTRow[])(base.GetChildRows(this.Table.ChildRelations["CBRTCBRG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CBRTRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning CBRT table, set once in the constructor. Every
            /// accessor below takes its DataColumn objects from it.
            /// </summary>
            private CBRTDataTable tableCBRT;

            /// <summary>
            /// Internal and built from a DataRowBuilder, so rows come from the table's row-creation
            /// path, such as NewRow. Casting Table to CBRTDataTable throws InvalidCastException if
            /// the builder belongs to a table of another type, so a CBRTRow always sits in a
            /// CBRTDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CBRTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCBRT = ((CBRTDataTable)(this.Table));
            }
            
            /// <summary>
            /// This getter has no try/catch. If the cell holds DBNull, the string cast throws a
            /// plain InvalidCastException rather than the StrongTypingException used by the
            /// optional columns further down. The same holds for every getter in this class up to
            /// CBRT_TESN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // Reads the row's default version. On a row that has been deleted, DataRow
                    // throws before the cast is reached.
                    return ((string)(this[this.tableCBRT.LOCA_IDColumn]));
                }
                set {
                    // Assigning through the DataRow indexer raises the table's ColumnChanging and
                    // ColumnChanged events and applies the column's constraints. Inside BeginEdit
                    // the value stays proposed until EndEdit.
                    this[this.tableCBRT.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Values are held and returned as text, as in every column here. A depth written as
            /// "1.50" comes back exactly as "1.50", and sorting on this property is string
            /// ordering, so "10.0" sorts before "2.0".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableCBRT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableCBRT.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded like LOCA_ID; read it only on rows where the column is known to be filled.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableCBRT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableCBRT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableCBRT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableCBRT.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// SAMP_ID is stored as its own column beside SAMP_TOP, SAMP_REF and SAMP_TYPE. Each of
            /// the four is read and written independently, and nothing here keeps them consistent
            /// with each other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableCBRT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableCBRT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableCBRT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableCBRT.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Text, not a number, like SAMP_TOP, so no parsing or rounding happens on the way in
            /// or out.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableCBRT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableCBRT.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// This is the last unguarded getter in the class. From CBRT_TOP onward, cast failures
            /// are wrapped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_TESN {
                get {
                    return ((string)(this[this.tableCBRT.CBRT_TESNColumn]));
                }
                set {
                    this[this.tableCBRT.CBRT_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional column; call IsCBRT_TOPNull before reading. Example: after SetCBRT_TOPNull,
            /// IsCBRT_TOPNull returns true and reading this property throws StrongTypingException
            /// with the InvalidCastException as InnerException. After assigning "0.30", the check
            /// returns false and the getter returns "0.30".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_TOP {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_TOPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_TOP\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning a string here clears the null state, so IsCBRT_TOPNull becomes
                    // false.
                    this[this.tableCBRT.CBRT_TOPColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like CBRT_TOP; the pair IsCBRT_BASENull and SetCBRT_BASENull below tests and
            /// clears the same cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_BASE {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_BASEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_BASE\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_BASEColumn] = value;
                }
            }
            
            /// <summary>
            /// CBRT_MCT and CBRT_MCBT are separate columns. A value written to one leaves the other
            /// as it was, including DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_MCT {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_MCTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_MCT\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_MCTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_MCBT {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_MCBTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_MCBT\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_MCBTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_IMC {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_IMCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_IMC\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_IMCColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the CBRT_BDEN cell as text; any numeric use needs parsing by the caller, who
            /// must first rule out DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_BDEN\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_BDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_DDEN\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_DDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_SURC {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_SURCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_SURC\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_SURCColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded pattern as the other optional columns. The caught exception is passed
            /// on as inner, so its stack trace stays available.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_SKDT {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_SKDTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_SKDT\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_SKDTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_SWEL {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_SWELColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_SWEL\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_SWELColumn] = value;
                }
            }
            
            /// <summary>
            /// CBRT_REM may be left DBNull; reading it then throws rather than returning null or an
            /// empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CBRT_REM {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.CBRT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRT_REM\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.CBRT_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// This FILE_FSET getter reads the CBRT table's column. Its error message names table
            /// CBRT, which tells it apart from the FILE_FSET getters of other row types.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCBRT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CBRT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRT.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows upward the same "CBRTCBRG" relation that CBRGRow.GetCBRTRows follows
            /// downward, looked up by name on each access. The getter returns null when no CBRG row
            /// has key values matching this row's linked columns. The setter calls SetParentRow,
            /// which copies the chosen parent's key values into this row's linked columns. DataRow
            /// raises an exception if the parent's table is not the relation's parent table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CBRGRow CBRGRowParent {
                get {
                    return ((CBRGRow)(this.GetParentRow(this.Table.ParentRelations["CBRTCBRG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CBRTCBRG"]);
                }
            }
            
            /// <summary>
            /// Together with SetCBRT_TOPNull, this is how to test and clear CBRT_TOP without going
            /// through the getter, which throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_TOPNull() {
                return this.IsNull(this.tableCBRT.CBRT_TOPColumn);
            }
            
            /// <summary>
            /// After this call, reading CBRT_TOP throws StrongTypingException until a string is
            /// assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_TOPNull() {
                this[this.tableCBRT.CBRT_TOPColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CBRT_BASE; it never throws for a DBNull cell, unlike the CBRT_BASE
            /// getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_BASENull() {
                return this.IsNull(this.tableCBRT.CBRT_BASEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_BASENull() {
                this[this.tableCBRT.CBRT_BASEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CBRT_MCT only; CBRT_MCBT has its own pair below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_MCTNull() {
                return this.IsNull(this.tableCBRT.CBRT_MCTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_MCTNull() {
                this[this.tableCBRT.CBRT_MCTColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CBRT_MCBT, independent of CBRT_MCT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_MCBTNull() {
                return this.IsNull(this.tableCBRT.CBRT_MCBTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_MCBTNull() {
                this[this.tableCBRT.CBRT_MCBTColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Check this before reading CBRT_IMC to avoid the StrongTypingException path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_IMCNull() {
                return this.IsNull(this.tableCBRT.CBRT_IMCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_IMCNull() {
                this[this.tableCBRT.CBRT_IMCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CBRT_BDEN; CBRT_DDEN is tested separately below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_BDENNull() {
                return this.IsNull(this.tableCBRT.CBRT_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_BDENNull() {
                this[this.tableCBRT.CBRT_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_DDENNull() {
                return this.IsNull(this.tableCBRT.CBRT_DDENColumn);
            }
            
            /// <summary>
            /// Clears CBRT_DDEN only; CBRT_BDEN keeps whatever it holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_DDENNull() {
                this[this.tableCBRT.CBRT_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_SURCNull() {
                return this.IsNull(this.tableCBRT.CBRT_SURCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_SURCNull() {
                this[this.tableCBRT.CBRT_SURCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CBRT_SKDT, used the same way as the others: test first, then read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_SKDTNull() {
                return this.IsNull(this.tableCBRT.CBRT_SKDTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_SKDTNull() {
                this[this.tableCBRT.CBRT_SKDTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_SWELNull() {
                return this.IsNull(this.tableCBRT.CBRT_SWELColumn);
            }
            
            /// <summary>
            /// Writes DBNull into CBRT_SWEL, making IsCBRT_SWELNull true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_SWELNull() {
                this[this.tableCBRT.CBRT_SWELColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Lets callers tell an absent CBRT_REM apart from an empty string, which would return
            /// false here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCBRT_REMNull() {
                return this.IsNull(this.tableCBRT.CBRT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCBRT_REMNull() {
                this[this.tableCBRT.CBRT_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests this CBRT row's FILE_FSET, not the parent CBRG row's column of the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCBRT.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Clearing FILE_FSET here has no effect on the linked CBRG row's own FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCBRT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CDIARow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed CDIA table captured at construction and used for every column lookup in this
            /// class.
            /// </summary>
            private CDIADataTable tableCDIA;

            /// <summary>
            /// Built only through a DataRowBuilder. The cast makes construction fail unless the
            /// owning table is a CDIADataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CDIARow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCDIA = ((CDIADataTable)(this.Table));
            }
            
            /// <summary>
            /// LOCA_ID, CDIA_DPTH and CDIA_DIAM are read without a try/catch, so a DBNull cell in
            /// any of them surfaces as InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCDIA.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCDIA.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// The depth is text. Comparing two rows' CDIA_DPTH values compares strings, not
            /// numbers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CDIA_DPTH {
                get {
                    return ((string)(this[this.tableCDIA.CDIA_DPTHColumn]));
                }
                set {
                    this[this.tableCDIA.CDIA_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CDIA_DIAM {
                get {
                    return ((string)(this[this.tableCDIA.CDIA_DIAMColumn]));
                }
                set {
                    this[this.tableCDIA.CDIA_DIAMColumn] = value;
                }
            }
            
            /// <summary>
            /// First guarded column of CDIA. A DBNull cell here becomes StrongTypingException, so
            /// test with IsCDIA_REMNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CDIA_REM {
                get {
                    try {
                        return ((string)(this[this.tableCDIA.CDIA_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CDIA_REM\' in table \'CDIA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDIA.CDIA_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of this table's FILE_FSET, with an error message naming table CDIA.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCDIA.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CDIA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDIA.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// The property has the same name as its type. It returns the LOCA parent through the
            /// relation named "CDIALOCA", or null when no LOCA row matches this row's key values.
            /// The setter copies the chosen LOCA row's key values into this row's linked columns
            /// through SetParentRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["CDIALOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CDIALOCA"]);
                }
            }
            
            /// <summary>
            /// Returns true when CDIA_REM holds DBNull; reading the property in that state would
            /// throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCDIA_REMNull() {
                return this.IsNull(this.tableCDIA.CDIA_REMColumn);
            }
            
            /// <summary>
            /// Stores DBNull rather than removing anything; the row and its other columns stay as
            /// they are.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCDIA_REMNull() {
                this[this.tableCDIA.CDIA_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CDIA's FILE_FSET column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCDIA.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Resets FILE_FSET on this CDIA row to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCDIA.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CHISRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed CHIS table reference shared by every accessor and null helper below.
            /// </summary>
            private CHISDataTable tableCHIS;

            /// <summary>
            /// Rows are created only through the table's builder path; the cast ties every CHISRow
            /// to a CHISDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CHISRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCHIS = ((CHISDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unguarded read; a DBNull LOCA_ID throws InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCHIS.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCHIS.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// CHIS_FROM is unguarded, while CHIS_TO just below is guarded. Only CHIS_TO has Is/Set
            /// null helpers in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHIS_FROM {
                get {
                    return ((string)(this[this.tableCHIS.CHIS_FROMColumn]));
                }
                set {
                    this[this.tableCHIS.CHIS_FROMColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional column. Example: a row created with only LOCA_ID and CHIS_FROM assigned
            /// leaves CHIS_TO at DBNull unless the column has a default value, so IsCHIS_TONull
            /// should be checked before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHIS_TO {
                get {
                    try {
                        return ((string)(this[this.tableCHIS.CHIS_TOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHIS_TO\' in table \'CHIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHIS.CHIS_TOColumn] = value;
                }
            }
            
            /// <summary>
            /// Text like every column here; no time parsing takes place in this accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHIS_TIME {
                get {
                    try {
                        return ((string)(this[this.tableCHIS.CHIS_TIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHIS_TIME\' in table \'CHIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHIS.CHIS_TIMEColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read; test with IsCHIS_STARNull before calling it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHIS_STAR {
                get {
                    try {
                        return ((string)(this[this.tableCHIS.CHIS_STARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHIS_STAR\' in table \'CHIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHIS.CHIS_STARColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of CHIS_TOOL; a DBNull cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHIS_TOOL {
                get {
                    try {
                        return ((string)(this[this.tableCHIS.CHIS_TOOLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHIS_TOOL\' in table \'CHIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHIS.CHIS_TOOLColumn] = value;
                }
            }
            
            /// <summary>
            /// Remarks column, optional and guarded like the others in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHIS_REM {
                get {
                    try {
                        return ((string)(this[this.tableCHIS.CHIS_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHIS_REM\' in table \'CHIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHIS.CHIS_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET for CHIS rows; the error message names table CHIS.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCHIS.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CHIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHIS.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Resolves the LOCA parent through the relation named "CHISLOCA", which is separate
            /// from the "CDIALOCA" relation used by CDIARow. The getter returns null when no LOCA
            /// row matches. The setter copies the chosen parent's key values into this row's linked
            /// columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["CHISLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CHISLOCA"]);
                }
            }
            
            /// <summary>
            /// Guard for CHIS_TO; returns true when the cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHIS_TONull() {
                return this.IsNull(this.tableCHIS.CHIS_TOColumn);
            }
            
            /// <summary>
            /// After this call, CHIS_TO reads throw until a new string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHIS_TONull() {
                this[this.tableCHIS.CHIS_TOColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CHIS_TIME.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHIS_TIMENull() {
                return this.IsNull(this.tableCHIS.CHIS_TIMEColumn);
            }
            
            /// <summary>
            /// Clears CHIS_TIME with DBNull, not an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHIS_TIMENull() {
                this[this.tableCHIS.CHIS_TIMEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CHIS_STAR.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHIS_STARNull() {
                return this.IsNull(this.tableCHIS.CHIS_STARColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHIS_STARNull() {
                this[this.tableCHIS.CHIS_STARColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CHIS_TOOL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHIS_TOOLNull() {
                return this.IsNull(this.tableCHIS.CHIS_TOOLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHIS_TOOLNull() {
                this[this.tableCHIS.CHIS_TOOLColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Lets callers tell an absent CHIS_REM apart from an empty remark.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHIS_REMNull() {
                return this.IsNull(this.tableCHIS.CHIS_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHIS_REMNull() {
                this[this.tableCHIS.CHIS_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests FILE_FSET on this CHIS row only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCHIS.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Writes DBNull into this row's FILE_FSET; the linked LOCA row is untouched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCHIS.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CHOCRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed CHOC table reference; every property below reads its columns through it.
            /// </summary>
            private CHOCDataTable tableCHOC;

            /// <summary>
            /// The cast to CHOCDataTable makes construction fail for a builder from any other table
            /// type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CHOCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCHOC = ((CHOCDataTable)(this.Table));
            }
            
            /// <summary>
            /// LOCA_ID and the four SAMP_ columns are read without a try/catch, so a DBNull cell
            /// raises InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCHOC.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCHOC.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Text value; "0.50" and "0.5" are different strings here, though they look alike as
            /// numbers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableCHOC.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableCHOC.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableCHOC.SAMP_REFColumn]));
                }
                set {
                    this[this.tableCHOC.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableCHOC.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableCHOC.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded read; a DBNull cell throws InvalidCastException rather than
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableCHOC.SAMP_IDColumn]));
                }
                set {
                    this[this.tableCHOC.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// First guarded column of CHOC. From here on, a DBNull cell raises
            /// StrongTypingException with the cast exception as inner.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_REF {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.CHOC_REFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_REF\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.CHOC_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded text read; no numeric conversion is done.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_FROM {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.CHOC_FROMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_FROM\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.CHOC_FROMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like CHOC_FROM and read independently of it; nothing here checks the two
            /// against each other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_TO {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.CHOC_TOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_TO\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.CHOC_TOColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read; a DBNull cell surfaces as StrongTypingException naming column
            /// CHOC_DDIS.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_DDIS {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.CHOC_DDISColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_DDIS\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.CHOC_DDISColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read of CHOC_BTCH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_BTCH {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.CHOC_BTCHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_BTCH\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.CHOC_BTCHColumn] = value;
                }
            }
            
            /// <summary>
            /// Remarks column; DBNull makes the getter throw rather than return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_REM {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.CHOC_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_REM\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.CHOC_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read; the message names CHOC_CONT and table CHOC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_CONT {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.CHOC_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_CONT\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.CHOC_CONTColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET for CHOC rows, read through the same guarded pattern; the error message
            /// names table CHOC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCHOC.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CHOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCHOC.FILE_FSETColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

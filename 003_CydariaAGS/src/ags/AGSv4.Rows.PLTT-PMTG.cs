/*
 * Gives typed, per-column access to the rows of three tables in the AGSv4 DataSet (PLTT, PMTD and
 * PMTG), so callers read and write string fields through properties instead of column objects and
 * casts. Each row reaches its columns through the typed table it belongs to: PMTD and PMTG rows
 * cache that table in their constructor, and every accessor indexes the row with a column object
 * taken from it. Each column that may be empty gets three members: a getter that turns a DBNull
 * read into StrongTypingException, an IsXNull test and a SetXNull writer, so callers test before
 * they read. Each row type also exposes its parent row through a relation looked up by name in the
 * table's ParentRelations: PLTG for PLTT, PMTG for PMTD, and LOCA for PMTG.
 */
namespace Cydaria.AGS.ags {
    [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PLTTRow : global::System.Data.DataRow {

            /// <summary>
            /// Reads PLTT_SET3 as a string. The column may hold DBNull, and reading an empty cell
            /// throws instead of returning null, so callers should check IsPLTT_SET3Null first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTT_SET3 {
                get {
                    try {
                        // The DataRow indexer returns DBNull.Value for an empty cell, and casting
                        // DBNull.Value to string throws InvalidCastException. A cell holding "abc"
                        // comes back unchanged as "abc".
                        return ((string)(this[this.tablePLTT.PLTT_SET3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rewraps the cast failure as StrongTypingException, naming the column and
                        // table, and keeps the InvalidCastException as the inner exception for
                        // diagnosis.
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTT_SET3\' in table \'PLTT\' is DBNull.", e);
                    }
                }
                set {
                    // Writes go through the DataRow indexer, so the table's column rules and
                    // change events apply. The value becomes the row's current value, or its
                    // proposed value while an edit begun with BeginEdit is open.
                    this[this.tablePLTT.PLTT_SET3Column] = value;
                }
            }
            
            /// <summary>
            /// Uses the same read pattern as PLTT_SET3: an empty PLTT_SET4 cell raises
            /// StrongTypingException, so guard the read with IsPLTT_SET4Null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTT_SET4 {
                get {
                    try {
                        return ((string)(this[this.tablePLTT.PLTT_SET4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTT_SET4\' in table \'PLTT\' is DBNull.", e);
                    }
                }
                // This setter's parameter is typed string, so it cannot take DBNull.Value
                // directly. To mark PLTT_SET4 empty, call SetPLTT_SET4Null.
                set {
                    this[this.tablePLTT.PLTT_SET4Column] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET on a PLTT row reads the PLTT table's own column. Like the other optional
            /// columns it throws StrongTypingException when empty; IsFILE_FSETNull and
            /// SetFILE_FSETNull are its companions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePLTT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PLTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTT.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the PLTG row this PLTT row belongs under, using the relation named
            /// "PLTTPLTG". Which columns link the two rows is defined by that relation, not by this
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTGRow PLTGRowParent {
                get {
                    // GetParentRow finds the parent whose key values equal this row's linking
                    // column values. When no PLTG row matches, the result is null, so check it
                    // before dereferencing.
                    return ((PLTGRow)(this.GetParentRow(this.Table.ParentRelations["PLTTPLTG"])));
                }
                set {
                    // SetParentRow copies the given PLTG row's key values into this row's linking
                    // columns, which moves this row under that parent. Only data on this row
                    // changes; the parent row is not modified.
                    this.SetParentRow(value, this.Table.ParentRelations["PLTTPLTG"]);
                }
            }
            
            /// <summary>
            /// Returns true when PLTT_LOAD holds DBNull. The test uses the row's default version,
            /// which is the proposed value during an open edit and the current value otherwise.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTT_LOADNull() {
                return this.IsNull(this.tablePLTT.PLTT_LOADColumn);
            }
            
            /// <summary>
            /// Clears PLTT_LOAD by storing Convert.DBNull, which is the same object as
            /// DBNull.Value. Afterwards IsPLTT_LOADNull returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTT_LOADNull() {
                this[this.tablePLTT.PLTT_LOADColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PLTT_SET1 holds DBNull. An empty string stored in the column is
            /// not DBNull and makes this return false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTT_SET1Null() {
                return this.IsNull(this.tablePLTT.PLTT_SET1Column);
            }
            
            /// <summary>
            /// Stores DBNull in PLTT_SET1, going through the same indexer as an ordinary write, so
            /// change events fire as they would for a string value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTT_SET1Null() {
                this[this.tablePLTT.PLTT_SET1Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PLTT_SET2 holds DBNull; the check reads the cell without casting,
            /// so it never throws for an empty value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTT_SET2Null() {
                return this.IsNull(this.tablePLTT.PLTT_SET2Column);
            }
            
            /// <summary>
            /// Empties PLTT_SET2 by writing DBNull; a later IsPLTT_SET2Null call on the same row
            /// then returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTT_SET2Null() {
                this[this.tablePLTT.PLTT_SET2Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the PLTT_SET3 getter: when this returns false, the getter's cast succeeds
            /// and returns the stored string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTT_SET3Null() {
                return this.IsNull(this.tablePLTT.PLTT_SET3Column);
            }
            
            /// <summary>
            /// After this call, reading PLTT_SET3 throws StrongTypingException until a string is
            /// assigned to it again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTT_SET3Null() {
                this[this.tablePLTT.PLTT_SET3Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the PLTT_SET4 getter, which would otherwise throw StrongTypingException on
            /// an empty cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTT_SET4Null() {
                return this.IsNull(this.tablePLTT.PLTT_SET4Column);
            }
            
            /// <summary>
            /// Writes DBNull into PLTT_SET4. This is the way to clear the column, since the
            /// property setter only accepts strings.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTT_SET4Null() {
                this[this.tablePLTT.PLTT_SET4Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when the PLTT row's FILE_FSET cell is DBNull. It checks only this
            /// table's column, not FILE_FSET on PMTD or PMTG rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePLTT.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Clears the PLTT row's FILE_FSET by writing DBNull; reading FILE_FSET afterwards
            /// throws until a value is set again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePLTT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PMTDRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The typed table this row belongs to, stored once so each accessor can reach its
            /// column objects without casting Table again.
            /// </summary>
            private PMTDDataTable tablePMTD;

            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so PMTD rows are created by
            /// their table, for example through NewRow or while data is loaded, rather than with
            /// new from outside the assembly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PMTDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // base(rb) has already bound the row to its table before this line runs, so Table
                // is set. A row built for a table that is not a PMTDDataTable would throw
                // InvalidCastException here.
                this.tablePMTD = ((PMTDDataTable)(this.Table));
            }

            /// <summary>
            /// LOCA_ID has no try/catch and no IsNull/SetNull pair, so the code treats it as a
            /// value every PMTD row carries.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    // If this cell were DBNull, the cast would surface as a plain
                    // InvalidCastException, not StrongTypingException.
                    return ((string)(this[this.tablePMTD.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePMTD.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_DPTH is stored and returned as text, so no numeric parsing or rounding happens
            /// here. A value written as "12.50" reads back as "12.50", not "12.5".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_DPTH {
                get {
                    return ((string)(this[this.tablePMTD.PMTG_DPTHColumn]));
                }
                set {
                    this[this.tablePMTD.PMTG_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_TESN follows the same pattern as LOCA_ID: a direct cast, with no null-test or
            /// null-set companions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_TESN {
                get {
                    return ((string)(this[this.tablePMTD.PMTG_TESNColumn]));
                }
                set {
                    this[this.tablePMTD.PMTG_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTD_SEQ is a string too, so comparing two values as text puts "10" before "9".
            /// Convert them to numbers before sorting rows by sequence.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_SEQ {
                get {
                    return ((string)(this[this.tablePMTD.PMTD_SEQColumn]));
                }
                set {
                    this[this.tablePMTD.PMTD_SEQColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTD_ARM1 is the first of the optional PMTD columns. Reading it when empty throws
            /// StrongTypingException, so test IsPMTD_ARM1Null first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_ARM1 {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_ARM1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // For example, a newly added PMTD row with no ARM1 value assigned holds
                        // DBNull, unless the column defines a default. Reading PMTD_ARM1 on such a
                        // row reaches this throw.
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_ARM1\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_ARM1Column] = value;
                }
            }
            
            /// <summary>
            /// PMTD_ARM2 repeats the ARM1 pattern for its own column; an empty ARM2 throws even
            /// when ARM1 holds a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_ARM2 {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_ARM2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_ARM2\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_ARM2Column] = value;
                }
            }
            
            /// <summary>
            /// PMTD_ARM3 works like the other two ARM columns; each column is tested and cleared
            /// through its own pair of methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_ARM3 {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_ARM3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_ARM3\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_ARM3Column] = value;
                }
            }
            
            /// <summary>
            /// PMTD_TPC reads throw on an empty cell, and writes replace the stored text in full.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_TPC {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_TPCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_TPC\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_TPCColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTD_PPA and PMTD_PPB are separate columns; clearing one with its SetNull method
            /// leaves the other untouched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_PPA {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_PPAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_PPA\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_PPAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_PPB {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_PPBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_PPB\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_PPBColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTD_VOL is returned as the raw stored string, so any unit or number formatting in
            /// it passes through unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_VOL {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_VOLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_VOL\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_VOLColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTD_REM holds free text. An empty string is a valid stored value and reads back
            /// without error; only DBNull makes this getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_REM {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.PMTD_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTD_REM\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.PMTD_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET on PMTD reads this table's own column through tablePMTD, not the
            /// same-named column on PLTT or PMTG.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePMTD.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PMTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTD.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the parent PMTG row through the relation named "PMTDPMTG". The result is
            /// null when no PMTG row matches this row's linking values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PMTGRow PMTGRowParent {
                get {
                    return ((PMTGRow)(this.GetParentRow(this.Table.ParentRelations["PMTDPMTG"])));
                }
                set {
                    // Assigning a PMTG row copies that row's key values into this PMTD row's
                    // linking columns. The columns involved are whatever the relation defines.
                    this.SetParentRow(value, this.Table.ParentRelations["PMTDPMTG"]);
                }
            }
            
            /// <summary>
            /// Guard for the PMTD_ARM1 getter: it reads the cell without casting, so it is the way
            /// to test for emptiness without catching StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_ARM1Null() {
                return this.IsNull(this.tablePMTD.PMTD_ARM1Column);
            }
            
            /// <summary>
            /// Writes DBNull into PMTD_ARM1; this and the property setter are the two ways this row
            /// changes that column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_ARM1Null() {
                this[this.tablePMTD.PMTD_ARM1Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTD_ARM2 holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_ARM2Null() {
                return this.IsNull(this.tablePMTD.PMTD_ARM2Column);
            }
            
            /// <summary>
            /// Empties PMTD_ARM2; the PMTD_ARM2 getter then throws until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_ARM2Null() {
                this[this.tablePMTD.PMTD_ARM2Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTD_ARM3 holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_ARM3Null() {
                return this.IsNull(this.tablePMTD.PMTD_ARM3Column);
            }
            
            /// <summary>
            /// Clears PMTD_ARM3 by writing DBNull through the row indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_ARM3Null() {
                this[this.tablePMTD.PMTD_ARM3Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for PMTD_TPC; call it before reading the property on rows that may not have a
            /// TPC value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_TPCNull() {
                return this.IsNull(this.tablePMTD.PMTD_TPCColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTD_TPC.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_TPCNull() {
                this[this.tablePMTD.PMTD_TPCColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTD_PPA holds DBNull; it says nothing about PMTD_PPB.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_PPANull() {
                return this.IsNull(this.tablePMTD.PMTD_PPAColumn);
            }
            
            /// <summary>
            /// Clears PMTD_PPA only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_PPANull() {
                this[this.tablePMTD.PMTD_PPAColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTD_PPB holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_PPBNull() {
                return this.IsNull(this.tablePMTD.PMTD_PPBColumn);
            }
            
            /// <summary>
            /// Clears PMTD_PPB only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_PPBNull() {
                this[this.tablePMTD.PMTD_PPBColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTD_VOL holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_VOLNull() {
                return this.IsNull(this.tablePMTD.PMTD_VOLColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTD_VOL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_VOLNull() {
                this[this.tablePMTD.PMTD_VOLColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTD_REM holds DBNull; a stored empty string makes it return
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTD_REMNull() {
                return this.IsNull(this.tablePMTD.PMTD_REMColumn);
            }
            
            /// <summary>
            /// Clears PMTD_REM by writing DBNull rather than an empty string, so IsPMTD_REMNull
            /// then returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTD_REMNull() {
                this[this.tablePMTD.PMTD_REMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when the PMTD row's FILE_FSET is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePMTD.FILE_FSETColumn);
            }
            
            /// <summary>
            /// Clears the PMTD row's FILE_FSET.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePMTD.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PMTGRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The typed PMTG table this row belongs to, cached so the many column accessors below
            /// reuse one cast.
            /// </summary>
            private PMTGDataTable tablePMTG;

            /// <summary>
            /// Like the PMTD constructor, this one is internal and built from a DataRowBuilder, so
            /// PMTG rows are created by their table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PMTGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The base constructor has attached the row to its table, so this cast sees the
                // owning table. Any other table type would throw InvalidCastException.
                this.tablePMTG = ((PMTGDataTable)(this.Table));
            }

            /// <summary>
            /// LOCA_ID, PMTG_DPTH and PMTG_TESN are the three PMTG columns read without a null
            /// guard. PMTD rows carry columns with the same three names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tablePMTG.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePMTG.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_DPTH is returned exactly as stored text, with no numeric conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_DPTH {
                get {
                    return ((string)(this[this.tablePMTG.PMTG_DPTHColumn]));
                }
                set {
                    this[this.tablePMTG.PMTG_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_TESN is read with a direct cast, so an empty cell would raise
            /// InvalidCastException rather than StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_TESN {
                get {
                    return ((string)(this[this.tablePMTG.PMTG_TESNColumn]));
                }
                set {
                    this[this.tablePMTG.PMTG_TESNColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_DATE is held as a string, so no date parsing or culture conversion happens
            /// here. Callers that need a date value must parse it themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_DATE {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_DATE\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_DATEColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_WAT is optional; reading it when empty throws StrongTypingException, so test
            /// IsPMTG_WATNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_WAT {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_WATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_WAT\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_WATColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_CONT follows the same optional-column pattern, with IsPMTG_CONTNull and
            /// SetPMTG_CONTNull as its companions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_CONT {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_CONT\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_CONTColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_CREW returns the stored text unchanged, or throws StrongTypingException if the
            /// cell is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_CREW {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_CREWColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_CREW\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_CREWColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_REF is optional; assigning a string overwrites any earlier value, and
            /// SetPMTG_REFNull empties it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_REF {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_REFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_REF\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_REFColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_TYPE is kept as free text, so no check of allowed values happens in this
            /// accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_TYPE\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_DIAM is stored as a string like the other measurements, so "0.10" and "0.1"
            /// remain different values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_DIAM {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_DIAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_DIAM\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_DIAMColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_HO and the columns that follow share one shape: a guarded cast on read and a
            /// plain indexer write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_HO {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_HOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_HO\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_HOColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_GI throws StrongTypingException when empty; check IsPMTG_GINull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_GI {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_GIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_GI\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_GIColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_CU returns its stored text as is, with no numeric parsing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_CU {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_CUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_CU\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_CUColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_PL is optional; reading an empty cell throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_PL {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_PLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_PL\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_PLColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_AF and PMTG_AD are separate optional columns, each with its own Is/Set null
            /// pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_AF {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_AFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_AF\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_AFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_AD {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_ADColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_AD\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_ADColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_AFCV is its own column, independent of PMTG_AF; clearing one does not affect
            /// the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_AFCV {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_AFCVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_AFCV\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_AFCVColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_METH holds text; an empty cell makes the read throw StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_METH {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_METH\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_METHColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_CRED follows the standard optional-column pattern.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_CRED {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_CRED\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_CREDColumn] = value;
                }
            }
            
            /// <summary>
            /// TEST_STAT lives on PMTG rows under a name without the PMTG_ prefix, and uses the
            /// same guarded read as the prefixed columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_ENV is optional; test IsPMTG_ENVNull before reading it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_ENV {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_ENV\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_ENVColumn] = value;
                }
            }
            
            /// <summary>
            /// PMTG_REM is free text; a stored empty string reads back without error, and only
            /// DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_REM {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.PMTG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTG_REM\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.PMTG_REMColumn] = value;
                }
            }
            
            /// <summary>
            /// FILE_FSET on PMTG reads this table's own column through tablePMTG.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePMTG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PMTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTG.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the owning LOCA row through the relation named "PMTGLOCA". Unlike the other
            /// two parent properties, this one is named after the parent type, without a Parent
            /// suffix.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    // GetParentRow returns null when no LOCA row has key values matching this
                    // row's linking columns.
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["PMTGLOCA"])));
                }
                set {
                    // Assigning a LOCA row copies its key values into this PMTG row's linking
                    // columns, which moves the row under that location.
                    this.SetParentRow(value, this.Table.ParentRelations["PMTGLOCA"]);
                }
            }
            
            /// <summary>
            /// Returns true when PMTG_DATE holds DBNull; it reads the cell without casting, so it
            /// never throws for an empty value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_DATENull() {
                return this.IsNull(this.tablePMTG.PMTG_DATEColumn);
            }
            
            /// <summary>
            /// Clears PMTG_DATE by writing DBNull; the date text is discarded rather than set to an
            /// empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_DATENull() {
                this[this.tablePMTG.PMTG_DATEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_WAT holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_WATNull() {
                return this.IsNull(this.tablePMTG.PMTG_WATColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTG_WAT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_WATNull() {
                this[this.tablePMTG.PMTG_WATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the PMTG_CONT getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_CONTNull() {
                return this.IsNull(this.tablePMTG.PMTG_CONTColumn);
            }
            
            /// <summary>
            /// Empties PMTG_CONT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_CONTNull() {
                this[this.tablePMTG.PMTG_CONTColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_CREW holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_CREWNull() {
                return this.IsNull(this.tablePMTG.PMTG_CREWColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTG_CREW.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_CREWNull() {
                this[this.tablePMTG.PMTG_CREWColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_REF holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_REFNull() {
                return this.IsNull(this.tablePMTG.PMTG_REFColumn);
            }
            
            /// <summary>
            /// Clears PMTG_REF.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_REFNull() {
                this[this.tablePMTG.PMTG_REFColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the PMTG_TYPE getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_TYPENull() {
                return this.IsNull(this.tablePMTG.PMTG_TYPEColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTG_TYPE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_TYPENull() {
                this[this.tablePMTG.PMTG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_DIAM holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_DIAMNull() {
                return this.IsNull(this.tablePMTG.PMTG_DIAMColumn);
            }
            
            /// <summary>
            /// Clears PMTG_DIAM.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_DIAMNull() {
                this[this.tablePMTG.PMTG_DIAMColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_HO holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_HONull() {
                return this.IsNull(this.tablePMTG.PMTG_HOColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTG_HO.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_HONull() {
                this[this.tablePMTG.PMTG_HOColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the PMTG_GI getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_GINull() {
                return this.IsNull(this.tablePMTG.PMTG_GIColumn);
            }
            
            /// <summary>
            /// Clears PMTG_GI.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_GINull() {
                this[this.tablePMTG.PMTG_GIColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_CU holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_CUNull() {
                return this.IsNull(this.tablePMTG.PMTG_CUColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTG_CU.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_CUNull() {
                this[this.tablePMTG.PMTG_CUColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_PL holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_PLNull() {
                return this.IsNull(this.tablePMTG.PMTG_PLColumn);
            }
            
            /// <summary>
            /// Clears PMTG_PL.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_PLNull() {
                this[this.tablePMTG.PMTG_PLColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_AF holds DBNull; it does not look at PMTG_AFCV.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_AFNull() {
                return this.IsNull(this.tablePMTG.PMTG_AFColumn);
            }
            
            /// <summary>
            /// Clears PMTG_AF only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_AFNull() {
                this[this.tablePMTG.PMTG_AFColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_AD holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_ADNull() {
                return this.IsNull(this.tablePMTG.PMTG_ADColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTG_AD.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_ADNull() {
                this[this.tablePMTG.PMTG_ADColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_AFCV holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_AFCVNull() {
                return this.IsNull(this.tablePMTG.PMTG_AFCVColumn);
            }
            
            /// <summary>
            /// Clears PMTG_AFCV only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_AFCVNull() {
                this[this.tablePMTG.PMTG_AFCVColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the PMTG_METH getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_METHNull() {
                return this.IsNull(this.tablePMTG.PMTG_METHColumn);
            }
            
            /// <summary>
            /// Writes DBNull into PMTG_METH.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_METHNull() {
                this[this.tablePMTG.PMTG_METHColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_CRED holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_CREDNull() {
                return this.IsNull(this.tablePMTG.PMTG_CREDColumn);
            }
            
            /// <summary>
            /// Clears PMTG_CRED.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_CREDNull() {
                this[this.tablePMTG.PMTG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when TEST_STAT on this PMTG row holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tablePMTG.TEST_STATColumn);
            }
            
            /// <summary>
            /// Writes DBNull into TEST_STAT; reading the property afterwards throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tablePMTG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PMTG_ENV holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_ENVNull() {
                return this.IsNull(this.tablePMTG.PMTG_ENVColumn);
            }
            
            /// <summary>
            /// Clears PMTG_ENV. Like every SetXNull method here, it writes through the row indexer,
            /// so an open edit keeps the change as a proposed value until the edit is ended.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_ENVNull() {
                this[this.tablePMTG.PMTG_ENVColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
#pragma warning restore 1591

/*
 * Typed row classes for three tables of the AGSv4 DataSet expose each column as a string property
 * that reads and writes through the row's own typed table and its DataColumn objects. Sample and
 * key columns such as SAMP_REF and SPEC_DPTH cast the stored value straight to string, so a DBNull
 * there reaches the caller as a plain InvalidCastException. The remaining columns catch that cast
 * failure and rethrow it as a StrongTypingException that names the column and table. Paired
 * IsXNull and SetXNull methods let callers test for DBNull before reading an optional column, or
 * store it. RDYN and RELD rows also reach their SAMP parent row through a DataRelation looked up
 * by name.
 */
namespace Cydaria.AGS.ags {
    using System.Data;
    using System;
    using System.Xml.Serialization;
    using System.Diagnostics;
    
    
    public partial class AGSv4 : DataSet {

        public partial class RDYNRow : DataRow {

            /// <summary>
            ///Gets or sets the SAMP_REF value for the record.
            ///</summary>
            [DebuggerNonUserCode()]
            public string SAMP_REF {
                // This getter casts without a guard, unlike the columns from SPEC_DESC onward. If
                // SAMP_REF holds DBNull, the caller gets a bare InvalidCastException rather than a
                // StrongTypingException. Callers must make sure this column holds a string before
                // reading it.
                get {
                    // tableRDYN is the row's table already cast to its typed class. Indexing by
                    // its DataColumn objects rather than by column name skips a name lookup on
                    // every read and write.
                    return ((string)(this[this.tableRDYN.SAMP_REFColumn]));
                }
                set {
                    // The DataRow indexer performs the write, so the table's column checks and
                    // column-change events run here. These include read-only flags, type
                    // conversion and constraints, and any of them can throw from this setter.
                    this[this.tableRDYN.SAMP_REFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_TYPE {
                get {
                    // This uses the same unguarded cast as SAMP_REF, so a DBNull value surfaces
                    // directly as InvalidCastException.
                    return ((string)(this[this.tableRDYN.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRDYN.SAMP_TYPEColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRDYN.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRDYN.SAMP_IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_REF {
                // SPEC_REF and SPEC_DPTH close the group of unguarded columns in RDYN rows. Every
                // column declared after them wraps its cast in a try/catch.
                get {
                    return ((string)(this[this.tableRDYN.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRDYN.SPEC_REFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_DPTH {
                // The value is stored and returned as a string. No parsing, trimming or formatting
                // happens in this accessor, so any conversion is left to the caller.
                get {
                    return ((string)(this[this.tableRDYN.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRDYN.SPEC_DPTHColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_DESC {
                get {
                    // Only InvalidCastException is caught here. Other failures, for example
                    // reading a value from a deleted row, pass through to the caller unchanged.
                    try {
                        return ((string)(this[this.tableRDYN.SPEC_DESCColumn]));
                    }
                    catch (InvalidCastException e) {
                        // A DBNull value fails the string cast. The catch rethrows it as
                        // StrongTypingException and keeps the cast failure as the inner exception.
                        // For a row whose SPEC_DESC holds DBNull, the caller sees a message naming
                        // column SPEC_DESC and table RDYN. Checking IsSPEC_DESCNull first avoids
                        // the exception.
                        throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning a string replaces any earlier DBNull, after which IsSPEC_DESCNull
                    // returns false and the getter returns the new value.
                    this[this.tableRDYN.SPEC_DESCColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.SPEC_PREPColumn]));
                    }
                    catch (InvalidCastException e) {
                        // The message text is a fixed literal for each column. If the column is
                        // renamed, this literal must be changed by hand to keep the message
                        // accurate.
                        throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.SPEC_PREPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_PWAV {
                get {
                    try {
                        // The RDYN_ columns all follow the guarded pattern. Each getter's catch
                        // names its own column, so the exception identifies exactly which value
                        // was DBNull.
                        return ((string)(this[this.tableRDYN.RDYN_PWAVColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RDYN_PWAV\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_PWAVColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_SWAV {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.RDYN_SWAVColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RDYN_SWAV\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_SWAVColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_EMOD {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.RDYN_EMODColumn]));
                    }
                    catch (InvalidCastException e) {
                        // Worked case: if RDYN_EMOD holds DBNull, the cast throws, and the catch
                        // builds a StrongTypingException naming RDYN_EMOD in table RDYN. The
                        // original InvalidCastException travels along as its inner exception.
                        throw new StrongTypingException("The value for column \'RDYN_EMOD\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_EMODColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_SG {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.RDYN_SGColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RDYN_SG\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_SGColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_REM {
                get {
                    try {
                        // The getter is guarded like the others. Test IsRDYN_REMNull before
                        // reading when the value may be absent, rather than relying on catching
                        // the exception.
                        return ((string)(this[this.tableRDYN.RDYN_REMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RDYN_REM\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_REMColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_METH {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.RDYN_METHColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RDYN_METH\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_METHColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.RDYN_LABColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RDYN_LAB\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_LABColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RDYN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.RDYN_CREDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RDYN_CRED\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.RDYN_CREDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string TEST_STAT {
                get {
                    try {
                        // TEST_STAT and FILE_FSET share names with columns of the RELD table. Each
                        // row class reads through its own table's column objects, so the values
                        // are independent.
                        return ((string)(this[this.tableRDYN.TEST_STATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TEST_STAT\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.TEST_STATColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRDYN.FILE_FSETColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'RDYN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDYN.FILE_FSETColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public SAMPRow SAMPRowParent {
                get {
                    // The relation is fetched by name from the table's ParentRelations on every
                    // access. GetParentRow returns the SAMP row whose key matches this row's child
                    // columns, or null when no row matches. The cast relies on that relation's
                    // parent table producing SAMPRow instances.
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RDYNSAMP"])));
                }
                set {
                    // SetParentRow copies the given parent's key values into this row's child
                    // columns of the RDYNSAMP relation. Passing null sets those child columns to
                    // DBNull instead.
                    this.SetParentRow(value, this.Table.ParentRelations["RDYNSAMP"]);
                }
            }
            
            [DebuggerNonUserCode()]
            public bool IsSPEC_DESCNull() {
                // DataRow.IsNull tests the row's value in this column for DBNull. A true result
                // means the SPEC_DESC getter would throw.
                return this.IsNull(this.tableRDYN.SPEC_DESCColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetSPEC_DESCNull() {
                // Convert.DBNull is DBNull.Value. After this call, IsSPEC_DESCNull returns true
                // and the SPEC_DESC getter throws until a string is assigned again.
                this[this.tableRDYN.SPEC_DESCColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRDYN.SPEC_PREPColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetSPEC_PREPNull() {
                this[this.tableRDYN.SPEC_PREPColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_PWAVNull() {
                return this.IsNull(this.tableRDYN.RDYN_PWAVColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_PWAVNull() {
                // Each Set…Null helper writes DBNull through the same indexer as the property
                // setter. Change events and column checks therefore run just as for any other
                // assignment.
                this[this.tableRDYN.RDYN_PWAVColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_SWAVNull() {
                return this.IsNull(this.tableRDYN.RDYN_SWAVColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_SWAVNull() {
                this[this.tableRDYN.RDYN_SWAVColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_EMODNull() {
                // This is the RDYN_EMOD counterpart of IsSPEC_DESCNull. Call it before the getter
                // to choose between reading the value and treating it as absent.
                return this.IsNull(this.tableRDYN.RDYN_EMODColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_EMODNull() {
                this[this.tableRDYN.RDYN_EMODColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_SGNull() {
                return this.IsNull(this.tableRDYN.RDYN_SGColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_SGNull() {
                this[this.tableRDYN.RDYN_SGColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_REMNull() {
                return this.IsNull(this.tableRDYN.RDYN_REMColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_REMNull() {
                this[this.tableRDYN.RDYN_REMColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_METHNull() {
                return this.IsNull(this.tableRDYN.RDYN_METHColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_METHNull() {
                this[this.tableRDYN.RDYN_METHColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_LABNull() {
                return this.IsNull(this.tableRDYN.RDYN_LABColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_LABNull() {
                this[this.tableRDYN.RDYN_LABColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRDYN_CREDNull() {
                return this.IsNull(this.tableRDYN.RDYN_CREDColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRDYN_CREDNull() {
                this[this.tableRDYN.RDYN_CREDColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRDYN.TEST_STATColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetTEST_STATNull() {
                // Clearing TEST_STAT leaves the other columns untouched. Each null helper affects
                // only its own column.
                this[this.tableRDYN.TEST_STATColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRDYN.FILE_FSETColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetFILE_FSETNull() {
                // This pairs with IsFILE_FSETNull. After the call, the FILE_FSET getter throws
                // StrongTypingException until a string is written back.
                this[this.tableRDYN.FILE_FSETColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RELDRow : DataRow {
            /// <summary>
            /// The constructor sets this typed table reference once. Every property and null helper
            /// indexes through its column objects, so it must be set before any other member runs.
            /// </summary>
            private RELDDataTable tableRELD;
            
            [DebuggerNonUserCode()]
            internal RELDRow(DataRowBuilder rb) : base(rb) {
                // The cast throws InvalidCastException if the builder belongs to a table that is
                // not a RELDDataTable.
                this.tableRELD = ((RELDDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            public string LOCA_ID {
                get {
                    // LOCA_ID and SAMP_TOP join the SAMP_ and SPEC_REF/SPEC_DPTH columns as the
                    // unguarded ones in RELD rows. A DBNull in any of them throws
                    // InvalidCastException directly from its getter.
                    return ((string)(this[this.tableRELD.LOCA_IDColumn]));
                }
                set {
                    this[this.tableRELD.LOCA_IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRELD.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRELD.SAMP_TOPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRELD.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRELD.SAMP_REFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRELD.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRELD.SAMP_TYPEColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRELD.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRELD.SAMP_IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRELD.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRELD.SPEC_REFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_DPTH {
                get {
                    // This is the last unguarded getter in RELD rows. SPEC_DESC and every column
                    // after it catch the DBNull cast failure.
                    return ((string)(this[this.tableRELD.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRELD.SPEC_DPTHColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_DESC {
                get {
                    try {
                        // This follows the same guard as in RDYN rows, but the message names table
                        // RELD. That distinguishes the two tables when both have a DBNull in
                        // SPEC_DESC.
                        return ((string)(this[this.tableRELD.SPEC_DESCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.SPEC_DESCColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRELD.SPEC_PREPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.SPEC_PREPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_DMAX {
                get {
                    try {
                        // RELD_DMAX, RELD_375, RELD_063, RELD_020 and RELD_DMIN all use the
                        // guarded pattern. Each has its own Is…Null and Set…Null pair further
                        // down.
                        return ((string)(this[this.tableRELD.RELD_DMAXColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_DMAX\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_DMAXColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_375 {
                get {
                    try {
                        return ((string)(this[this.tableRELD.RELD_375Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_375\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_375Column] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_063 {
                get {
                    try {
                        return ((string)(this[this.tableRELD.RELD_063Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_063\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_063Column] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_020 {
                get {
                    try {
                        return ((string)(this[this.tableRELD.RELD_020Column]));
                    }
                    catch (InvalidCastException e) {
                        // As with every column here, the value comes back as stored text. Two rows
                        // holding the same quantity written differently compare as different
                        // strings.
                        throw new StrongTypingException("The value for column \'RELD_020\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_020Column] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_DMIN {
                get {
                    try {
                        return ((string)(this[this.tableRELD.RELD_DMINColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_DMIN\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_DMINColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_REM {
                get {
                    try {
                        // This is a guarded getter like the others. Reading it on a row where
                        // IsRELD_REMNull returns true always throws.
                        return ((string)(this[this.tableRELD.RELD_REMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_REM\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_REMColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_METH {
                get {
                    try {
                        return ((string)(this[this.tableRELD.RELD_METHColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_METH\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_METHColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRELD.RELD_LABColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_LAB\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_LABColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RELD_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRELD.RELD_CREDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RELD_CRED\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.RELD_CREDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRELD.TEST_STATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TEST_STAT\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.TEST_STATColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRELD.FILE_FSETColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'RELD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRELD.FILE_FSETColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public SAMPRow SAMPRowParent {
                get {
                    // This is the same lookup as in RDYN rows but through the relation named
                    // RELDSAMP. When no SAMP row matches this row's child key values, the getter
                    // returns null rather than throwing.
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RELDSAMP"])));
                }
                set {
                    // A non-null value must be a row of the relation's parent table. Passing null
                    // sets this row's child columns of RELDSAMP to DBNull.
                    this.SetParentRow(value, this.Table.ParentRelations["RELDSAMP"]);
                }
            }
            
            [DebuggerNonUserCode()]
            public bool IsSPEC_DESCNull() {
                // This returns true when this RELD row's SPEC_DESC holds DBNull, in which case
                // reading SPEC_DESC throws StrongTypingException.
                return this.IsNull(this.tableRELD.SPEC_DESCColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetSPEC_DESCNull() {
                this[this.tableRELD.SPEC_DESCColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRELD.SPEC_PREPColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetSPEC_PREPNull() {
                this[this.tableRELD.SPEC_PREPColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_DMAXNull() {
                return this.IsNull(this.tableRELD.RELD_DMAXColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_DMAXNull() {
                // If the column's AllowDBNull is false, this write throws rather than clearing the
                // value, because DBNull passes through the normal indexer checks.
                this[this.tableRELD.RELD_DMAXColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_375Null() {
                return this.IsNull(this.tableRELD.RELD_375Column);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_375Null() {
                this[this.tableRELD.RELD_375Column] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_063Null() {
                return this.IsNull(this.tableRELD.RELD_063Column);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_063Null() {
                this[this.tableRELD.RELD_063Column] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_020Null() {
                return this.IsNull(this.tableRELD.RELD_020Column);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_020Null() {
                this[this.tableRELD.RELD_020Column] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_DMINNull() {
                // This tests only RELD_DMIN. RELD_DMAX and the other columns each need their own
                // check, since any mix of present and DBNull values is possible per row.
                return this.IsNull(this.tableRELD.RELD_DMINColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_DMINNull() {
                this[this.tableRELD.RELD_DMINColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_REMNull() {
                return this.IsNull(this.tableRELD.RELD_REMColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_REMNull() {
                this[this.tableRELD.RELD_REMColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_METHNull() {
                return this.IsNull(this.tableRELD.RELD_METHColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_METHNull() {
                this[this.tableRELD.RELD_METHColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_LABNull() {
                return this.IsNull(this.tableRELD.RELD_LABColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_LABNull() {
                // Storing DBNull here makes the RELD_LAB getter throw until a string is assigned
                // again.
                this[this.tableRELD.RELD_LABColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsRELD_CREDNull() {
                return this.IsNull(this.tableRELD.RELD_CREDColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetRELD_CREDNull() {
                this[this.tableRELD.RELD_CREDColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRELD.TEST_STATColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetTEST_STATNull() {
                this[this.tableRELD.TEST_STATColumn] = System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            public bool IsFILE_FSETNull() {
                // This is the last null check for RELD rows. Like the others, it reads the value
                // without raising an exception, even when the value is DBNull.
                return this.IsNull(this.tableRELD.FILE_FSETColumn);
            }
            
            [DebuggerNonUserCode()]
            public void SetFILE_FSETNull() {
                this[this.tableRELD.FILE_FSETColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RPLTRow : DataRow {
            /// <summary>
            /// This is RPLT's typed table reference, set once in the constructor. All column access
            /// below depends on it being assigned first.
            /// </summary>
            private RPLTDataTable tableRPLT;
            
            [DebuggerNonUserCode()]
            internal RPLTRow(DataRowBuilder rb) : base(rb) {
                // base(rb) has already attached the row to its table. This cast fails with
                // InvalidCastException if that table is not an RPLTDataTable.
                this.tableRPLT = ((RPLTDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            public string LOCA_ID {
                get {
                    // This uses an unguarded cast, as in RELD rows: a DBNull in LOCA_ID throws
                    // InvalidCastException straight to the caller.
                    return ((string)(this[this.tableRPLT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableRPLT.LOCA_IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRPLT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRPLT.SAMP_TOPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRPLT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRPLT.SAMP_REFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRPLT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRPLT.SAMP_TYPEColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRPLT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRPLT.SAMP_IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRPLT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRPLT.SPEC_REFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableRPLT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRPLT.SPEC_DPTHColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RPLT_TESN {
                get {
                    // RPLT_TESN sits with the unguarded columns. It has no try/catch, unlike
                    // SPEC_DESC and the RPLT_ columns after it.
                    return ((string)(this[this.tableRPLT.RPLT_TESNColumn]));
                }
                set {
                    this[this.tableRPLT.RPLT_TESNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_DESC {
                get {
                    try {
                        // The guarded pattern starts here for RPLT rows. A DBNull value becomes a
                        // StrongTypingException whose message names table RPLT.
                        return ((string)(this[this.tableRPLT.SPEC_DESCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRPLT.SPEC_DESCColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRPLT.SPEC_PREPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRPLT.SPEC_PREPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RPLT_PLS {
                get {
                    try {
                        // RPLT_PLS, RPLT_PLSI, RPLT_PLTF, RPLT_MC and RPLT_REM all wrap the cast.
                        // Each one's message names its own column so the failing value can be
                        // identified.
                        return ((string)(this[this.tableRPLT.RPLT_PLSColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RPLT_PLS\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRPLT.RPLT_PLSColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RPLT_PLSI {
                get {
                    try {
                        return ((string)(this[this.tableRPLT.RPLT_PLSIColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RPLT_PLSI\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRPLT.RPLT_PLSIColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RPLT_PLTF {
                get {
                    try {
                        return ((string)(this[this.tableRPLT.RPLT_PLTFColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RPLT_PLTF\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRPLT.RPLT_PLTFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RPLT_MC {
                get {
                    try {
                        // The setter writes through the indexer with no conversion, so whatever
                        // string the caller passes is stored exactly as given.
                        return ((string)(this[this.tableRPLT.RPLT_MCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RPLT_MC\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRPLT.RPLT_MCColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            public string RPLT_REM {
                get {
                    try {
                        return ((string)(this[this.tableRPLT.RPLT_REMColumn]));
                    }
                    catch (InvalidCastException e) {
                        // This is the final guarded column. A row with RPLT_REM at DBNull throws
                        // StrongTypingException from this catch, with the cast failure as its
                        // inner exception.
                        throw new StrongTypingException("The value for column \'RPLT_REM\' in table \'RPLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRPLT.RPLT_REMColumn] = value;
                }
            }
        }
    }
}

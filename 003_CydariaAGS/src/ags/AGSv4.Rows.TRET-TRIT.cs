namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TRETRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTRET.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TRET\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRET.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TREGRow TREGRowParent {
                get {
                    return ((TREGRow)(this.GetParentRow(this.Table.ParentRelations["TRETTREG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TRETTREG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_SDIANull() {
                return this.IsNull(this.tableTRET.TRET_SDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_SDIANull() {
                this[this.tableTRET.TRET_SDIAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_LENNull() {
                return this.IsNull(this.tableTRET.TRET_LENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_LENNull() {
                this[this.tableTRET.TRET_LENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_MCNull() {
                return this.IsNull(this.tableTRET.TRET_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_MCNull() {
                this[this.tableTRET.TRET_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_FMCNull() {
                return this.IsNull(this.tableTRET.TRET_FMCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_FMCNull() {
                this[this.tableTRET.TRET_FMCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_BDENNull() {
                return this.IsNull(this.tableTRET.TRET_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_BDENNull() {
                this[this.tableTRET.TRET_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_DDENNull() {
                return this.IsNull(this.tableTRET.TRET_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_DDENNull() {
                this[this.tableTRET.TRET_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_SATNull() {
                return this.IsNull(this.tableTRET.TRET_SATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_SATNull() {
                this[this.tableTRET.TRET_SATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_CONSNull() {
                return this.IsNull(this.tableTRET.TRET_CONSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_CONSNull() {
                this[this.tableTRET.TRET_CONSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_CONPNull() {
                return this.IsNull(this.tableTRET.TRET_CONPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_CONPNull() {
                this[this.tableTRET.TRET_CONPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_CELLNull() {
                return this.IsNull(this.tableTRET.TRET_CELLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_CELLNull() {
                this[this.tableTRET.TRET_CELLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_PWPINull() {
                return this.IsNull(this.tableTRET.TRET_PWPIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_PWPINull() {
                this[this.tableTRET.TRET_PWPIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_STRRNull() {
                return this.IsNull(this.tableTRET.TRET_STRRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_STRRNull() {
                this[this.tableTRET.TRET_STRRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_STRNNull() {
                return this.IsNull(this.tableTRET.TRET_STRNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_STRNNull() {
                this[this.tableTRET.TRET_STRNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_DEVFNull() {
                return this.IsNull(this.tableTRET.TRET_DEVFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_DEVFNull() {
                this[this.tableTRET.TRET_DEVFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_PWPFNull() {
                return this.IsNull(this.tableTRET.TRET_PWPFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_PWPFNull() {
                this[this.tableTRET.TRET_PWPFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_STVNull() {
                return this.IsNull(this.tableTRET.TRET_STVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_STVNull() {
                this[this.tableTRET.TRET_STVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRET_MODENull() {
                return this.IsNull(this.tableTRET.TRET_MODEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRET_MODENull() {
                this[this.tableTRET.TRET_MODEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTRET.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTRET.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TRIGRow : global::System.Data.DataRow {
            
            private TRIGDataTable tableTRIG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TRIGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTRIG = ((TRIGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableTRIG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableTRIG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableTRIG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableTRIG.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableTRIG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableTRIG.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableTRIG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableTRIG.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableTRIG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableTRIG.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableTRIG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableTRIG.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableTRIG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableTRIG.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.TRIG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIG_TYPE\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.TRIG_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIG_COND {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.TRIG_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIG_COND\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.TRIG_CONDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIG_REM {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.TRIG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIG_REM\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.TRIG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIG_METH {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.TRIG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIG_METH\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.TRIG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.TRIG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIG_LAB\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.TRIG_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.TRIG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIG_CRED\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.TRIG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTRIG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TRIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["TRIGSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TRIGSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableTRIG.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableTRIG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableTRIG.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableTRIG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIG_TYPENull() {
                return this.IsNull(this.tableTRIG.TRIG_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIG_TYPENull() {
                this[this.tableTRIG.TRIG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIG_CONDNull() {
                return this.IsNull(this.tableTRIG.TRIG_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIG_CONDNull() {
                this[this.tableTRIG.TRIG_CONDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIG_REMNull() {
                return this.IsNull(this.tableTRIG.TRIG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIG_REMNull() {
                this[this.tableTRIG.TRIG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIG_METHNull() {
                return this.IsNull(this.tableTRIG.TRIG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIG_METHNull() {
                this[this.tableTRIG.TRIG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIG_LABNull() {
                return this.IsNull(this.tableTRIG.TRIG_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIG_LABNull() {
                this[this.tableTRIG.TRIG_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIG_CREDNull() {
                return this.IsNull(this.tableTRIG.TRIG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIG_CREDNull() {
                this[this.tableTRIG.TRIG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableTRIG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableTRIG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTRIG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTRIG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRITRow[] GetTRITRows() {
                if ((this.Table.ChildRelations["TRITTRIG"] == null)) {
                    return new TRITRow[0];
                }
                else {
                    return ((TRITRow[])(this.GetChildRows(this.Table.ChildRelations["TRITTRIG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TRITRow : global::System.Data.DataRow {
            
            private TRITDataTable tableTRIT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TRITRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTRIT = ((TRITDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableTRIT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableTRIT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableTRIT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableTRIT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableTRIT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableTRIT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableTRIT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableTRIT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableTRIT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableTRIT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableTRIT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableTRIT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableTRIT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableTRIT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_TESN {
                get {
                    return ((string)(this[this.tableTRIT.TRIT_TESNColumn]));
                }
                set {
                    this[this.tableTRIT.TRIT_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_SDIA {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_SDIA\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_SDIAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_SLEN {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_SLENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_SLEN\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_SLENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_IMC {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_IMCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_IMC\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_IMCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_FMC {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_FMCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_FMC\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_FMCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_CELL {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_CELLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_CELL\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_CELLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_DEVF {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_DEVFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_DEVF\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_DEVFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_BDEN\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_BDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_DDEN\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_DDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_STRN {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_STRNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_STRN\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_STRNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_CU {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_CUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_CU\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_CUColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRIT_MODE {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.TRIT_MODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRIT_MODE\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.TRIT_MODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTRIT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TRIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRIT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TRIGRow TRIGRowParent {
                get {
                    return ((TRIGRow)(this.GetParentRow(this.Table.ParentRelations["TRITTRIG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TRITTRIG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_SDIANull() {
                return this.IsNull(this.tableTRIT.TRIT_SDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_SDIANull() {
                this[this.tableTRIT.TRIT_SDIAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_SLENNull() {
                return this.IsNull(this.tableTRIT.TRIT_SLENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_SLENNull() {
                this[this.tableTRIT.TRIT_SLENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_IMCNull() {
                return this.IsNull(this.tableTRIT.TRIT_IMCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_IMCNull() {
                this[this.tableTRIT.TRIT_IMCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_FMCNull() {
                return this.IsNull(this.tableTRIT.TRIT_FMCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_FMCNull() {
                this[this.tableTRIT.TRIT_FMCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_CELLNull() {
                return this.IsNull(this.tableTRIT.TRIT_CELLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_CELLNull() {
                this[this.tableTRIT.TRIT_CELLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_DEVFNull() {
                return this.IsNull(this.tableTRIT.TRIT_DEVFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_DEVFNull() {
                this[this.tableTRIT.TRIT_DEVFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_BDENNull() {
                return this.IsNull(this.tableTRIT.TRIT_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_BDENNull() {
                this[this.tableTRIT.TRIT_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_DDENNull() {
                return this.IsNull(this.tableTRIT.TRIT_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_DDENNull() {
                this[this.tableTRIT.TRIT_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_STRNNull() {
                return this.IsNull(this.tableTRIT.TRIT_STRNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_STRNNull() {
                this[this.tableTRIT.TRIT_STRNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_CUNull() {
                return this.IsNull(this.tableTRIT.TRIT_CUColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_CUNull() {
                this[this.tableTRIT.TRIT_CUColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

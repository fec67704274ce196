namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FRACRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_FROM {
                get {
                    return ((string)(this[this.tableFRAC.FRAC_FROMColumn]));
                }
                set {
                    this[this.tableFRAC.FRAC_FROMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_TO {
                get {
                    return ((string)(this[this.tableFRAC.FRAC_TOColumn]));
                }
                set {
                    this[this.tableFRAC.FRAC_TOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_SET {
                get {
                    return ((string)(this[this.tableFRAC.FRAC_SETColumn]));
                }
                set {
                    this[this.tableFRAC.FRAC_SETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_IMAX {
                get {
                    try {
                        return ((string)(this[this.tableFRAC.FRAC_IMAXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRAC_IMAX\' in table \'FRAC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRAC.FRAC_IMAXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_IAVE {
                get {
                    try {
                        return ((string)(this[this.tableFRAC.FRAC_IAVEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRAC_IAVE\' in table \'FRAC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRAC.FRAC_IAVEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_IMIN {
                get {
                    try {
                        return ((string)(this[this.tableFRAC.FRAC_IMINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRAC_IMIN\' in table \'FRAC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRAC.FRAC_IMINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_FI {
                get {
                    try {
                        return ((string)(this[this.tableFRAC.FRAC_FIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRAC_FI\' in table \'FRAC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRAC.FRAC_FIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableFRAC.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'FRAC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRAC.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["FRACLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FRACLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRAC_IMAXNull() {
                return this.IsNull(this.tableFRAC.FRAC_IMAXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRAC_IMAXNull() {
                this[this.tableFRAC.FRAC_IMAXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRAC_IAVENull() {
                return this.IsNull(this.tableFRAC.FRAC_IAVEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRAC_IAVENull() {
                this[this.tableFRAC.FRAC_IAVEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRAC_IMINNull() {
                return this.IsNull(this.tableFRAC.FRAC_IMINColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRAC_IMINNull() {
                this[this.tableFRAC.FRAC_IMINColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRAC_FINull() {
                return this.IsNull(this.tableFRAC.FRAC_FIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRAC_FINull() {
                this[this.tableFRAC.FRAC_FIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableFRAC.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableFRAC.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FRSTRow : global::System.Data.DataRow {
            
            private FRSTDataTable tableFRST;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FRSTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFRST = ((FRSTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableFRST.LOCA_IDColumn]));
                }
                set {
                    this[this.tableFRST.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableFRST.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableFRST.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableFRST.SAMP_REFColumn]));
                }
                set {
                    this[this.tableFRST.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableFRST.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableFRST.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableFRST.SAMP_IDColumn]));
                }
                set {
                    this[this.tableFRST.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableFRST.SPEC_REFColumn]));
                }
                set {
                    this[this.tableFRST.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableFRST.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableFRST.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableFRST.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableFRST.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_COND {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_COND\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_CONDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_DDEN\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_DDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_MC {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_MC\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_HVE1 {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_HVE1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_HVE1\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_HVE1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_HVE2 {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_HVE2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_HVE2\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_HVE2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_HVE3 {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_HVE3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_HVE3\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_HVE3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_HVE {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_HVEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_HVE\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_HVEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_STAB {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_STAB\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_STABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_STYP {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_STYP\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_STYPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_REM {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_REM\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_METH {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_METH\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_LAB {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_LAB\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRST_CRED {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FRST_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRST_CRED\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FRST_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableFRST.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableFRST.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'FRST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRST.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["FRSTSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FRSTSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableFRST.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableFRST.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableFRST.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableFRST.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_CONDNull() {
                return this.IsNull(this.tableFRST.FRST_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_CONDNull() {
                this[this.tableFRST.FRST_CONDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_DDENNull() {
                return this.IsNull(this.tableFRST.FRST_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_DDENNull() {
                this[this.tableFRST.FRST_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_MCNull() {
                return this.IsNull(this.tableFRST.FRST_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_MCNull() {
                this[this.tableFRST.FRST_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_HVE1Null() {
                return this.IsNull(this.tableFRST.FRST_HVE1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_HVE1Null() {
                this[this.tableFRST.FRST_HVE1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_HVE2Null() {
                return this.IsNull(this.tableFRST.FRST_HVE2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_HVE2Null() {
                this[this.tableFRST.FRST_HVE2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_HVE3Null() {
                return this.IsNull(this.tableFRST.FRST_HVE3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_HVE3Null() {
                this[this.tableFRST.FRST_HVE3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_HVENull() {
                return this.IsNull(this.tableFRST.FRST_HVEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_HVENull() {
                this[this.tableFRST.FRST_HVEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_STABNull() {
                return this.IsNull(this.tableFRST.FRST_STABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_STABNull() {
                this[this.tableFRST.FRST_STABColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_STYPNull() {
                return this.IsNull(this.tableFRST.FRST_STYPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_STYPNull() {
                this[this.tableFRST.FRST_STYPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_REMNull() {
                return this.IsNull(this.tableFRST.FRST_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_REMNull() {
                this[this.tableFRST.FRST_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_METHNull() {
                return this.IsNull(this.tableFRST.FRST_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_METHNull() {
                this[this.tableFRST.FRST_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_LABNull() {
                return this.IsNull(this.tableFRST.FRST_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_LABNull() {
                this[this.tableFRST.FRST_LABColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFRST_CREDNull() {
                return this.IsNull(this.tableFRST.FRST_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFRST_CREDNull() {
                this[this.tableFRST.FRST_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableFRST.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableFRST.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableFRST.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableFRST.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GCHMRow : global::System.Data.DataRow {
            
            private GCHMDataTable tableGCHM;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GCHMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGCHM = ((GCHMDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableGCHM.LOCA_IDColumn]));
                }
                set {
                    this[this.tableGCHM.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableGCHM.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableGCHM.SAMP_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableGCHM.SAMP_REFColumn]));
                }
                set {
                    this[this.tableGCHM.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableGCHM.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableGCHM.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableGCHM.SAMP_IDColumn]));
                }
                set {
                    this[this.tableGCHM.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableGCHM.SPEC_REFColumn]));
                }
                set {
                    this[this.tableGCHM.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableGCHM.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableGCHM.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_TYPE {
                get {
                    return ((string)(this[this.tableGCHM.GCHM_TYPEColumn]));
                }
                set {
                    this[this.tableGCHM.GCHM_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_TTYP {
                get {
                    return ((string)(this[this.tableGCHM.GCHM_TTYPColumn]));
                }
                set {
                    this[this.tableGCHM.GCHM_TTYPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_RESL {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_RESLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_RESL\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_RESLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_UNIT {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_UNITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_UNIT\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_UNITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_NAME {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_NAME\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_PREP {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_PREP\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_REM {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_REM\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_METH {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_METH\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_LAB {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_LAB\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GCHM_CRED {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.GCHM_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GCHM_CRED\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.GCHM_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableGCHM.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'GCHM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGCHM.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["GCHMSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["GCHMSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableGCHM.SPEC_DESCColumn);
            }
        }
    }
}
#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    public partial class AGSv4 : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class IVANRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableIVAN.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableIVAN.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull() {
                return this.IsNull(this.tableIVAN.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull() {
                this[this.tableIVAN.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableIVAN.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableIVAN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LBSGRow : global::System.Data.DataRow {
            
            private LBSGDataTable tableLBSG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LBSGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLBSG = ((LBSGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_REF {
                get {
                    return ((string)(this[this.tableLBSG.LBSG_REFColumn]));
                }
                set {
                    this[this.tableLBSG.LBSG_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_DATE {
                get {
                    try {
                        return ((string)(this[this.tableLBSG.LBSG_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBSG_DATE\' in table \'LBSG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBSG.LBSG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_FROM {
                get {
                    try {
                        return ((string)(this[this.tableLBSG.LBSG_FROMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBSG_FROM\' in table \'LBSG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBSG.LBSG_FROMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_TO {
                get {
                    try {
                        return ((string)(this[this.tableLBSG.LBSG_TOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBSG_TO\' in table \'LBSG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBSG.LBSG_TOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_DUE {
                get {
                    try {
                        return ((string)(this[this.tableLBSG.LBSG_DUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBSG_DUE\' in table \'LBSG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBSG.LBSG_DUEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_REM {
                get {
                    try {
                        return ((string)(this[this.tableLBSG.LBSG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBSG_REM\' in table \'LBSG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBSG.LBSG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLBSG.LBSG_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBSG_STAT\' in table \'LBSG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBSG.LBSG_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLBSG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LBSG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBSG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBSG_DATENull() {
                return this.IsNull(this.tableLBSG.LBSG_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBSG_DATENull() {
                this[this.tableLBSG.LBSG_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBSG_FROMNull() {
                return this.IsNull(this.tableLBSG.LBSG_FROMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBSG_FROMNull() {
                this[this.tableLBSG.LBSG_FROMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBSG_TONull() {
                return this.IsNull(this.tableLBSG.LBSG_TOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBSG_TONull() {
                this[this.tableLBSG.LBSG_TOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBSG_DUENull() {
                return this.IsNull(this.tableLBSG.LBSG_DUEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBSG_DUENull() {
                this[this.tableLBSG.LBSG_DUEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBSG_REMNull() {
                return this.IsNull(this.tableLBSG.LBSG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBSG_REMNull() {
                this[this.tableLBSG.LBSG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBSG_STATNull() {
                return this.IsNull(this.tableLBSG.LBSG_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBSG_STATNull() {
                this[this.tableLBSG.LBSG_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLBSG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLBSG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LBSTRow : global::System.Data.DataRow {
            
            private LBSTDataTable tableLBST;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LBSTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLBST = ((LBSTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLBST.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLBST.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLBST.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLBST.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLBST.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLBST.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLBST.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLBST.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLBST.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLBST.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBSG_REF {
                get {
                    return ((string)(this[this.tableLBST.LBSG_REFColumn]));
                }
                set {
                    this[this.tableLBST.LBSG_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_TEST {
                get {
                    return ((string)(this[this.tableLBST.LBST_TESTColumn]));
                }
                set {
                    this[this.tableLBST.LBST_TESTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHOC_REF {
                get {
                    try {
                        return ((string)(this[this.tableLBST.CHOC_REFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHOC_REF\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.CHOC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_TTYP {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_TTYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_TTYP\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_TTYPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_METH {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_METH\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_PREP\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_DEPN {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_DEPNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_DEPN\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_DEPNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_STAT\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_REM {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_REM\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_DATE {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_DATE\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_DUE {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_DUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_DUE\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_DUEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_DETL {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_DETLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_DETL\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_DETLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LBST_DONE {
                get {
                    try {
                        return ((string)(this[this.tableLBST.LBST_DONEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LBST_DONE\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.LBST_DONEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLBST.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LBST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLBST.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_REFNull() {
                return this.IsNull(this.tableLBST.CHOC_REFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_REFNull() {
                this[this.tableLBST.CHOC_REFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_TTYPNull() {
                return this.IsNull(this.tableLBST.LBST_TTYPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_TTYPNull() {
                this[this.tableLBST.LBST_TTYPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_METHNull() {
                return this.IsNull(this.tableLBST.LBST_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_METHNull() {
                this[this.tableLBST.LBST_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_PREPNull() {
                return this.IsNull(this.tableLBST.LBST_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_PREPNull() {
                this[this.tableLBST.LBST_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_DEPNNull() {
                return this.IsNull(this.tableLBST.LBST_DEPNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_DEPNNull() {
                this[this.tableLBST.LBST_DEPNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_STATNull() {
                return this.IsNull(this.tableLBST.LBST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_STATNull() {
                this[this.tableLBST.LBST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_REMNull() {
                return this.IsNull(this.tableLBST.LBST_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_REMNull() {
                this[this.tableLBST.LBST_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_DATENull() {
                return this.IsNull(this.tableLBST.LBST_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_DATENull() {
                this[this.tableLBST.LBST_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_DUENull() {
                return this.IsNull(this.tableLBST.LBST_DUEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_DUENull() {
                this[this.tableLBST.LBST_DUEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_DETLNull() {
                return this.IsNull(this.tableLBST.LBST_DETLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_DETLNull() {
                this[this.tableLBST.LBST_DETLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLBST_DONENull() {
                return this.IsNull(this.tableLBST.LBST_DONEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLBST_DONENull() {
                this[this.tableLBST.LBST_DONEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLBST.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLBST.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LDENRow : global::System.Data.DataRow {
            
            private LDENDataTable tableLDEN;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LDENRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLDEN = ((LDENDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLDEN.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLDEN.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLDEN.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLDEN.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLDEN.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLDEN.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLDEN.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLDEN.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLDEN.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLDEN.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLDEN.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLDEN.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLDEN.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLDEN.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_TYPE\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_COND {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_COND\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_CONDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_SMTY {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_SMTYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_SMTY\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_SMTYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_MC {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_MC\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_BDEN\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_BDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_DDEN\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_DDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_REM {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_REM\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_METH {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_METH\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_LAB\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LDEN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.LDEN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LDEN_CRED\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.LDEN_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLDEN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLDEN.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LDENSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LDENSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableLDEN.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableLDEN.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableLDEN.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableLDEN.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_TYPENull() {
                return this.IsNull(this.tableLDEN.LDEN_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_TYPENull() {
                this[this.tableLDEN.LDEN_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_CONDNull() {
                return this.IsNull(this.tableLDEN.LDEN_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_CONDNull() {
                this[this.tableLDEN.LDEN_CONDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_SMTYNull() {
                return this.IsNull(this.tableLDEN.LDEN_SMTYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLDEN_SMTYNull() {
                this[this.tableLDEN.LDEN_SMTYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLDEN_MCNull() {
                return this.IsNull(this.tableLDEN.LDEN_MCColumn);
            }
        }
    }
}
#pragma warning restore 1591

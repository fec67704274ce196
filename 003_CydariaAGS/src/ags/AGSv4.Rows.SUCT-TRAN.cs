#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SUCTRow : global::System.Data.DataRow {
            
            private SUCTDataTable tableSUCT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableSUCT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableSUCT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableSUCT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableSUCT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableSUCT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableSUCT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableSUCT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableSUCT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableSUCT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableSUCT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableSUCT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableSUCT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_DIAM {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_DIAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_DIAM\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_DIAMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_LEN {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_LENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_LEN\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_LENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_COND {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_COND\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_CONDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_BDEN\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_BDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_DDEN\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_DDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_MC {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_MC\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_VAL {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_VALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_VAL\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_VALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_REM {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_REM\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_METH {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_METH\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_LAB {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_LAB\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SUCT_CRED {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.SUCT_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUCT_CRED\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.SUCT_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableSUCT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'SUCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSUCT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["SUCTSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["SUCTSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableSUCT.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableSUCT.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableSUCT.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableSUCT.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_DIAMNull() {
                return this.IsNull(this.tableSUCT.SUCT_DIAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_DIAMNull() {
                this[this.tableSUCT.SUCT_DIAMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_LENNull() {
                return this.IsNull(this.tableSUCT.SUCT_LENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_LENNull() {
                this[this.tableSUCT.SUCT_LENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_CONDNull() {
                return this.IsNull(this.tableSUCT.SUCT_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_CONDNull() {
                this[this.tableSUCT.SUCT_CONDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_BDENNull() {
                return this.IsNull(this.tableSUCT.SUCT_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_BDENNull() {
                this[this.tableSUCT.SUCT_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_DDENNull() {
                return this.IsNull(this.tableSUCT.SUCT_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_DDENNull() {
                this[this.tableSUCT.SUCT_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_MCNull() {
                return this.IsNull(this.tableSUCT.SUCT_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_MCNull() {
                this[this.tableSUCT.SUCT_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_VALNull() {
                return this.IsNull(this.tableSUCT.SUCT_VALColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_VALNull() {
                this[this.tableSUCT.SUCT_VALColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_REMNull() {
                return this.IsNull(this.tableSUCT.SUCT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_REMNull() {
                this[this.tableSUCT.SUCT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_METHNull() {
                return this.IsNull(this.tableSUCT.SUCT_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_METHNull() {
                this[this.tableSUCT.SUCT_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_LABNull() {
                return this.IsNull(this.tableSUCT.SUCT_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_LABNull() {
                this[this.tableSUCT.SUCT_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSUCT_CREDNull() {
                return this.IsNull(this.tableSUCT.SUCT_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSUCT_CREDNull() {
                this[this.tableSUCT.SUCT_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableSUCT.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableSUCT.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSUCT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableSUCT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TNPCRow : global::System.Data.DataRow {
            
            private TNPCDataTable tableTNPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TNPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTNPC = ((TNPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableTNPC.LOCA_IDColumn]));
                }
                set {
                    this[this.tableTNPC.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableTNPC.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableTNPC.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableTNPC.SAMP_REFColumn]));
                }
                set {
                    this[this.tableTNPC.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableTNPC.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableTNPC.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableTNPC.SAMP_IDColumn]));
                }
                set {
                    this[this.tableTNPC.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableTNPC.SPEC_REFColumn]));
                }
                set {
                    this[this.tableTNPC.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableTNPC.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableTNPC.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNPC_TESN {
                get {
                    return ((string)(this[this.tableTNPC.TNPC_TESNColumn]));
                }
                set {
                    this[this.tableTNPC.TNPC_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNPC_DRY {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.TNPC_DRYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TNPC_DRY\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.TNPC_DRYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNPC_WET {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.TNPC_WETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TNPC_WET\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.TNPC_WETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNPC_REM {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.TNPC_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TNPC_REM\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.TNPC_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNPC_METH {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.TNPC_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TNPC_METH\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.TNPC_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNPC_LAB {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.TNPC_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TNPC_LAB\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.TNPC_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNPC_CRED {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.TNPC_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TNPC_CRED\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.TNPC_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTNPC.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TNPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTNPC.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["TNPCSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TNPCSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableTNPC.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableTNPC.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableTNPC.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableTNPC.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTNPC_DRYNull() {
                return this.IsNull(this.tableTNPC.TNPC_DRYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTNPC_DRYNull() {
                this[this.tableTNPC.TNPC_DRYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTNPC_WETNull() {
                return this.IsNull(this.tableTNPC.TNPC_WETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTNPC_WETNull() {
                this[this.tableTNPC.TNPC_WETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTNPC_REMNull() {
                return this.IsNull(this.tableTNPC.TNPC_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTNPC_REMNull() {
                this[this.tableTNPC.TNPC_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTNPC_METHNull() {
                return this.IsNull(this.tableTNPC.TNPC_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTNPC_METHNull() {
                this[this.tableTNPC.TNPC_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTNPC_LABNull() {
                return this.IsNull(this.tableTNPC.TNPC_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTNPC_LABNull() {
                this[this.tableTNPC.TNPC_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTNPC_CREDNull() {
                return this.IsNull(this.tableTNPC.TNPC_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTNPC_CREDNull() {
                this[this.tableTNPC.TNPC_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableTNPC.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableTNPC.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTNPC.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTNPC.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TRANRow : global::System.Data.DataRow {
            
            private TRANDataTable tableTRAN;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TRANRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTRAN = ((TRANDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_ISNO {
                get {
                    return ((string)(this[this.tableTRAN.TRAN_ISNOColumn]));
                }
                set {
                    this[this.tableTRAN.TRAN_ISNOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_DATE {
                get {
                    return ((string)(this[this.tableTRAN.TRAN_DATEColumn]));
                }
                set {
                    this[this.tableTRAN.TRAN_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_PROD {
                get {
                    try {
                        return ((string)(this[this.tableTRAN.TRAN_PRODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRAN_PROD\' in table \'TRAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRAN.TRAN_PRODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_STAT {
                get {
                    return ((string)(this[this.tableTRAN.TRAN_STATColumn]));
                }
                set {
                    this[this.tableTRAN.TRAN_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_DESC {
                get {
                    try {
                        return ((string)(this[this.tableTRAN.TRAN_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRAN_DESC\' in table \'TRAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRAN.TRAN_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_AGS {
                get {
                    return ((string)(this[this.tableTRAN.TRAN_AGSColumn]));
                }
                set {
                    this[this.tableTRAN.TRAN_AGSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_RECV {
                get {
                    try {
                        return ((string)(this[this.tableTRAN.TRAN_RECVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRAN_RECV\' in table \'TRAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRAN.TRAN_RECVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_DLIM {
                get {
                    try {
                        return ((string)(this[this.tableTRAN.TRAN_DLIMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRAN_DLIM\' in table \'TRAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRAN.TRAN_DLIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_RCON {
                get {
                    try {
                        return ((string)(this[this.tableTRAN.TRAN_RCONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRAN_RCON\' in table \'TRAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRAN.TRAN_RCONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRAN_REM {
                get {
                    try {
                        return ((string)(this[this.tableTRAN.TRAN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRAN_REM\' in table \'TRAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRAN.TRAN_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTRAN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TRAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTRAN.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRAN_PRODNull() {
                return this.IsNull(this.tableTRAN.TRAN_PRODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRAN_PRODNull() {
                this[this.tableTRAN.TRAN_PRODColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

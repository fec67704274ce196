namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
    
        public partial class RTENRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_LABNull() {
                this[this.tableRTEN.RTEN_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRTEN_CREDNull() {
                return this.IsNull(this.tableRTEN.RTEN_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRTEN_CREDNull() {
                this[this.tableRTEN.RTEN_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRTEN.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableRTEN.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRTEN.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableRTEN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RUCSRow : global::System.Data.DataRow {
            
            private RUCSDataTable tableRUCS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RUCSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRUCS = ((RUCSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableRUCS.LOCA_IDColumn]));
                }
                set {
                    this[this.tableRUCS.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRUCS.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRUCS.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRUCS.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRUCS.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRUCS.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRUCS.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRUCS.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRUCS.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRUCS.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRUCS.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableRUCS.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRUCS.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_SDIA {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_SDIA\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_SDIAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_LEN {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_LENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_LEN\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_LENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_MC {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_MC\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_COND {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_COND\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_CONDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_DURN {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_DURN\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_DURNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_STRA {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_STRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_STRA\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_STRAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_UCS {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_UCSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_UCS\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_UCSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_MODE {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_MODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_MODE\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_MODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_E {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_EColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_E\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_EColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_MU {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_MUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_MU\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_MUColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_ESTR {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_ESTRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_ESTR\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_ESTRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_ETYP {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_ETYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_ETYP\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_ETYPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_MACH {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_MACHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_MACH\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_MACHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_REM {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_REM\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_METH {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_METH\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_LAB\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RUCS_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.RUCS_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RUCS_CRED\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.RUCS_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRUCS.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RUCS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRUCS.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RUCSSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RUCSSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRUCS.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableRUCS.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRUCS.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableRUCS.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_SDIANull() {
                return this.IsNull(this.tableRUCS.RUCS_SDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_SDIANull() {
                this[this.tableRUCS.RUCS_SDIAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_LENNull() {
                return this.IsNull(this.tableRUCS.RUCS_LENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_LENNull() {
                this[this.tableRUCS.RUCS_LENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_MCNull() {
                return this.IsNull(this.tableRUCS.RUCS_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_MCNull() {
                this[this.tableRUCS.RUCS_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_CONDNull() {
                return this.IsNull(this.tableRUCS.RUCS_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_CONDNull() {
                this[this.tableRUCS.RUCS_CONDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_DURNNull() {
                return this.IsNull(this.tableRUCS.RUCS_DURNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_DURNNull() {
                this[this.tableRUCS.RUCS_DURNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_STRANull() {
                return this.IsNull(this.tableRUCS.RUCS_STRAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_STRANull() {
                this[this.tableRUCS.RUCS_STRAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_UCSNull() {
                return this.IsNull(this.tableRUCS.RUCS_UCSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_UCSNull() {
                this[this.tableRUCS.RUCS_UCSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_MODENull() {
                return this.IsNull(this.tableRUCS.RUCS_MODEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_MODENull() {
                this[this.tableRUCS.RUCS_MODEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_ENull() {
                return this.IsNull(this.tableRUCS.RUCS_EColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_ENull() {
                this[this.tableRUCS.RUCS_EColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_MUNull() {
                return this.IsNull(this.tableRUCS.RUCS_MUColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_MUNull() {
                this[this.tableRUCS.RUCS_MUColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_ESTRNull() {
                return this.IsNull(this.tableRUCS.RUCS_ESTRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_ESTRNull() {
                this[this.tableRUCS.RUCS_ESTRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_ETYPNull() {
                return this.IsNull(this.tableRUCS.RUCS_ETYPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_ETYPNull() {
                this[this.tableRUCS.RUCS_ETYPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_MACHNull() {
                return this.IsNull(this.tableRUCS.RUCS_MACHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_MACHNull() {
                this[this.tableRUCS.RUCS_MACHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_REMNull() {
                return this.IsNull(this.tableRUCS.RUCS_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_REMNull() {
                this[this.tableRUCS.RUCS_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_METHNull() {
                return this.IsNull(this.tableRUCS.RUCS_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_METHNull() {
                this[this.tableRUCS.RUCS_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_LABNull() {
                return this.IsNull(this.tableRUCS.RUCS_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_LABNull() {
                this[this.tableRUCS.RUCS_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRUCS_CREDNull() {
                return this.IsNull(this.tableRUCS.RUCS_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRUCS_CREDNull() {
                this[this.tableRUCS.RUCS_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRUCS.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableRUCS.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRUCS.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableRUCS.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RWCORow : global::System.Data.DataRow {
            
            private RWCODataTable tableRWCO;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RWCORow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRWCO = ((RWCODataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableRWCO.LOCA_IDColumn]));
                }
                set {
                    this[this.tableRWCO.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRWCO.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRWCO.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRWCO.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRWCO.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRWCO.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRWCO.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRWCO.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRWCO.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRWCO.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRWCO.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableRWCO.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRWCO.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RWCO_MC {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.RWCO_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RWCO_MC\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.RWCO_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RWCO_REM {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.RWCO_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RWCO_REM\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.RWCO_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RWCO_METH {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.RWCO_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RWCO_METH\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.RWCO_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RWCO_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.RWCO_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RWCO_LAB\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.RWCO_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RWCO_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.RWCO_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RWCO_CRED\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.RWCO_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRWCO.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RWCO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRWCO.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RWCOSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RWCOSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRWCO.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableRWCO.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRWCO.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableRWCO.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRWCO_MCNull() {
                return this.IsNull(this.tableRWCO.RWCO_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRWCO_MCNull() {
                this[this.tableRWCO.RWCO_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRWCO_REMNull() {
                return this.IsNull(this.tableRWCO.RWCO_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRWCO_REMNull() {
                this[this.tableRWCO.RWCO_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRWCO_METHNull() {
                return this.IsNull(this.tableRWCO.RWCO_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRWCO_METHNull() {
                this[this.tableRWCO.RWCO_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRWCO_LABNull() {
                return this.IsNull(this.tableRWCO.RWCO_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRWCO_LABNull() {
                this[this.tableRWCO.RWCO_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRWCO_CREDNull() {
                return this.IsNull(this.tableRWCO.RWCO_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRWCO_CREDNull() {
                this[this.tableRWCO.RWCO_CREDColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

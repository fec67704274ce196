namespace Cydaria.AGS.ags {
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class DPRBRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRB_BLOW {
                get {
                    try {
                        return ((string)(this[this.tableDPRB.DPRB_BLOWColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRB_BLOW\' in table \'DPRB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRB.DPRB_BLOWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRB_CBLW {
                get {
                    try {
                        return ((string)(this[this.tableDPRB.DPRB_CBLWColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRB_CBLW\' in table \'DPRB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRB.DPRB_CBLWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRB_TORQ {
                get {
                    try {
                        return ((string)(this[this.tableDPRB.DPRB_TORQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRB_TORQ\' in table \'DPRB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRB.DPRB_TORQColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRB_DEL {
                get {
                    try {
                        return ((string)(this[this.tableDPRB.DPRB_DELColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRB_DEL\' in table \'DPRB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRB.DPRB_DELColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRB_INC {
                get {
                    try {
                        return ((string)(this[this.tableDPRB.DPRB_INCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRB_INC\' in table \'DPRB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRB.DPRB_INCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRB_REM {
                get {
                    try {
                        return ((string)(this[this.tableDPRB.DPRB_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRB_REM\' in table \'DPRB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRB.DPRB_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDPRB.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DPRB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRB.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DPRGRow DPRGRowParent {
                get {
                    return ((DPRGRow)(this.GetParentRow(this.Table.ParentRelations["DPRBDPRG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DPRBDPRG"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRB_BLOWNull() {
                return this.IsNull(this.tableDPRB.DPRB_BLOWColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRB_BLOWNull() {
                this[this.tableDPRB.DPRB_BLOWColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRB_CBLWNull() {
                return this.IsNull(this.tableDPRB.DPRB_CBLWColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRB_CBLWNull() {
                this[this.tableDPRB.DPRB_CBLWColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRB_TORQNull() {
                return this.IsNull(this.tableDPRB.DPRB_TORQColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRB_TORQNull() {
                this[this.tableDPRB.DPRB_TORQColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRB_DELNull() {
                return this.IsNull(this.tableDPRB.DPRB_DELColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRB_DELNull() {
                this[this.tableDPRB.DPRB_DELColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRB_INCNull() {
                return this.IsNull(this.tableDPRB.DPRB_INCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRB_INCNull() {
                this[this.tableDPRB.DPRB_INCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRB_REMNull() {
                return this.IsNull(this.tableDPRB.DPRB_REMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRB_REMNull() {
                this[this.tableDPRB.DPRB_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDPRB.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDPRB.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DPRGRow : global::System.Data.DataRow {
            
            private DPRGDataTable tableDPRG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DPRGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDPRG = ((DPRGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDPRG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDPRG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_DATE {
                get {
                    return ((string)(this[this.tableDPRG.DPRG_DATEColumn]));
                }
                set {
                    this[this.tableDPRG.DPRG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_TESN {
                get {
                    return ((string)(this[this.tableDPRG.DPRG_TESNColumn]));
                }
                set {
                    this[this.tableDPRG.DPRG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_TYPE\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_METH {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_METH\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_MASS {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_MASSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_MASS\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_MASSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_DROP {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_DROPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_DROP\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_DROPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_CONE {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_CONEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_CONE\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_CONEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_ROD {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_RODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_ROD\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_RODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_TANV {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_TANVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_TANV\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_TANVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_DAMP {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_DAMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_DAMP\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_DAMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_TIP {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_TIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_TIP\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_TIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_REM {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_REM\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_ANG {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_ANGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_ANG\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_ANGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_RMSS {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_RMSSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_RMSS\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_RMSSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_PARF {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_PARFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_PARF\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_PARFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_PDIU {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_PDIUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_PDIU\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_PDIUColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_BCF {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_BCFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_BCF\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_BCFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_GW {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_GWColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_GW\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_GWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_REET {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_REETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_REET\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_REETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_ENV {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_ENV\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_CONT {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_CONT\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.DPRG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DPRG_CRED\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.DPRG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDPRG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DPRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDPRG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["DPRGLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DPRGLOCA"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_TYPENull() {
                return this.IsNull(this.tableDPRG.DPRG_TYPEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_TYPENull() {
                this[this.tableDPRG.DPRG_TYPEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_METHNull() {
                return this.IsNull(this.tableDPRG.DPRG_METHColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_METHNull() {
                this[this.tableDPRG.DPRG_METHColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_MASSNull() {
                return this.IsNull(this.tableDPRG.DPRG_MASSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_MASSNull() {
                this[this.tableDPRG.DPRG_MASSColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_DROPNull() {
                return this.IsNull(this.tableDPRG.DPRG_DROPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_DROPNull() {
                this[this.tableDPRG.DPRG_DROPColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_CONENull() {
                return this.IsNull(this.tableDPRG.DPRG_CONEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_CONENull() {
                this[this.tableDPRG.DPRG_CONEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_RODNull() {
                return this.IsNull(this.tableDPRG.DPRG_RODColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_RODNull() {
                this[this.tableDPRG.DPRG_RODColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_TANVNull() {
                return this.IsNull(this.tableDPRG.DPRG_TANVColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_TANVNull() {
                this[this.tableDPRG.DPRG_TANVColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_DAMPNull() {
                return this.IsNull(this.tableDPRG.DPRG_DAMPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_DAMPNull() {
                this[this.tableDPRG.DPRG_DAMPColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_TIPNull() {
                return this.IsNull(this.tableDPRG.DPRG_TIPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_TIPNull() {
                this[this.tableDPRG.DPRG_TIPColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_REMNull() {
                return this.IsNull(this.tableDPRG.DPRG_REMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_REMNull() {
                this[this.tableDPRG.DPRG_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_ANGNull() {
                return this.IsNull(this.tableDPRG.DPRG_ANGColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_ANGNull() {
                this[this.tableDPRG.DPRG_ANGColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_RMSSNull() {
                return this.IsNull(this.tableDPRG.DPRG_RMSSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_RMSSNull() {
                this[this.tableDPRG.DPRG_RMSSColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_PARFNull() {
                return this.IsNull(this.tableDPRG.DPRG_PARFColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_PARFNull() {
                this[this.tableDPRG.DPRG_PARFColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_PDIUNull() {
                return this.IsNull(this.tableDPRG.DPRG_PDIUColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_PDIUNull() {
                this[this.tableDPRG.DPRG_PDIUColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_BCFNull() {
                return this.IsNull(this.tableDPRG.DPRG_BCFColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_BCFNull() {
                this[this.tableDPRG.DPRG_BCFColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_GWNull() {
                return this.IsNull(this.tableDPRG.DPRG_GWColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_GWNull() {
                this[this.tableDPRG.DPRG_GWColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_REETNull() {
                return this.IsNull(this.tableDPRG.DPRG_REETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_REETNull() {
                this[this.tableDPRG.DPRG_REETColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_ENVNull() {
                return this.IsNull(this.tableDPRG.DPRG_ENVColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_ENVNull() {
                this[this.tableDPRG.DPRG_ENVColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_CONTNull() {
                return this.IsNull(this.tableDPRG.DPRG_CONTColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_CONTNull() {
                this[this.tableDPRG.DPRG_CONTColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDPRG_CREDNull() {
                return this.IsNull(this.tableDPRG.DPRG_CREDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDPRG_CREDNull() {
                this[this.tableDPRG.DPRG_CREDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableDPRG.TEST_STATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableDPRG.TEST_STATColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDPRG.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDPRG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DPRBRow[] GetDPRBRows() {
                if ((this.Table.ChildRelations["DPRBDPRG"] == null)) {
                    return new DPRBRow[0];
                }
                else {
                    return ((DPRBRow[])(this.GetChildRows(this.Table.ChildRelations["DPRBDPRG"])));
                }
            }
        }
        
        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DREMRow : global::System.Data.DataRow {
            
            private DREMDataTable tableDREM;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DREMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDREM = ((DREMDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDREM.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDREM.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DREM_TOP {
                get {
                    return ((string)(this[this.tableDREM.DREM_TOPColumn]));
                }
                set {
                    this[this.tableDREM.DREM_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DREM_BASE {
                get {
                    return ((string)(this[this.tableDREM.DREM_BASEColumn]));
                }
                set {
                    this[this.tableDREM.DREM_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DREM_REM {
                get {
                    try {
                        return ((string)(this[this.tableDREM.DREM_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DREM_REM\' in table \'DREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDREM.DREM_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDREM.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDREM.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["DREMLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DREMLOCA"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDREM_REMNull() {
                return this.IsNull(this.tableDREM.DREM_REMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDREM_REMNull() {
                this[this.tableDREM.DREM_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDREM.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDREM.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ERESRow : global::System.Data.DataRow {
            
            private ERESDataTable tableERES;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ERESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableERES = ((ERESDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableERES.LOCA_IDColumn]));
                }
                set {
                    this[this.tableERES.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableERES.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableERES.SAMP_TOPColumn] = value;
                }
            }
        }
    }
}

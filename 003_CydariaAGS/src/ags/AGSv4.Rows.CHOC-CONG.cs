namespace Cydaria.AGS.ags {
    using System;
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        
        public partial class CHOCRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["CHOCSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CHOCSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_REFNull() {
                return this.IsNull(this.tableCHOC.CHOC_REFColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_REFNull() {
                this[this.tableCHOC.CHOC_REFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_FROMNull() {
                return this.IsNull(this.tableCHOC.CHOC_FROMColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_FROMNull() {
                this[this.tableCHOC.CHOC_FROMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_TONull() {
                return this.IsNull(this.tableCHOC.CHOC_TOColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_TONull() {
                this[this.tableCHOC.CHOC_TOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_DDISNull() {
                return this.IsNull(this.tableCHOC.CHOC_DDISColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_DDISNull() {
                this[this.tableCHOC.CHOC_DDISColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_BTCHNull() {
                return this.IsNull(this.tableCHOC.CHOC_BTCHColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_BTCHNull() {
                this[this.tableCHOC.CHOC_BTCHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_REMNull() {
                return this.IsNull(this.tableCHOC.CHOC_REMColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_REMNull() {
                this[this.tableCHOC.CHOC_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHOC_CONTNull() {
                return this.IsNull(this.tableCHOC.CHOC_CONTColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHOC_CONTNull() {
                this[this.tableCHOC.CHOC_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCHOC.FILE_FSETColumn);
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCHOC.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CMPGRow : global::System.Data.DataRow {
            
            private CMPGDataTable tableCMPG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CMPGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCMPG = ((CMPGDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCMPG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCMPG.LOCA_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableCMPG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableCMPG.SAMP_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableCMPG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableCMPG.SAMP_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableCMPG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableCMPG.SAMP_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableCMPG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableCMPG.SAMP_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableCMPG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableCMPG.SPEC_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableCMPG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableCMPG.SPEC_DPTHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_TESN {
                get {
                    return ((string)(this[this.tableCMPG.CMPG_TESNColumn]));
                }
                set {
                    this[this.tableCMPG.CMPG_TESNColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.SPEC_PREPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.SPEC_DESCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_TYPE\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_MOLD {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_MOLDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_MOLD\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_MOLDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_375 {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_375Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_375\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_375Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_200 {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_200Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_200\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_200Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_PDEN {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_PDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_PDEN\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_PDENColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_MAXD {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_MAXDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_MAXD\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_MAXDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_MCOP {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_MCOPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_MCOP\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_MCOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_STAB {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_STAB\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_STABColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_STYP {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_STYP\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_STYPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_REM {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_REM\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_REMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_METH {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_METH\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_METHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_LAB\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_LABColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.CMPG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPG_CRED\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.CMPG_CREDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.TEST_STATColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCMPG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CMPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPG.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["CMPGSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CMPGSAMP"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableCMPG.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableCMPG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableCMPG.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableCMPG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_TYPENull() {
                return this.IsNull(this.tableCMPG.CMPG_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_TYPENull() {
                this[this.tableCMPG.CMPG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_MOLDNull() {
                return this.IsNull(this.tableCMPG.CMPG_MOLDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_MOLDNull() {
                this[this.tableCMPG.CMPG_MOLDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_375Null() {
                return this.IsNull(this.tableCMPG.CMPG_375Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_375Null() {
                this[this.tableCMPG.CMPG_375Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_200Null() {
                return this.IsNull(this.tableCMPG.CMPG_200Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_200Null() {
                this[this.tableCMPG.CMPG_200Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_PDENNull() {
                return this.IsNull(this.tableCMPG.CMPG_PDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_PDENNull() {
                this[this.tableCMPG.CMPG_PDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_MAXDNull() {
                return this.IsNull(this.tableCMPG.CMPG_MAXDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_MAXDNull() {
                this[this.tableCMPG.CMPG_MAXDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_MCOPNull() {
                return this.IsNull(this.tableCMPG.CMPG_MCOPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_MCOPNull() {
                this[this.tableCMPG.CMPG_MCOPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_STABNull() {
                return this.IsNull(this.tableCMPG.CMPG_STABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_STABNull() {
                this[this.tableCMPG.CMPG_STABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_STYPNull() {
                return this.IsNull(this.tableCMPG.CMPG_STYPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_STYPNull() {
                this[this.tableCMPG.CMPG_STYPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_REMNull() {
                return this.IsNull(this.tableCMPG.CMPG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_REMNull() {
                this[this.tableCMPG.CMPG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_METHNull() {
                return this.IsNull(this.tableCMPG.CMPG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_METHNull() {
                this[this.tableCMPG.CMPG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_LABNull() {
                return this.IsNull(this.tableCMPG.CMPG_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_LABNull() {
                this[this.tableCMPG.CMPG_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPG_CREDNull() {
                return this.IsNull(this.tableCMPG.CMPG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPG_CREDNull() {
                this[this.tableCMPG.CMPG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableCMPG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableCMPG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCMPG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCMPG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPTRow[] GetCMPTRows() {
                if ((this.Table.ChildRelations["CMPTCMPG"] == null)) {
                    return new CMPTRow[0];
                }
                else {
                    return ((CMPTRow[])(this.GetChildRows(this.Table.ChildRelations["CMPTCMPG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CMPTRow : global::System.Data.DataRow {
            
            private CMPTDataTable tableCMPT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CMPTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCMPT = ((CMPTDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCMPT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCMPT.LOCA_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableCMPT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableCMPT.SAMP_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableCMPT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableCMPT.SAMP_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableCMPT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableCMPT.SAMP_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableCMPT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableCMPT.SAMP_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableCMPT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableCMPT.SPEC_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableCMPT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableCMPT.SPEC_DPTHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPG_TESN {
                get {
                    return ((string)(this[this.tableCMPT.CMPG_TESNColumn]));
                }
                set {
                    this[this.tableCMPT.CMPG_TESNColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPT_TESN {
                get {
                    return ((string)(this[this.tableCMPT.CMPT_TESNColumn]));
                }
                set {
                    this[this.tableCMPT.CMPT_TESNColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPT_MC {
                get {
                    try {
                        return ((string)(this[this.tableCMPT.CMPT_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPT_MC\' in table \'CMPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPT.CMPT_MCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CMPT_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableCMPT.CMPT_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CMPT_DDEN\' in table \'CMPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPT.CMPT_DDENColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCMPT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CMPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCMPT.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CMPGRow CMPGRowParent {
                get {
                    return ((CMPGRow)(this.GetParentRow(this.Table.ParentRelations["CMPTCMPG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CMPTCMPG"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPT_MCNull() {
                return this.IsNull(this.tableCMPT.CMPT_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPT_MCNull() {
                this[this.tableCMPT.CMPT_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCMPT_DDENNull() {
                return this.IsNull(this.tableCMPT.CMPT_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCMPT_DDENNull() {
                this[this.tableCMPT.CMPT_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCMPT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCMPT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CONGRow : global::System.Data.DataRow {
            
            private CONGDataTable tableCONG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CONGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCONG = ((CONGDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCONG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCONG.LOCA_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableCONG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableCONG.SAMP_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableCONG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableCONG.SAMP_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableCONG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableCONG.SAMP_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableCONG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableCONG.SAMP_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableCONG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableCONG.SPEC_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableCONG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableCONG.SPEC_DPTHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableCONG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.SPEC_DESCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableCONG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.SPEC_PREPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_TYPE\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CONG_COND {
                get {
                    try {
                        return ((string)(this[this.tableCONG.CONG_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONG_COND\' in table \'CONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONG.CONG_CONDColumn] = value;
                }
            }
        }
    }
}

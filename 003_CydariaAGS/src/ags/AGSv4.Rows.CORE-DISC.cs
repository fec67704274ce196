namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CORERow : global::System.Data.DataRow {
            
            private COREDataTable tableCORE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCORE.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCORE.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["CORELOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CORELOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCORE_PRECNull() {
                return this.IsNull(this.tableCORE.CORE_PRECColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCORE_PRECNull() {
                this[this.tableCORE.CORE_PRECColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCORE_SRECNull() {
                return this.IsNull(this.tableCORE.CORE_SRECColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCORE_SRECNull() {
                this[this.tableCORE.CORE_SRECColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCORE_RQDNull() {
                return this.IsNull(this.tableCORE.CORE_RQDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCORE_RQDNull() {
                this[this.tableCORE.CORE_RQDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCORE_DIAMNull() {
                return this.IsNull(this.tableCORE.CORE_DIAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCORE_DIAMNull() {
                this[this.tableCORE.CORE_DIAMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCORE_DURNNull() {
                return this.IsNull(this.tableCORE.CORE_DURNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCORE_DURNNull() {
                this[this.tableCORE.CORE_DURNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCORE_REMNull() {
                return this.IsNull(this.tableCORE.CORE_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCORE_REMNull() {
                this[this.tableCORE.CORE_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableCORE.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableCORE.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DCPGRow : global::System.Data.DataRow {
            
            private DCPGDataTable tableDCPG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DCPGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDCPG = ((DCPGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDCPG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDCPG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_DATE {
                get {
                    return ((string)(this[this.tableDCPG.DCPG_DATEColumn]));
                }
                set {
                    this[this.tableDCPG.DCPG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_TESN {
                get {
                    return ((string)(this[this.tableDCPG.DCPG_TESNColumn]));
                }
                set {
                    this[this.tableDCPG.DCPG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_DPTH {
                get {
                    return ((string)(this[this.tableDCPG.DCPG_DPTHColumn]));
                }
                set {
                    this[this.tableDCPG.DCPG_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_ZERO {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.DCPG_ZEROColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPG_ZERO\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.DCPG_ZEROColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_LREM {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.DCPG_LREMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPG_LREM\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.DCPG_LREMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_REM {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.DCPG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPG_REM\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.DCPG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_ENV {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.DCPG_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPG_ENV\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.DCPG_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_METH {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.DCPG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPG_METH\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.DCPG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_CONT {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.DCPG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPG_CONT\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.DCPG_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.DCPG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPG_CRED\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.DCPG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDCPG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["DCPGLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DCPGLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPG_ZERONull() {
                return this.IsNull(this.tableDCPG.DCPG_ZEROColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPG_ZERONull() {
                this[this.tableDCPG.DCPG_ZEROColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPG_LREMNull() {
                return this.IsNull(this.tableDCPG.DCPG_LREMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPG_LREMNull() {
                this[this.tableDCPG.DCPG_LREMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPG_REMNull() {
                return this.IsNull(this.tableDCPG.DCPG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPG_REMNull() {
                this[this.tableDCPG.DCPG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPG_ENVNull() {
                return this.IsNull(this.tableDCPG.DCPG_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPG_ENVNull() {
                this[this.tableDCPG.DCPG_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPG_METHNull() {
                return this.IsNull(this.tableDCPG.DCPG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPG_METHNull() {
                this[this.tableDCPG.DCPG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPG_CONTNull() {
                return this.IsNull(this.tableDCPG.DCPG_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPG_CONTNull() {
                this[this.tableDCPG.DCPG_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPG_CREDNull() {
                return this.IsNull(this.tableDCPG.DCPG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPG_CREDNull() {
                this[this.tableDCPG.DCPG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableDCPG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableDCPG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDCPG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDCPG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPTRow[] GetDCPTRows() {
                if ((this.Table.ChildRelations["DCPTDCPG"] == null)) {
                    return new DCPTRow[0];
                }
                else {
                    return ((DCPTRow[])(base.GetChildRows(this.Table.ChildRelations["DCPTDCPG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DCPTRow : global::System.Data.DataRow {
            
            private DCPTDataTable tableDCPT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DCPTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDCPT = ((DCPTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDCPT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDCPT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_DATE {
                get {
                    return ((string)(this[this.tableDCPT.DCPG_DATEColumn]));
                }
                set {
                    this[this.tableDCPT.DCPG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_TESN {
                get {
                    return ((string)(this[this.tableDCPT.DCPG_TESNColumn]));
                }
                set {
                    this[this.tableDCPT.DCPG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPG_DPTH {
                get {
                    return ((string)(this[this.tableDCPT.DCPG_DPTHColumn]));
                }
                set {
                    this[this.tableDCPT.DCPG_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPT_CBLO {
                get {
                    return ((string)(this[this.tableDCPT.DCPT_CBLOColumn]));
                }
                set {
                    this[this.tableDCPT.DCPT_CBLOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPT_PEN {
                get {
                    try {
                        return ((string)(this[this.tableDCPT.DCPT_PENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPT_PEN\' in table \'DCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPT.DCPT_PENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPT_DEL {
                get {
                    try {
                        return ((string)(this[this.tableDCPT.DCPT_DELColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPT_DEL\' in table \'DCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPT.DCPT_DELColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DCPT_REM {
                get {
                    try {
                        return ((string)(this[this.tableDCPT.DCPT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DCPT_REM\' in table \'DCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDCPT.DCPT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPGRow DCPGRowParent {
                get {
                    return ((DCPGRow)(this.GetParentRow(this.Table.ParentRelations["DCPTDCPG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DCPTDCPG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPT_PENNull() {
                return this.IsNull(this.tableDCPT.DCPT_PENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPT_PENNull() {
                this[this.tableDCPT.DCPT_PENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPT_DELNull() {
                return this.IsNull(this.tableDCPT.DCPT_DELColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPT_DELNull() {
                this[this.tableDCPT.DCPT_DELColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCPT_REMNull() {
                return this.IsNull(this.tableDCPT.DCPT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDCPT_REMNull() {
                this[this.tableDCPT.DCPT_REMColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DETLRow : global::System.Data.DataRow {

            private DETLDataTable tableDETL;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DETLRow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
                this.tableDETL = ((DETLDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDETL.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDETL.LOCA_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DETL_TOP {
                get {
                    return ((string)(this[this.tableDETL.DETL_TOPColumn]));
                }
                set {
                    this[this.tableDETL.DETL_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DETL_BASE {
                get {
                    return ((string)(this[this.tableDETL.DETL_BASEColumn]));
                }
                set {
                    this[this.tableDETL.DETL_BASEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DETL_DESC {
                get {
                    try {
                        return ((string)(this[this.tableDETL.DETL_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DETL_DESC\' in table \'DETL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDETL.DETL_DESCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDETL.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DETL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDETL.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["DETLLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DETLLOCA"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDETL_DESCNull() {
                return this.IsNull(this.tableDETL.DETL_DESCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDETL_DESCNull() {
                this[this.tableDETL.DETL_DESCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDETL.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDETL.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DICTRow : global::System.Data.DataRow {
            
            private DICTDataTable tableDICT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DICTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDICT = ((DICTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_TYPE {
                get {
                    return ((string)(this[this.tableDICT.DICT_TYPEColumn]));
                }
                set {
                    this[this.tableDICT.DICT_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_GRP {
                get {
                    return ((string)(this[this.tableDICT.DICT_GRPColumn]));
                }
                set {
                    this[this.tableDICT.DICT_GRPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_HDNG {
                get {
                    return ((string)(this[this.tableDICT.DICT_HDNGColumn]));
                }
                set {
                    this[this.tableDICT.DICT_HDNGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_STAT {
                get {
                    return ((string)(this[this.tableDICT.DICT_STATColumn]));
                }
                set {
                    this[this.tableDICT.DICT_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_DTYP {
                get {
                    return ((string)(this[this.tableDICT.DICT_DTYPColumn]));
                }
                set {
                    this[this.tableDICT.DICT_DTYPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_DESC {
                get {
                    return ((string)(this[this.tableDICT.DICT_DESCColumn]));
                }
                set {
                    this[this.tableDICT.DICT_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_UNIT {
                get {
                    return ((string)(this[this.tableDICT.DICT_UNITColumn]));
                }
                set {
                    this[this.tableDICT.DICT_UNITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_EXMP {
                get {
                    return ((string)(this[this.tableDICT.DICT_EXMPColumn]));
                }
                set {
                    this[this.tableDICT.DICT_EXMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DICT_PGRP {
                get {
                    return ((string)(this[this.tableDICT.DICT_PGRPColumn]));
                }
                set {
                    this[this.tableDICT.DICT_PGRPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDICT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DICT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDICT.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDICT.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDICT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DISCRow : global::System.Data.DataRow {
            
            private DISCDataTable tableDISC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DISCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDISC = ((DISCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDISC.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDISC.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_TOP {
                get {
                    return ((string)(this[this.tableDISC.DISC_TOPColumn]));
                }
                set {
                    this[this.tableDISC.DISC_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_BASE {
                get {
                    return ((string)(this[this.tableDISC.DISC_BASEColumn]));
                }
                set {
                    this[this.tableDISC.DISC_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FRAC_SET {
                get {
                    return ((string)(this[this.tableDISC.FRAC_SETColumn]));
                }
                set {
                    this[this.tableDISC.FRAC_SETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_NUMB {
                get {
                    return ((string)(this[this.tableDISC.DISC_NUMBColumn]));
                }
                set {
                    this[this.tableDISC.DISC_NUMBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_TYPE\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_DIP {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_DIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_DIP\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_DIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_DIR {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_DIRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_DIR\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_DIRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_RGH {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_RGHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_RGH\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_RGHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_PLAN {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_PLANColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_PLAN\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_PLANColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_WAVE {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_WAVEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_WAVE\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_WAVEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_AMP {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_AMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_AMP\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_AMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_JRC {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_JRCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_JRC\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_JRCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_APP {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_APPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_APP\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_APPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_APT {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_APTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_APT\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_APTColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

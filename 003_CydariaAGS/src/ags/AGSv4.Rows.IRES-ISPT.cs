#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class IRESRow : global::System.Data.DataRow {
            
            private IRESDataTable tableIRES;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["IRESLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["IRESLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_BASENull() {
                return this.IsNull(this.tableIRES.IRES_BASEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_BASENull() {
                this[this.tableIRES.IRES_BASEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_TYPENull() {
                return this.IsNull(this.tableIRES.IRES_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_TYPENull() {
                this[this.tableIRES.IRES_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_DATENull() {
                return this.IsNull(this.tableIRES.IRES_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_DATENull() {
                this[this.tableIRES.IRES_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_IRESNull() {
                return this.IsNull(this.tableIRES.IRES_IRESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_IRESNull() {
                this[this.tableIRES.IRES_IRESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_RES1Null() {
                return this.IsNull(this.tableIRES.IRES_RES1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_RES1Null() {
                this[this.tableIRES.IRES_RES1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_RES2Null() {
                return this.IsNull(this.tableIRES.IRES_RES2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_RES2Null() {
                this[this.tableIRES.IRES_RES2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_REMNull() {
                return this.IsNull(this.tableIRES.IRES_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_REMNull() {
                this[this.tableIRES.IRES_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_ENVNull() {
                return this.IsNull(this.tableIRES.IRES_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_ENVNull() {
                this[this.tableIRES.IRES_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_METHNull() {
                return this.IsNull(this.tableIRES.IRES_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_METHNull() {
                this[this.tableIRES.IRES_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_CONTNull() {
                return this.IsNull(this.tableIRES.IRES_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_CONTNull() {
                this[this.tableIRES.IRES_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIRES_CREDNull() {
                return this.IsNull(this.tableIRES.IRES_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIRES_CREDNull() {
                this[this.tableIRES.IRES_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableIRES.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableIRES.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull() {
                return this.IsNull(this.tableIRES.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull() {
                this[this.tableIRES.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableIRES.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableIRES.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ISAGRow : global::System.Data.DataRow {
            
            private ISAGDataTable tableISAG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ISAGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableISAG = ((ISAGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableISAG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableISAG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_TESN {
                get {
                    return ((string)(this[this.tableISAG.ISAG_TESNColumn]));
                }
                set {
                    this[this.tableISAG.ISAG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_DATE {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_DATE\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_DURN {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_DURN\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_DURNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_PWID {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_PWIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_PWID\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_PWIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_PLEN {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_PLENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_PLEN\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_PLENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_PDIA {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_PDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_PDIA\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_PDIAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_DPTS {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_DPTSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_DPTS\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_DPTSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_DPTE {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_DPTEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_DPTE\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_DPTEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_CONS {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_CONSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_CONS\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_CONSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_SI {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_SIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_SI\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_SIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_PORO {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_POROColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_PORO\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_POROColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_REM {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_REM\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_ENV {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_ENV\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_METH {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_METH\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_CONT {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_CONT\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableISAG.ISAG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAG_CRED\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.ISAG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableISAG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableISAG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ISAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["ISAGLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ISAGLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_DATENull() {
                return this.IsNull(this.tableISAG.ISAG_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_DATENull() {
                this[this.tableISAG.ISAG_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_DURNNull() {
                return this.IsNull(this.tableISAG.ISAG_DURNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_DURNNull() {
                this[this.tableISAG.ISAG_DURNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_PWIDNull() {
                return this.IsNull(this.tableISAG.ISAG_PWIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_PWIDNull() {
                this[this.tableISAG.ISAG_PWIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_PLENNull() {
                return this.IsNull(this.tableISAG.ISAG_PLENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_PLENNull() {
                this[this.tableISAG.ISAG_PLENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_PDIANull() {
                return this.IsNull(this.tableISAG.ISAG_PDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_PDIANull() {
                this[this.tableISAG.ISAG_PDIAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_DPTSNull() {
                return this.IsNull(this.tableISAG.ISAG_DPTSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_DPTSNull() {
                this[this.tableISAG.ISAG_DPTSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_DPTENull() {
                return this.IsNull(this.tableISAG.ISAG_DPTEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_DPTENull() {
                this[this.tableISAG.ISAG_DPTEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_CONSNull() {
                return this.IsNull(this.tableISAG.ISAG_CONSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_CONSNull() {
                this[this.tableISAG.ISAG_CONSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_SINull() {
                return this.IsNull(this.tableISAG.ISAG_SIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_SINull() {
                this[this.tableISAG.ISAG_SIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_PORONull() {
                return this.IsNull(this.tableISAG.ISAG_POROColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_PORONull() {
                this[this.tableISAG.ISAG_POROColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_REMNull() {
                return this.IsNull(this.tableISAG.ISAG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_REMNull() {
                this[this.tableISAG.ISAG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_ENVNull() {
                return this.IsNull(this.tableISAG.ISAG_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_ENVNull() {
                this[this.tableISAG.ISAG_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_METHNull() {
                return this.IsNull(this.tableISAG.ISAG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_METHNull() {
                this[this.tableISAG.ISAG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_CONTNull() {
                return this.IsNull(this.tableISAG.ISAG_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_CONTNull() {
                this[this.tableISAG.ISAG_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAG_CREDNull() {
                return this.IsNull(this.tableISAG.ISAG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAG_CREDNull() {
                this[this.tableISAG.ISAG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableISAG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableISAG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableISAG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableISAG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISATRow[] GetISATRows() {
                if ((this.Table.ChildRelations["ISATISAG"] == null)) {
                    return new ISATRow[0];
                }
                else {
                    return ((ISATRow[])(base.GetChildRows(this.Table.ChildRelations["ISATISAG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ISATRow : global::System.Data.DataRow {
            
            private ISATDataTable tableISAT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ISATRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableISAT = ((ISATDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableISAT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableISAT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAG_TESN {
                get {
                    return ((string)(this[this.tableISAT.ISAG_TESNColumn]));
                }
                set {
                    this[this.tableISAT.ISAG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAT_TIME {
                get {
                    return ((string)(this[this.tableISAT.ISAT_TIMEColumn]));
                }
                set {
                    this[this.tableISAT.ISAT_TIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAT_DPTH {
                get {
                    try {
                        return ((string)(this[this.tableISAT.ISAT_DPTHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAT_DPTH\' in table \'ISAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAT.ISAT_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISAT_REM {
                get {
                    try {
                        return ((string)(this[this.tableISAT.ISAT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISAT_REM\' in table \'ISAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAT.ISAT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableISAT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ISAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISAT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISAGRow ISAGRowParent {
                get {
                    return ((ISAGRow)(this.GetParentRow(this.Table.ParentRelations["ISATISAG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ISATISAG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAT_DPTHNull() {
                return this.IsNull(this.tableISAT.ISAT_DPTHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAT_DPTHNull() {
                this[this.tableISAT.ISAT_DPTHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISAT_REMNull() {
                return this.IsNull(this.tableISAT.ISAT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISAT_REMNull() {
                this[this.tableISAT.ISAT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableISAT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableISAT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ISPTRow : global::System.Data.DataRow {
            
            private ISPTDataTable tableISPT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ISPTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableISPT = ((ISPTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableISPT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableISPT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_TOP {
                get {
                    return ((string)(this[this.tableISPT.ISPT_TOPColumn]));
                }
                set {
                    this[this.tableISPT.ISPT_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_SEAT {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_SEATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_SEAT\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_SEATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_MAIN {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_MAINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_MAIN\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_MAINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_NPEN {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_NPENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_NPEN\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_NPENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_NVAL {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_NVALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_NVAL\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_NVALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_REP {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_REPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_REP\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_REPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_CAS {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_CASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_CAS\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_CASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_WAT {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_WATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_WAT\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_WATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_TYPE\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_HAM {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_HAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_HAM\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_HAMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_ERAT {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_ERATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_ERAT\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_ERATColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

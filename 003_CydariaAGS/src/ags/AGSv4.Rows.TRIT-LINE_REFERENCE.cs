namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet{
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TRITRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRIT_MODENull() {
                return this.IsNull(this.tableTRIT.TRIT_MODEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRIT_MODENull() {
                this[this.tableTRIT.TRIT_MODEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTRIT.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTRIT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TYPERow : global::System.Data.DataRow {
            
            private TYPEDataTable tableTYPE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TYPERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTYPE = ((TYPEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TYPE_TYPE {
                get {
                    return ((string)(this[this.tableTYPE.TYPE_TYPEColumn]));
                }
                set {
                    this[this.tableTYPE.TYPE_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TYPE_DESC {
                get {
                    return ((string)(this[this.tableTYPE.TYPE_DESCColumn]));
                }
                set {
                    this[this.tableTYPE.TYPE_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableTYPE.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'TYPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTYPE.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableTYPE.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableTYPE.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UNITRow : global::System.Data.DataRow {
            
            private UNITDataTable tableUNIT;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UNITRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUNIT = ((UNITDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UNIT_UNIT {
                get {
                    return ((string)(this[this.tableUNIT.UNIT_UNITColumn]));
                }
                set {
                    this[this.tableUNIT.UNIT_UNITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UNIT_DESC {
                get {
                    return ((string)(this[this.tableUNIT.UNIT_DESCColumn]));
                }
                set {
                    this[this.tableUNIT.UNIT_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableUNIT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'UNIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUNIT.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableUNIT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableUNIT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WADDRow : global::System.Data.DataRow {
            
            private WADDDataTable tableWADD;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WADDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWADD = ((WADDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableWADD.LOCA_IDColumn]));
                }
                set {
                    this[this.tableWADD.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WADD_TOP {
                get {
                    return ((string)(this[this.tableWADD.WADD_TOPColumn]));
                }
                set {
                    this[this.tableWADD.WADD_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WADD_BASE {
                get {
                    return ((string)(this[this.tableWADD.WADD_BASEColumn]));
                }
                set {
                    this[this.tableWADD.WADD_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WADD_VOLM {
                get {
                    try {
                        return ((string)(this[this.tableWADD.WADD_VOLMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WADD_VOLM\' in table \'WADD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWADD.WADD_VOLMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WADD_METH {
                get {
                    try {
                        return ((string)(this[this.tableWADD.WADD_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WADD_METH\' in table \'WADD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWADD.WADD_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WADD_REM {
                get {
                    try {
                        return ((string)(this[this.tableWADD.WADD_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WADD_REM\' in table \'WADD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWADD.WADD_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableWADD.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'WADD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWADD.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["WADDLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["WADDLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWADD_VOLMNull() {
                return this.IsNull(this.tableWADD.WADD_VOLMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWADD_VOLMNull() {
                this[this.tableWADD.WADD_VOLMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWADD_METHNull() {
                return this.IsNull(this.tableWADD.WADD_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWADD_METHNull() {
                this[this.tableWADD.WADD_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWADD_REMNull() {
                return this.IsNull(this.tableWADD.WADD_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWADD_REMNull() {
                this[this.tableWADD.WADD_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableWADD.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableWADD.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WETHRow : global::System.Data.DataRow {
            
            private WETHDataTable tableWETH;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WETHRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWETH = ((WETHDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableWETH.LOCA_IDColumn]));
                }
                set {
                    this[this.tableWETH.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WETH_TOP {
                get {
                    return ((string)(this[this.tableWETH.WETH_TOPColumn]));
                }
                set {
                    this[this.tableWETH.WETH_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WETH_BASE {
                get {
                    return ((string)(this[this.tableWETH.WETH_BASEColumn]));
                }
                set {
                    this[this.tableWETH.WETH_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WETH_SCH {
                get {
                    try {
                        return ((string)(this[this.tableWETH.WETH_SCHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WETH_SCH\' in table \'WETH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWETH.WETH_SCHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WETH_WETH {
                get {
                    try {
                        return ((string)(this[this.tableWETH.WETH_WETHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WETH_WETH\' in table \'WETH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWETH.WETH_WETHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WETH_REM {
                get {
                    try {
                        return ((string)(this[this.tableWETH.WETH_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WETH_REM\' in table \'WETH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWETH.WETH_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableWETH.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'WETH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWETH.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["WETHLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["WETHLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWETH_SCHNull() {
                return this.IsNull(this.tableWETH.WETH_SCHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWETH_SCHNull() {
                this[this.tableWETH.WETH_SCHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWETH_WETHNull() {
                return this.IsNull(this.tableWETH.WETH_WETHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWETH_WETHNull() {
                this[this.tableWETH.WETH_WETHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWETH_REMNull() {
                return this.IsNull(this.tableWETH.WETH_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWETH_REMNull() {
                this[this.tableWETH.WETH_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableWETH.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableWETH.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WINSRow : global::System.Data.DataRow {
            
            private WINSDataTable tableWINS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WINSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWINS = ((WINSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableWINS.LOCA_IDColumn]));
                }
                set {
                    this[this.tableWINS.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WINS_TOP {
                get {
                    return ((string)(this[this.tableWINS.WINS_TOPColumn]));
                }
                set {
                    this[this.tableWINS.WINS_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WINS_BASE {
                get {
                    return ((string)(this[this.tableWINS.WINS_BASEColumn]));
                }
                set {
                    this[this.tableWINS.WINS_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WINS_DIAM {
                get {
                    try {
                        return ((string)(this[this.tableWINS.WINS_DIAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WINS_DIAM\' in table \'WINS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWINS.WINS_DIAMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WINS_DURN {
                get {
                    try {
                        return ((string)(this[this.tableWINS.WINS_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WINS_DURN\' in table \'WINS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWINS.WINS_DURNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WINS_REC {
                get {
                    try {
                        return ((string)(this[this.tableWINS.WINS_RECColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WINS_REC\' in table \'WINS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWINS.WINS_RECColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WINS_REM {
                get {
                    try {
                        return ((string)(this[this.tableWINS.WINS_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WINS_REM\' in table \'WINS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWINS.WINS_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableWINS.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'WINS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWINS.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["WINSLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["WINSLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWINS_DIAMNull() {
                return this.IsNull(this.tableWINS.WINS_DIAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWINS_DIAMNull() {
                this[this.tableWINS.WINS_DIAMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWINS_DURNNull() {
                return this.IsNull(this.tableWINS.WINS_DURNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWINS_DURNNull() {
                this[this.tableWINS.WINS_DURNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWINS_RECNull() {
                return this.IsNull(this.tableWINS.WINS_RECColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWINS_RECNull() {
                this[this.tableWINS.WINS_RECColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWINS_REMNull() {
                return this.IsNull(this.tableWINS.WINS_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWINS_REMNull() {
                this[this.tableWINS.WINS_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableWINS.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableWINS.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WSTDRow : global::System.Data.DataRow {
            
            private WSTDDataTable tableWSTD;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WSTDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWSTD = ((WSTDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableWSTD.LOCA_IDColumn]));
                }
                set {
                    this[this.tableWSTD.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTG_DPTH {
                get {
                    return ((string)(this[this.tableWSTD.WSTG_DPTHColumn]));
                }
                set {
                    this[this.tableWSTD.WSTG_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTD_NMIN {
                get {
                    return ((string)(this[this.tableWSTD.WSTD_NMINColumn]));
                }
                set {
                    this[this.tableWSTD.WSTD_NMINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTD_POST {
                get {
                    try {
                        return ((string)(this[this.tableWSTD.WSTD_POSTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WSTD_POST\' in table \'WSTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTD.WSTD_POSTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTD_REM {
                get {
                    try {
                        return ((string)(this[this.tableWSTD.WSTD_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WSTD_REM\' in table \'WSTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTD.WSTD_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableWSTD.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'WSTD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTD.FILE_FSETColumn] = value;
                }
            }
                        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WSTGRow WSTGRowParent {
                get {
                    return ((WSTGRow)(this.GetParentRow(this.Table.ParentRelations["WSTDWSTG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["WSTDWSTG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWSTD_POSTNull() {
                return this.IsNull(this.tableWSTD.WSTD_POSTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWSTD_POSTNull() {
                this[this.tableWSTD.WSTD_POSTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWSTD_REMNull() {
                return this.IsNull(this.tableWSTD.WSTD_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWSTD_REMNull() {
                this[this.tableWSTD.WSTD_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableWSTD.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableWSTD.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WSTGRow : global::System.Data.DataRow {
            
            private WSTGDataTable tableWSTG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WSTGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWSTG = ((WSTGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableWSTG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableWSTG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTG_DPTH {
                get {
                    return ((string)(this[this.tableWSTG.WSTG_DPTHColumn]));
                }
                set {
                    this[this.tableWSTG.WSTG_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTG_DTIM {
                get {
                    try {
                        return ((string)(this[this.tableWSTG.WSTG_DTIMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WSTG_DTIM\' in table \'WSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTG.WSTG_DTIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTG_SEAL {
                get {
                    try {
                        return ((string)(this[this.tableWSTG.WSTG_SEALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WSTG_SEAL\' in table \'WSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTG.WSTG_SEALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTG_CAS {
                get {
                    try {
                        return ((string)(this[this.tableWSTG.WSTG_CASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WSTG_CAS\' in table \'WSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTG.WSTG_CASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WSTG_REM {
                get {
                    try {
                        return ((string)(this[this.tableWSTG.WSTG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WSTG_REM\' in table \'WSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTG.WSTG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableWSTG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'WSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWSTG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["WSTGLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["WSTGLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWSTG_DTIMNull() {
                return this.IsNull(this.tableWSTG.WSTG_DTIMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWSTG_DTIMNull() {
                this[this.tableWSTG.WSTG_DTIMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWSTG_SEALNull() {
                return this.IsNull(this.tableWSTG.WSTG_SEALColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWSTG_SEALNull() {
                this[this.tableWSTG.WSTG_SEALColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWSTG_CASNull() {
                return this.IsNull(this.tableWSTG.WSTG_CASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWSTG_CASNull() {
                this[this.tableWSTG.WSTG_CASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWSTG_REMNull() {
                return this.IsNull(this.tableWSTG.WSTG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWSTG_REMNull() {
                this[this.tableWSTG.WSTG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableWSTG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableWSTG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WSTDRow[] GetWSTDRows() {
                if ((this.Table.ChildRelations["WSTDWSTG"] == null)) {
                    return new WSTDRow[0];
                }
                else {
                    return ((WSTDRow[])(base.GetChildRows(this.Table.ChildRelations["WSTDWSTG"])));
                }
            }
        }
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LINE_REFERENCERow : global::System.Data.DataRow {
            
            private LINE_REFERENCEDataTable tableLINE_REFERENCE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LINE_REFERENCERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLINE_REFERENCE = ((LINE_REFERENCEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUP {
                get {
                    return ((string)(this[this.tableLINE_REFERENCE.GROUPColumn]));
                }
                set {
                    this[this.tableLINE_REFERENCE.GROUPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HASHKEY {
                get {
                    return ((int)(this[this.tableLINE_REFERENCE.HASHKEYColumn]));
                }
                set {
                    this[this.tableLINE_REFERENCE.HASHKEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_NAME {
                get {
                    return ((string)(this[this.tableLINE_REFERENCE.FILE_NAMEColumn]));
                }
                set {
                    this[this.tableLINE_REFERENCE.FILE_NAMEColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

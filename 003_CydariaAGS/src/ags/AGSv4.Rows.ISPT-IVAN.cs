namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ISPTRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_SWP {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_SWPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_SWP\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_SWPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_INC1 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_INC1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_INC1\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_INC1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_INC2 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_INC2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_INC2\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_INC2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_INC3 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_INC3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_INC3\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_INC3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_INC4 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_INC4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_INC4\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_INC4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_INC5 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_INC5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_INC5\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_INC5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_INC6 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_INC6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_INC6\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_INC6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_PEN1 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_PEN1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_PEN1\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_PEN1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_PEN2 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_PEN2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_PEN2\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_PEN2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_PEN3 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_PEN3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_PEN3\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_PEN3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_PEN4 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_PEN4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_PEN4\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_PEN4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_PEN5 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_PEN5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_PEN5\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_PEN5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_PEN6 {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_PEN6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_PEN6\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_PEN6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_ROCK {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_ROCKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_ROCK\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_ROCKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_REM {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_REM\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_ENV {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_ENV\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_METH {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_METH\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ISPT_CRED {
                get {
                    try {
                        return ((string)(this[this.tableISPT.ISPT_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISPT_CRED\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.ISPT_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableISPT.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableISPT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ISPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableISPT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["ISPTLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ISPTLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_SEATNull() {
                return this.IsNull(this.tableISPT.ISPT_SEATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_SEATNull() {
                this[this.tableISPT.ISPT_SEATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_MAINNull() {
                return this.IsNull(this.tableISPT.ISPT_MAINColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_MAINNull() {
                this[this.tableISPT.ISPT_MAINColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_NPENNull() {
                return this.IsNull(this.tableISPT.ISPT_NPENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_NPENNull() {
                this[this.tableISPT.ISPT_NPENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_NVALNull() {
                return this.IsNull(this.tableISPT.ISPT_NVALColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_NVALNull() {
                this[this.tableISPT.ISPT_NVALColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_REPNull() {
                return this.IsNull(this.tableISPT.ISPT_REPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_REPNull() {
                this[this.tableISPT.ISPT_REPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_CASNull() {
                return this.IsNull(this.tableISPT.ISPT_CASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_CASNull() {
                this[this.tableISPT.ISPT_CASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_WATNull() {
                return this.IsNull(this.tableISPT.ISPT_WATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_WATNull() {
                this[this.tableISPT.ISPT_WATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_TYPENull() {
                return this.IsNull(this.tableISPT.ISPT_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_TYPENull() {
                this[this.tableISPT.ISPT_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_HAMNull() {
                return this.IsNull(this.tableISPT.ISPT_HAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_HAMNull() {
                this[this.tableISPT.ISPT_HAMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_ERATNull() {
                return this.IsNull(this.tableISPT.ISPT_ERATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_ERATNull() {
                this[this.tableISPT.ISPT_ERATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_SWPNull() {
                return this.IsNull(this.tableISPT.ISPT_SWPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_SWPNull() {
                this[this.tableISPT.ISPT_SWPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_INC1Null() {
                return this.IsNull(this.tableISPT.ISPT_INC1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_INC1Null() {
                this[this.tableISPT.ISPT_INC1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_INC2Null() {
                return this.IsNull(this.tableISPT.ISPT_INC2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_INC2Null() {
                this[this.tableISPT.ISPT_INC2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_INC3Null() {
                return this.IsNull(this.tableISPT.ISPT_INC3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_INC3Null() {
                this[this.tableISPT.ISPT_INC3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_INC4Null() {
                return this.IsNull(this.tableISPT.ISPT_INC4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_INC4Null() {
                this[this.tableISPT.ISPT_INC4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_INC5Null() {
                return this.IsNull(this.tableISPT.ISPT_INC5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_INC5Null() {
                this[this.tableISPT.ISPT_INC5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_INC6Null() {
                return this.IsNull(this.tableISPT.ISPT_INC6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_INC6Null() {
                this[this.tableISPT.ISPT_INC6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_PEN1Null() {
                return this.IsNull(this.tableISPT.ISPT_PEN1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_PEN1Null() {
                this[this.tableISPT.ISPT_PEN1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_PEN2Null() {
                return this.IsNull(this.tableISPT.ISPT_PEN2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_PEN2Null() {
                this[this.tableISPT.ISPT_PEN2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_PEN3Null() {
                return this.IsNull(this.tableISPT.ISPT_PEN3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_PEN3Null() {
                this[this.tableISPT.ISPT_PEN3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_PEN4Null() {
                return this.IsNull(this.tableISPT.ISPT_PEN4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_PEN4Null() {
                this[this.tableISPT.ISPT_PEN4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_PEN5Null() {
                return this.IsNull(this.tableISPT.ISPT_PEN5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_PEN5Null() {
                this[this.tableISPT.ISPT_PEN5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_PEN6Null() {
                return this.IsNull(this.tableISPT.ISPT_PEN6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_PEN6Null() {
                this[this.tableISPT.ISPT_PEN6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_ROCKNull() {
                return this.IsNull(this.tableISPT.ISPT_ROCKColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_ROCKNull() {
                this[this.tableISPT.ISPT_ROCKColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_REMNull() {
                return this.IsNull(this.tableISPT.ISPT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_REMNull() {
                this[this.tableISPT.ISPT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_ENVNull() {
                return this.IsNull(this.tableISPT.ISPT_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_ENVNull() {
                this[this.tableISPT.ISPT_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_METHNull() {
                return this.IsNull(this.tableISPT.ISPT_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_METHNull() {
                this[this.tableISPT.ISPT_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISPT_CREDNull() {
                return this.IsNull(this.tableISPT.ISPT_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISPT_CREDNull() {
                this[this.tableISPT.ISPT_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableISPT.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableISPT.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableISPT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableISPT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IVANRow : global::System.Data.DataRow {
            
            private IVANDataTable tableIVAN;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IVANRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIVAN = ((IVANDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableIVAN.LOCA_IDColumn]));
                }
                set {
                    this[this.tableIVAN.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_DPTH {
                get {
                    return ((string)(this[this.tableIVAN.IVAN_DPTHColumn]));
                }
                set {
                    this[this.tableIVAN.IVAN_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_TESN {
                get {
                    return ((string)(this[this.tableIVAN.IVAN_TESNColumn]));
                }
                set {
                    this[this.tableIVAN.IVAN_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_TYPE\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_IVAN {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_IVANColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_IVAN\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_IVANColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_IVAR {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_IVARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_IVAR\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_IVARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_DATE {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_DATE\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_REM {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_REM\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_ENV {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_ENV\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_METH {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_METH\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_CONT {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_CONT\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IVAN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.IVAN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IVAN_CRED\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.IVAN_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.GEOL_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableIVAN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIVAN.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["IVANLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["IVANLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_TYPENull() {
                return this.IsNull(this.tableIVAN.IVAN_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_TYPENull() {
                this[this.tableIVAN.IVAN_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_IVANNull() {
                return this.IsNull(this.tableIVAN.IVAN_IVANColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_IVANNull() {
                this[this.tableIVAN.IVAN_IVANColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_IVARNull() {
                return this.IsNull(this.tableIVAN.IVAN_IVARColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_IVARNull() {
                this[this.tableIVAN.IVAN_IVARColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_DATENull() {
                return this.IsNull(this.tableIVAN.IVAN_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_DATENull() {
                this[this.tableIVAN.IVAN_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_REMNull() {
                return this.IsNull(this.tableIVAN.IVAN_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_REMNull() {
                this[this.tableIVAN.IVAN_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_ENVNull() {
                return this.IsNull(this.tableIVAN.IVAN_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_ENVNull() {
                this[this.tableIVAN.IVAN_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_METHNull() {
                return this.IsNull(this.tableIVAN.IVAN_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_METHNull() {
                this[this.tableIVAN.IVAN_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_CONTNull() {
                return this.IsNull(this.tableIVAN.IVAN_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_CONTNull() {
                this[this.tableIVAN.IVAN_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIVAN_CREDNull() {
                return this.IsNull(this.tableIVAN.IVAN_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIVAN_CREDNull() {
                this[this.tableIVAN.IVAN_CREDColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

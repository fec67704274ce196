namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class LSTTRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LSTTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLSTT = ((LSTTDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLSTT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLSTT.LOCA_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLSTT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLSTT.SAMP_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLSTT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLSTT.SAMP_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLSTT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLSTT.SAMP_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLSTT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLSTT.SAMP_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLSTT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLSTT.SPEC_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLSTT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLSTT.SPEC_DPTHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTT_TESN {
                get {
                    return ((string)(this[this.tableLSTT.LSTT_TESNColumn]));
                }
                set {
                    this[this.tableLSTT.LSTT_TESNColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTT_LCON {
                get {
                    try {
                        return ((string)(this[this.tableLSTT.LSTT_LCONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTT_LCON\' in table \'LSTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTT.LSTT_LCONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTT_PH {
                get {
                    try {
                        return ((string)(this[this.tableLSTT.LSTT_PHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTT_PH\' in table \'LSTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTT.LSTT_PHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTT_REM {
                get {
                    try {
                        return ((string)(this[this.tableLSTT.LSTT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTT_REM\' in table \'LSTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTT.LSTT_REMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLSTT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LSTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTT.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTGRow LSTGRowParent {
                get {
                    return ((LSTGRow)(this.GetParentRow(this.Table.ParentRelations["LSTTLSTG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LSTTLSTG"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTT_LCONNull() {
                return this.IsNull(this.tableLSTT.LSTT_LCONColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTT_LCONNull() {
                this[this.tableLSTT.LSTT_LCONColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTT_PHNull() {
                return this.IsNull(this.tableLSTT.LSTT_PHColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTT_PHNull() {
                this[this.tableLSTT.LSTT_PHColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTT_REMNull() {
                return this.IsNull(this.tableLSTT.LSTT_REMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTT_REMNull() {
                this[this.tableLSTT.LSTT_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLSTT.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLSTT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LVANRow : global::System.Data.DataRow {

            private LVANDataTable tableLVAN;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LVANRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLVAN = ((LVANDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLVAN.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLVAN.LOCA_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLVAN.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLVAN.SAMP_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLVAN.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLVAN.SAMP_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLVAN.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLVAN.SAMP_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLVAN.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLVAN.SAMP_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLVAN.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLVAN.SPEC_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLVAN.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLVAN.SPEC_DPTHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.SPEC_DESCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.SPEC_PREPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_MC {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_MC\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_MCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_VNPK {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_VNPKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_VNPK\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_VNPKColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_VNRM {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_VNRMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_VNRM\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_VNRMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_SIZE {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_SIZEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_SIZE\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_SIZEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_VLEN {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_VLENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_VLEN\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_VLENColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_REM {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_REM\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_REMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_METH {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_METH\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_METHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_LAB\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_LABColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LVAN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.LVAN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LVAN_CRED\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.LVAN_CREDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.TEST_STATColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLVAN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LVAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLVAN.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LVANSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LVANSAMP"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableLVAN.SPEC_DESCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableLVAN.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableLVAN.SPEC_PREPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableLVAN.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_MCNull() {
                return this.IsNull(this.tableLVAN.LVAN_MCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_MCNull() {
                this[this.tableLVAN.LVAN_MCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_VNPKNull() {
                return this.IsNull(this.tableLVAN.LVAN_VNPKColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_VNPKNull() {
                this[this.tableLVAN.LVAN_VNPKColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_VNRMNull() {
                return this.IsNull(this.tableLVAN.LVAN_VNRMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_VNRMNull() {
                this[this.tableLVAN.LVAN_VNRMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_SIZENull() {
                return this.IsNull(this.tableLVAN.LVAN_SIZEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_SIZENull() {
                this[this.tableLVAN.LVAN_SIZEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_VLENNull() {
                return this.IsNull(this.tableLVAN.LVAN_VLENColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_VLENNull() {
                this[this.tableLVAN.LVAN_VLENColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_REMNull() {
                return this.IsNull(this.tableLVAN.LVAN_REMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_REMNull() {
                this[this.tableLVAN.LVAN_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_METHNull() {
                return this.IsNull(this.tableLVAN.LVAN_METHColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_METHNull() {
                this[this.tableLVAN.LVAN_METHColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_LABNull() {
                return this.IsNull(this.tableLVAN.LVAN_LABColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_LABNull() {
                this[this.tableLVAN.LVAN_LABColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLVAN_CREDNull() {
                return this.IsNull(this.tableLVAN.LVAN_CREDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLVAN_CREDNull() {
                this[this.tableLVAN.LVAN_CREDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLVAN.TEST_STATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLVAN.TEST_STATColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLVAN.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLVAN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MCVGRow : global::System.Data.DataRow {

            private MCVGDataTable tableMCVG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MCVGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMCVG = ((MCVGDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableMCVG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableMCVG.LOCA_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableMCVG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableMCVG.SAMP_TOPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableMCVG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableMCVG.SAMP_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableMCVG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableMCVG.SAMP_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableMCVG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableMCVG.SAMP_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableMCVG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableMCVG.SPEC_REFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableMCVG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableMCVG.SPEC_DPTHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.SPEC_DESCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.SPEC_PREPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_200 {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_200Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_200\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_200Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_NMC {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_NMCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_NMC\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_NMCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_STAB {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_STAB\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_STABColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_STYP {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_STYP\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_STYPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_REM {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_REM\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_REMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_METH {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_METH\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_METHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_LAB\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_LABColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.MCVG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVG_CRED\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.MCVG_CREDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.TEST_STATColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableMCVG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'MCVG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVG.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["MCVGSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["MCVGSAMP"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableMCVG.SPEC_DESCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableMCVG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableMCVG.SPEC_PREPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableMCVG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_200Null() {
                return this.IsNull(this.tableMCVG.MCVG_200Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_200Null() {
                this[this.tableMCVG.MCVG_200Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_NMCNull() {
                return this.IsNull(this.tableMCVG.MCVG_NMCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_NMCNull() {
                this[this.tableMCVG.MCVG_NMCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_STABNull() {
                return this.IsNull(this.tableMCVG.MCVG_STABColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_STABNull() {
                this[this.tableMCVG.MCVG_STABColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_STYPNull() {
                return this.IsNull(this.tableMCVG.MCVG_STYPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_STYPNull() {
                this[this.tableMCVG.MCVG_STYPColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_REMNull() {
                return this.IsNull(this.tableMCVG.MCVG_REMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_REMNull() {
                this[this.tableMCVG.MCVG_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_METHNull() {
                return this.IsNull(this.tableMCVG.MCVG_METHColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_METHNull() {
                this[this.tableMCVG.MCVG_METHColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_LABNull() {
                return this.IsNull(this.tableMCVG.MCVG_LABColumn);
            }
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    using System;
    /// &lt;summary&gt;
    ///Represents a strongly typed in-memory cache of data.
    ///&lt;/summary&gt;
    public partial class AGSv4 : global::System.Data.DataSet {
        /// &lt;summary&gt;
        ///Represents strongly named DataRow class.
        ///&lt;/summary&gt;
        public partial class LRESRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_CLENNull() {
                return this.IsNull(this.tableLRES.LRES_CLENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_CLENNull() {
                this[this.tableLRES.LRES_CLENColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_TEMPNull() {
                return this.IsNull(this.tableLRES.LRES_TEMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_TEMPNull() {
                this[this.tableLRES.LRES_TEMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_ELECNull() {
                return this.IsNull(this.tableLRES.LRES_ELECColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_ELECNull() {
                this[this.tableLRES.LRES_ELECColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_PENTNull() {
                return this.IsNull(this.tableLRES.LRES_PENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_PENTNull() {
                this[this.tableLRES.LRES_PENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_WATNull() {
                return this.IsNull(this.tableLRES.LRES_WATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_WATNull() {
                this[this.tableLRES.LRES_WATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_PARTNull() {
                return this.IsNull(this.tableLRES.LRES_PARTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_PARTNull() {
                this[this.tableLRES.LRES_PARTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_REMNull() {
                return this.IsNull(this.tableLRES.LRES_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_REMNull() {
                this[this.tableLRES.LRES_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_METHNull() {
                return this.IsNull(this.tableLRES.LRES_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_METHNull() {
                this[this.tableLRES.LRES_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_LABNull() {
                return this.IsNull(this.tableLRES.LRES_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_LABNull() {
                this[this.tableLRES.LRES_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLRES_CREDNull() {
                return this.IsNull(this.tableLRES.LRES_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLRES_CREDNull() {
                this[this.tableLRES.LRES_CREDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLRES.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLRES.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLRES.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLRES.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// &lt;summary&gt;
        ///Represents strongly named DataRow class.
        ///&lt;/summary&gt;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LSLTRow : global::System.Data.DataRow {
            
            private LSLTDataTable tableLSLT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LSLTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLSLT = ((LSLTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLSLT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLSLT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLSLT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLSLT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLSLT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLSLT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLSLT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLSLT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLSLT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLSLT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLSLT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLSLT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLSLT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLSLT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_SLIM {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_SLIMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_SLIM\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_SLIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_SHRA {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_SHRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_SHRA\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_SHRAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_IDEN {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_IDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_IDEN\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_IDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_425 {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_425Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_425\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_425Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_REM {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_REM\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_METH {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_METH\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_LAB\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSLT_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.LSLT_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSLT_CRED\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.LSLT_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLSLT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LSLT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSLT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LSLTSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LSLTSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableLSLT.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableLSLT.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableLSLT.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableLSLT.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_SLIMNull() {
                return this.IsNull(this.tableLSLT.LSLT_SLIMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_SLIMNull() {
                this[this.tableLSLT.LSLT_SLIMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_SHRANull() {
                return this.IsNull(this.tableLSLT.LSLT_SHRAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_SHRANull() {
                this[this.tableLSLT.LSLT_SHRAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_IDENNull() {
                return this.IsNull(this.tableLSLT.LSLT_IDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_IDENNull() {
                this[this.tableLSLT.LSLT_IDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_425Null() {
                return this.IsNull(this.tableLSLT.LSLT_425Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_425Null() {
                this[this.tableLSLT.LSLT_425Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_REMNull() {
                return this.IsNull(this.tableLSLT.LSLT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_REMNull() {
                this[this.tableLSLT.LSLT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_METHNull() {
                return this.IsNull(this.tableLSLT.LSLT_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_METHNull() {
                this[this.tableLSLT.LSLT_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_LABNull() {
                return this.IsNull(this.tableLSLT.LSLT_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_LABNull() {
                this[this.tableLSLT.LSLT_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSLT_CREDNull() {
                return this.IsNull(this.tableLSLT.LSLT_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSLT_CREDNull() {
                this[this.tableLSLT.LSLT_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLSLT.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLSLT.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLSLT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLSLT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// &lt;summary&gt;
        ///Represents strongly named DataRow class.
        ///&lt;/summary&gt;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LSTGRow : global::System.Data.DataRow {
            
            private LSTGDataTable tableLSTG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LSTGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLSTG = ((LSTGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLSTG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLSTG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLSTG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLSTG.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLSTG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLSTG.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLSTG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLSTG.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLSTG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLSTG.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLSTG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLSTG.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLSTG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLSTG.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_ICL {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_ICLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_ICL\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_ICLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_PH {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_PHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_PH\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_PHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_LIME {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_LIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_LIME\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_LIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_SUIT {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_SUITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_SUIT\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_SUITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_425 {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_425Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_425\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_425Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_REM {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_REM\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_METH {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_METH\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_LAB\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LSTG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.LSTG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LSTG_CRED\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.LSTG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLSTG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LSTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLSTG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LSTGSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LSTGSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableLSTG.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableLSTG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableLSTG.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableLSTG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_ICLNull() {
                return this.IsNull(this.tableLSTG.LSTG_ICLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_ICLNull() {
                this[this.tableLSTG.LSTG_ICLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_PHNull() {
                return this.IsNull(this.tableLSTG.LSTG_PHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_PHNull() {
                this[this.tableLSTG.LSTG_PHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_LIMENull() {
                return this.IsNull(this.tableLSTG.LSTG_LIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_LIMENull() {
                this[this.tableLSTG.LSTG_LIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_SUITNull() {
                return this.IsNull(this.tableLSTG.LSTG_SUITColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_SUITNull() {
                this[this.tableLSTG.LSTG_SUITColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_425Null() {
                return this.IsNull(this.tableLSTG.LSTG_425Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_425Null() {
                this[this.tableLSTG.LSTG_425Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_REMNull() {
                return this.IsNull(this.tableLSTG.LSTG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_REMNull() {
                this[this.tableLSTG.LSTG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_METHNull() {
                return this.IsNull(this.tableLSTG.LSTG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_METHNull() {
                this[this.tableLSTG.LSTG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_LABNull() {
                return this.IsNull(this.tableLSTG.LSTG_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_LABNull() {
                this[this.tableLSTG.LSTG_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLSTG_CREDNull() {
                return this.IsNull(this.tableLSTG.LSTG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLSTG_CREDNull() {
                this[this.tableLSTG.LSTG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLSTG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLSTG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLSTG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLSTG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LSTTRow[] GetLSTTRows() {
                if ((this.Table.ChildRelations["LSTTLSTG"] == null)) {
                    return new LSTTRow[0];
                }
                else {
                    return ((LSTTRow[])(this.GetChildRows(this.Table.ChildRelations["LSTTLSTG"])));
                }
            }
        }
        
            /// &lt;summary&gt;
            ///Represents strongly named DataRow class.
            ///&lt;/summary&gt;
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public partial class LSTTRow : global::System.Data.DataRow {
                private LSTTDataTable tableLSTT;
            }
    }
}

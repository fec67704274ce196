namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class AGSv4 : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AELORow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableAELO.SAMP_IDColumn]));
                }
                set {
                    this[this.tableAELO.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableAELO.SPEC_REFColumn]));
                }
                set {
                    this[this.tableAELO.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableAELO.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableAELO.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableAELO.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableAELO.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AELO_EI {
                get {
                    try {
                        return ((string)(this[this.tableAELO.AELO_EIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AELO_EI\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.AELO_EIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AELO_REM {
                get {
                    try {
                        return ((string)(this[this.tableAELO.AELO_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AELO_REM\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.AELO_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AELO_METH {
                get {
                    try {
                        return ((string)(this[this.tableAELO.AELO_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AELO_METH\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.AELO_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AELO_LAB {
                get {
                    try {
                        return ((string)(this[this.tableAELO.AELO_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AELO_LAB\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.AELO_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AELO_CRED {
                get {
                    try {
                        return ((string)(this[this.tableAELO.AELO_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AELO_CRED\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.AELO_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableAELO.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableAELO.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'AELO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAELO.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["AELOSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["AELOSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableAELO.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableAELO.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableAELO.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableAELO.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAELO_EINull() {
                return this.IsNull(this.tableAELO.AELO_EIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAELO_EINull() {
                this[this.tableAELO.AELO_EIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAELO_REMNull() {
                return this.IsNull(this.tableAELO.AELO_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAELO_REMNull() {
                this[this.tableAELO.AELO_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAELO_METHNull() {
                return this.IsNull(this.tableAELO.AELO_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAELO_METHNull() {
                this[this.tableAELO.AELO_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAELO_LABNull() {
                return this.IsNull(this.tableAELO.AELO_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAELO_LABNull() {
                this[this.tableAELO.AELO_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAELO_CREDNull() {
                return this.IsNull(this.tableAELO.AELO_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAELO_CREDNull() {
                this[this.tableAELO.AELO_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableAELO.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableAELO.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableAELO.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableAELO.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AFLKRow : global::System.Data.DataRow {
            private AFLKDataTable tableAFLK;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AFLKRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAFLK = ((AFLKDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableAFLK.LOCA_IDColumn]));
                }
                set {
                    this[this.tableAFLK.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableAFLK.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableAFLK.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableAFLK.SAMP_REFColumn]));
                }
                set {
                    this[this.tableAFLK.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableAFLK.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableAFLK.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableAFLK.SAMP_IDColumn]));
                }
                set {
                    this[this.tableAFLK.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableAFLK.SPEC_REFColumn]));
                }
                set {
                    this[this.tableAFLK.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableAFLK.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableAFLK.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AFLK_FI {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.AFLK_FIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AFLK_FI\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.AFLK_FIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AFLK_MASS {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.AFLK_MASSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AFLK_MASS\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.AFLK_MASSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AFLK_REM {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.AFLK_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AFLK_REM\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.AFLK_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AFLK_METH {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.AFLK_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AFLK_METH\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.AFLK_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AFLK_LAB {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.AFLK_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AFLK_LAB\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.AFLK_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AFLK_CRED {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.AFLK_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AFLK_CRED\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.AFLK_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableAFLK.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'AFLK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAFLK.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["AFLKSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["AFLKSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableAFLK.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableAFLK.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableAFLK.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableAFLK.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAFLK_FINull() {
                return this.IsNull(this.tableAFLK.AFLK_FIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAFLK_FINull() {
                this[this.tableAFLK.AFLK_FIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAFLK_MASSNull() {
                return this.IsNull(this.tableAFLK.AFLK_MASSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAFLK_MASSNull() {
                this[this.tableAFLK.AFLK_MASSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAFLK_REMNull() {
                return this.IsNull(this.tableAFLK.AFLK_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAFLK_REMNull() {
                this[this.tableAFLK.AFLK_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAFLK_METHNull() {
                return this.IsNull(this.tableAFLK.AFLK_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAFLK_METHNull() {
                this[this.tableAFLK.AFLK_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAFLK_LABNull() {
                return this.IsNull(this.tableAFLK.AFLK_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAFLK_LABNull() {
                this[this.tableAFLK.AFLK_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAFLK_CREDNull() {
                return this.IsNull(this.tableAFLK.AFLK_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAFLK_CREDNull() {
                this[this.tableAFLK.AFLK_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableAFLK.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableAFLK.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableAFLK.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableAFLK.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AIVTRow : global::System.Data.DataRow {
            private AIVTDataTable tableAIVT;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AIVTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAIVT = ((AIVTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableAIVT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableAIVT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableAIVT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableAIVT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableAIVT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableAIVT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableAIVT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableAIVT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableAIVT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableAIVT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableAIVT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableAIVT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableAIVT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableAIVT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_AIV1 {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_AIV1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_AIV1\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_AIV1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_AIV2 {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_AIV2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_AIV2\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_AIV2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_AIV {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_AIVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_AIV\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_AIVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_FRAC {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_FRACColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_FRAC\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_FRACColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_PDEN {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_PDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_PDEN\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_PDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_REM {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_REM\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_METH {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_METH\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_LAB {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_LAB\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AIVT_CRED {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.AIVT_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AIVT_CRED\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.AIVT_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableAIVT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'AIVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAIVT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["AIVTSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["AIVTSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableAIVT.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableAIVT.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableAIVT.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableAIVT.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_AIV1Null() {
                return this.IsNull(this.tableAIVT.AIVT_AIV1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_AIV1Null() {
                this[this.tableAIVT.AIVT_AIV1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_AIV2Null() {
                return this.IsNull(this.tableAIVT.AIVT_AIV2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_AIV2Null() {
                this[this.tableAIVT.AIVT_AIV2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_AIVNull() {
                return this.IsNull(this.tableAIVT.AIVT_AIVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_AIVNull() {
                this[this.tableAIVT.AIVT_AIVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_FRACNull() {
                return this.IsNull(this.tableAIVT.AIVT_FRACColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_FRACNull() {
                this[this.tableAIVT.AIVT_FRACColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_PDENNull() {
                return this.IsNull(this.tableAIVT.AIVT_PDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_PDENNull() {
                this[this.tableAIVT.AIVT_PDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_REMNull() {
                return this.IsNull(this.tableAIVT.AIVT_REMColumn);
            }
        }
    }
}

#pragma warning restore 1591

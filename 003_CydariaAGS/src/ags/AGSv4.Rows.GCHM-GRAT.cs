namespace Cydaria.AGS.ags
{
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class GCHMRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableGCHM.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableGCHM.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableGCHM.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_RESLNull() {
                return this.IsNull(this.tableGCHM.GCHM_RESLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_RESLNull() {
                this[this.tableGCHM.GCHM_RESLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_UNITNull() {
                return this.IsNull(this.tableGCHM.GCHM_UNITColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_UNITNull() {
                this[this.tableGCHM.GCHM_UNITColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_NAMENull() {
                return this.IsNull(this.tableGCHM.GCHM_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_NAMENull() {
                this[this.tableGCHM.GCHM_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_PREPNull() {
                return this.IsNull(this.tableGCHM.GCHM_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_PREPNull() {
                this[this.tableGCHM.GCHM_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_REMNull() {
                return this.IsNull(this.tableGCHM.GCHM_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_REMNull() {
                this[this.tableGCHM.GCHM_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_METHNull() {
                return this.IsNull(this.tableGCHM.GCHM_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_METHNull() {
                this[this.tableGCHM.GCHM_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_LABNull() {
                return this.IsNull(this.tableGCHM.GCHM_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_LABNull() {
                this[this.tableGCHM.GCHM_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGCHM_CREDNull() {
                return this.IsNull(this.tableGCHM.GCHM_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGCHM_CREDNull() {
                this[this.tableGCHM.GCHM_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableGCHM.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableGCHM.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableGCHM.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableGCHM.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class GEOLRow : global::System.Data.DataRow {
            
            private GEOLDataTable tableGEOL;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GEOLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGEOL = ((GEOLDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableGEOL.LOCA_IDColumn]));
                }
                set {
                    this[this.tableGEOL.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_TOP {
                get {
                    return ((string)(this[this.tableGEOL.GEOL_TOPColumn]));
                }
                set {
                    this[this.tableGEOL.GEOL_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_BASE {
                get {
                    return ((string)(this[this.tableGEOL.GEOL_BASEColumn]));
                }
                set {
                    this[this.tableGEOL.GEOL_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_DESC {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.GEOL_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_DESC\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.GEOL_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_LEG {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.GEOL_LEGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_LEG\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.GEOL_LEGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_GEOL {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.GEOL_GEOLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_GEOL\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.GEOL_GEOLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_GEO2 {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.GEOL_GEO2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_GEO2\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.GEOL_GEO2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.GEOL_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_BGS {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.GEOL_BGSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_BGS\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.GEOL_BGSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_FORM {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.GEOL_FORMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_FORM\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.GEOL_FORMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableGEOL.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'GEOL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGEOL.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["GEOLLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["GEOLLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_DESCNull() {
                return this.IsNull(this.tableGEOL.GEOL_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_DESCNull() {
                this[this.tableGEOL.GEOL_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_LEGNull() {
                return this.IsNull(this.tableGEOL.GEOL_LEGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_LEGNull() {
                this[this.tableGEOL.GEOL_LEGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_GEOLNull() {
                return this.IsNull(this.tableGEOL.GEOL_GEOLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_GEOLNull() {
                this[this.tableGEOL.GEOL_GEOLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_GEO2Null() {
                return this.IsNull(this.tableGEOL.GEOL_GEO2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_GEO2Null() {
                this[this.tableGEOL.GEOL_GEO2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull() {
                return this.IsNull(this.tableGEOL.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull() {
                this[this.tableGEOL.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_BGSNull() {
                return this.IsNull(this.tableGEOL.GEOL_BGSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_BGSNull() {
                this[this.tableGEOL.GEOL_BGSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_FORMNull() {
                return this.IsNull(this.tableGEOL.GEOL_FORMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_FORMNull() {
                this[this.tableGEOL.GEOL_FORMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableGEOL.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableGEOL.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class GRAGRow : global::System.Data.DataRow {
            
            private GRAGDataTable tableGRAG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GRAGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGRAG = ((GRAGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableGRAG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableGRAG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableGRAG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableGRAG.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableGRAG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableGRAG.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableGRAG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableGRAG.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableGRAG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableGRAG.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableGRAG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableGRAG.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableGRAG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableGRAG.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_UC {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_UCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_UC\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_UCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_VCRE {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_VCREColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_VCRE\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_VCREColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_GRAV {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_GRAVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_GRAV\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_GRAVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_SAND {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_SANDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_SAND\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_SANDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_SILT {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_SILTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_SILT\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_SILTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_CLAY {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_CLAYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_CLAY\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_CLAYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_FINE {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_FINEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_FINE\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_FINEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_REM {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_REM\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_METH {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_METH\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_LAB\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.GRAG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAG_CRED\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.GRAG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableGRAG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'GRAG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["GRAGSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["GRAGSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableGRAG.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableGRAG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableGRAG.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableGRAG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_UCNull() {
                return this.IsNull(this.tableGRAG.GRAG_UCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_UCNull() {
                this[this.tableGRAG.GRAG_UCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_VCRENull() {
                return this.IsNull(this.tableGRAG.GRAG_VCREColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_VCRENull() {
                this[this.tableGRAG.GRAG_VCREColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_GRAVNull() {
                return this.IsNull(this.tableGRAG.GRAG_GRAVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_GRAVNull() {
                this[this.tableGRAG.GRAG_GRAVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_SANDNull() {
                return this.IsNull(this.tableGRAG.GRAG_SANDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_SANDNull() {
                this[this.tableGRAG.GRAG_SANDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_SILTNull() {
                return this.IsNull(this.tableGRAG.GRAG_SILTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_SILTNull() {
                this[this.tableGRAG.GRAG_SILTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_CLAYNull() {
                return this.IsNull(this.tableGRAG.GRAG_CLAYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_CLAYNull() {
                this[this.tableGRAG.GRAG_CLAYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_FINENull() {
                return this.IsNull(this.tableGRAG.GRAG_FINEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_FINENull() {
                this[this.tableGRAG.GRAG_FINEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_REMNull() {
                return this.IsNull(this.tableGRAG.GRAG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_REMNull() {
                this[this.tableGRAG.GRAG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_METHNull() {
                return this.IsNull(this.tableGRAG.GRAG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_METHNull() {
                this[this.tableGRAG.GRAG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_LABNull() {
                return this.IsNull(this.tableGRAG.GRAG_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_LABNull() {
                this[this.tableGRAG.GRAG_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAG_CREDNull() {
                return this.IsNull(this.tableGRAG.GRAG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAG_CREDNull() {
                this[this.tableGRAG.GRAG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableGRAG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableGRAG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableGRAG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableGRAG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRATRow[] GetGRATRows() {
                if ((this.Table.ChildRelations["GRATGRAG"] == null)) {
                    return new GRATRow[0];
                }
                else {
                    return ((GRATRow[])(base.GetChildRows(this.Table.ChildRelations["GRATGRAG"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GRATRow : global::System.Data.DataRow {
            
            private GRATDataTable tableGRAT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GRATRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGRAT = ((GRATDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableGRAT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableGRAT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableGRAT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableGRAT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableGRAT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableGRAT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableGRAT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableGRAT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableGRAT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableGRAT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableGRAT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableGRAT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableGRAT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableGRAT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAT_SIZE {
                get {
                    return ((string)(this[this.tableGRAT.GRAT_SIZEColumn]));
                }
                set {
                    this[this.tableGRAT.GRAT_SIZEColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591

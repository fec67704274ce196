namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class MONGRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_RSCANull() {
                this[this.tableMONG.MONG_RSCAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_RSCBNull() {
                return this.IsNull(this.tableMONG.MONG_RSCBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_RSCBNull() {
                this[this.tableMONG.MONG_RSCBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_RSCCNull() {
                return this.IsNull(this.tableMONG.MONG_RSCCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_RSCCNull() {
                this[this.tableMONG.MONG_RSCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_REMNull() {
                return this.IsNull(this.tableMONG.MONG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_REMNull() {
                this[this.tableMONG.MONG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_CONTNull() {
                return this.IsNull(this.tableMONG.MONG_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_CONTNull() {
                this[this.tableMONG.MONG_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableMONG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableMONG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MONDRow[] GetMONDRows() {
                if ((this.Table.ChildRelations["MONDMONG"] == null)) {
                    return new MONDRow[0];
                }
                else {
                    return ((MONDRow[])(base.GetChildRows(this.Table.ChildRelations["MONDMONG"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PIPERow : global::System.Data.DataRow {
            
            private PIPEDataTable tablePIPE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PIPERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePIPE = ((PIPEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tablePIPE.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePIPE.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_REF {
                get {
                    return ((string)(this[this.tablePIPE.PIPE_REFColumn]));
                }
                set {
                    this[this.tablePIPE.PIPE_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_TOP {
                get {
                    return ((string)(this[this.tablePIPE.PIPE_TOPColumn]));
                }
                set {
                    this[this.tablePIPE.PIPE_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_BASE {
                get {
                    return ((string)(this[this.tablePIPE.PIPE_BASEColumn]));
                }
                set {
                    this[this.tablePIPE.PIPE_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_DIAM {
                get {
                    try {
                        return ((string)(this[this.tablePIPE.PIPE_DIAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PIPE_DIAM\' in table \'PIPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePIPE.PIPE_DIAMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_TYPE {
                get {
                    try {
                        return ((string)(this[this.tablePIPE.PIPE_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PIPE_TYPE\' in table \'PIPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePIPE.PIPE_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_CONS {
                get {
                    try {
                        return ((string)(this[this.tablePIPE.PIPE_CONSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PIPE_CONS\' in table \'PIPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePIPE.PIPE_CONSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_REM {
                get {
                    try {
                        return ((string)(this[this.tablePIPE.PIPE_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PIPE_REM\' in table \'PIPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePIPE.PIPE_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePIPE.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PIPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePIPE.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["PIPELOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["PIPELOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPIPE_DIAMNull() {
                return this.IsNull(this.tablePIPE.PIPE_DIAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPIPE_DIAMNull() {
                this[this.tablePIPE.PIPE_DIAMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPIPE_TYPENull() {
                return this.IsNull(this.tablePIPE.PIPE_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPIPE_TYPENull() {
                this[this.tablePIPE.PIPE_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPIPE_CONSNull() {
                return this.IsNull(this.tablePIPE.PIPE_CONSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPIPE_CONSNull() {
                this[this.tablePIPE.PIPE_CONSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPIPE_REMNull() {
                return this.IsNull(this.tablePIPE.PIPE_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPIPE_REMNull() {
                this[this.tablePIPE.PIPE_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePIPE.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePIPE.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PLTGRow : global::System.Data.DataRow {
            
            private PLTGDataTable tablePLTG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PLTGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePLTG = ((PLTGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tablePLTG.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePLTG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_DPTH {
                get {
                    return ((string)(this[this.tablePLTG.PLTG_DPTHColumn]));
                }
                set {
                    this[this.tablePLTG.PLTG_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_TESN {
                get {
                    return ((string)(this[this.tablePLTG.PLTG_TESNColumn]));
                }
                set {
                    this[this.tablePLTG.PLTG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_CYC {
                get {
                    return ((string)(this[this.tablePLTG.PLTG_CYCColumn]));
                }
                set {
                    this[this.tablePLTG.PLTG_CYCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_PDIA {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_PDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_PDIA\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_PDIAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_SEAT {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_SEATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_SEAT\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_SEATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_FA0 {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_FA0Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_FA0\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_FA0Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_FA1 {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_FA1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_FA1\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_FA1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_FA2 {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_FA2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_FA2\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_FA2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_SMOD {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_SMODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_SMOD\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_SMODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_EV2 {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_EV2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_EV2\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_EV2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_MOSR {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_MOSRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_MOSR\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_MOSRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_EMOD {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_EMODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_EMOD\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_EMODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_DATE {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_DATE\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_STAB {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_STAB\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_STABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_STYP {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_STYP\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_STYPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_REM {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_REM\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_ENV {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_ENV\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_METH {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_METH\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_CONT {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_CONT\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_CRED {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.PLTG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTG_CRED\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.PLTG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.GEOL_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePLTG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PLTG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["PLTGLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["PLTGLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_PDIANull() {
                return this.IsNull(this.tablePLTG.PLTG_PDIAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_PDIANull() {
                this[this.tablePLTG.PLTG_PDIAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_SEATNull() {
                return this.IsNull(this.tablePLTG.PLTG_SEATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_SEATNull() {
                this[this.tablePLTG.PLTG_SEATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_FA0Null() {
                return this.IsNull(this.tablePLTG.PLTG_FA0Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_FA0Null() {
                this[this.tablePLTG.PLTG_FA0Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_FA1Null() {
                return this.IsNull(this.tablePLTG.PLTG_FA1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_FA1Null() {
                this[this.tablePLTG.PLTG_FA1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_FA2Null() {
                return this.IsNull(this.tablePLTG.PLTG_FA2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_FA2Null() {
                this[this.tablePLTG.PLTG_FA2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_SMODNull() {
                return this.IsNull(this.tablePLTG.PLTG_SMODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_SMODNull() {
                this[this.tablePLTG.PLTG_SMODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_EV2Null() {
                return this.IsNull(this.tablePLTG.PLTG_EV2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_EV2Null() {
                this[this.tablePLTG.PLTG_EV2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_MOSRNull() {
                return this.IsNull(this.tablePLTG.PLTG_MOSRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_MOSRNull() {
                this[this.tablePLTG.PLTG_MOSRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_EMODNull() {
                return this.IsNull(this.tablePLTG.PLTG_EMODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_EMODNull() {
                this[this.tablePLTG.PLTG_EMODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_DATENull() {
                return this.IsNull(this.tablePLTG.PLTG_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_DATENull() {
                this[this.tablePLTG.PLTG_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_STABNull() {
                return this.IsNull(this.tablePLTG.PLTG_STABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_STABNull() {
                this[this.tablePLTG.PLTG_STABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_STYPNull() {
                return this.IsNull(this.tablePLTG.PLTG_STYPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_STYPNull() {
                this[this.tablePLTG.PLTG_STYPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_REMNull() {
                return this.IsNull(this.tablePLTG.PLTG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_REMNull() {
                this[this.tablePLTG.PLTG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_ENVNull() {
                return this.IsNull(this.tablePLTG.PLTG_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_ENVNull() {
                this[this.tablePLTG.PLTG_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_METHNull() {
                return this.IsNull(this.tablePLTG.PLTG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_METHNull() {
                this[this.tablePLTG.PLTG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_CONTNull() {
                return this.IsNull(this.tablePLTG.PLTG_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_CONTNull() {
                this[this.tablePLTG.PLTG_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLTG_CREDNull() {
                return this.IsNull(this.tablePLTG.PLTG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLTG_CREDNull() {
                this[this.tablePLTG.PLTG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tablePLTG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tablePLTG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull() {
                return this.IsNull(this.tablePLTG.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull() {
                this[this.tablePLTG.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePLTG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePLTG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTTRow[] GetPLTTRows() {
                if ((this.Table.ChildRelations["PLTTPLTG"] == null)) {
                    return new PLTTRow[0];
                }
                else {
                    return ((PLTTRow[])(base.GetChildRows(this.Table.ChildRelations["PLTTPLTG"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PLTTRow : global::System.Data.DataRow {
            
            private PLTTDataTable tablePLTT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PLTTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePLTT = ((PLTTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tablePLTT.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePLTT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_DPTH {
                get {
                    return ((string)(this[this.tablePLTT.PLTG_DPTHColumn]));
                }
                set {
                    this[this.tablePLTT.PLTG_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_TESN {
                get {
                    return ((string)(this[this.tablePLTT.PLTG_TESNColumn]));
                }
                set {
                    this[this.tablePLTT.PLTG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTG_CYC {
                get {
                    return ((string)(this[this.tablePLTT.PLTG_CYCColumn]));
                }
                set {
                    this[this.tablePLTT.PLTG_CYCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTT_STG {
                get {
                    return ((string)(this[this.tablePLTT.PLTT_STGColumn]));
                }
                set {
                    this[this.tablePLTT.PLTT_STGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTT_TIME {
                get {
                    return ((string)(this[this.tablePLTT.PLTT_TIMEColumn]));
                }
                set {
                    this[this.tablePLTT.PLTT_TIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTT_LOAD {
                get {
                    try {
                        return ((string)(this[this.tablePLTT.PLTT_LOADColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTT_LOAD\' in table \'PLTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTT.PLTT_LOADColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTT_SET1 {
                get {
                    try {
                        return ((string)(this[this.tablePLTT.PLTT_SET1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTT_SET1\' in table \'PLTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTT.PLTT_SET1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLTT_SET2 {
                get {
                    try {
                        return ((string)(this[this.tablePLTT.PLTT_SET2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLTT_SET2\' in table \'PLTT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLTT.PLTT_SET2Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PMTGRow : global::System.Data.DataRow {
            
            private PMTGDataTable tablePMTG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTG_REMNull() {
                return this.IsNull(this.tablePMTG.PMTG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTG_REMNull() {
                this[this.tablePMTG.PMTG_REMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePMTG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePMTG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PMTDRow[] GetPMTDRows() {
                if ((this.Table.ChildRelations["PMTDPMTG"] == null)) {
                    return new PMTDRow[0];
                }
                else {
                    return ((PMTDRow[])(base.GetChildRows(this.Table.ChildRelations["PMTDPMTG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PMTLRow : global::System.Data.DataRow {
            
            private PMTLDataTable tablePMTL;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PMTLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePMTL = ((PMTLDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tablePMTL.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePMTL.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_DPTH {
                get {
                    return ((string)(this[this.tablePMTL.PMTG_DPTHColumn]));
                }
                set {
                    this[this.tablePMTL.PMTG_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTG_TESN {
                get {
                    return ((string)(this[this.tablePMTL.PMTG_TESNColumn]));
                }
                set {
                    this[this.tablePMTL.PMTG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTD_SEQ {
                get {
                    return ((string)(this[this.tablePMTL.PMTD_SEQColumn]));
                }
                set {
                    this[this.tablePMTL.PMTD_SEQColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_LNO {
                get {
                    return ((string)(this[this.tablePMTL.PMTL_LNOColumn]));
                }
                set {
                    this[this.tablePMTL.PMTL_LNOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_GAA {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_GAAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_GAA\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_GAAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_SINC {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_SINCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_SINC\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_SINCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_PINC {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_PINCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_PINC\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_PINCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_STRA {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_STRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_STRA\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_STRAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_PRSA {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_PRSAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_PRSA\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_PRSAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_NLSA {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_NLSAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_NLSA\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_NLSAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_NLSB {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_NLSBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_NLSB\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_NLSBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PMTL_RRM {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.PMTL_RRMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PMTL_RRM\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.PMTL_RRMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePMTL.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PMTL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePMTL.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_GAANull() {
                return this.IsNull(this.tablePMTL.PMTL_GAAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_GAANull() {
                this[this.tablePMTL.PMTL_GAAColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_SINCNull() {
                return this.IsNull(this.tablePMTL.PMTL_SINCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_SINCNull() {
                this[this.tablePMTL.PMTL_SINCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_PINCNull() {
                return this.IsNull(this.tablePMTL.PMTL_PINCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_PINCNull() {
                this[this.tablePMTL.PMTL_PINCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_STRANull() {
                return this.IsNull(this.tablePMTL.PMTL_STRAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_STRANull() {
                this[this.tablePMTL.PMTL_STRAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_PRSANull() {
                return this.IsNull(this.tablePMTL.PMTL_PRSAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_PRSANull() {
                this[this.tablePMTL.PMTL_PRSAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_NLSANull() {
                return this.IsNull(this.tablePMTL.PMTL_NLSAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_NLSANull() {
                this[this.tablePMTL.PMTL_NLSAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_NLSBNull() {
                return this.IsNull(this.tablePMTL.PMTL_NLSBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_NLSBNull() {
                this[this.tablePMTL.PMTL_NLSBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPMTL_RRMNull() {
                return this.IsNull(this.tablePMTL.PMTL_RRMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPMTL_RRMNull() {
                this[this.tablePMTL.PMTL_RRMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePMTL.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePMTL.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PREMRow : global::System.Data.DataRow {
            
            private PREMDataTable tablePREM;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PREMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePREM = ((PREMDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PREM_DTIM {
                get {
                    return ((string)(this[this.tablePREM.PREM_DTIMColumn]));
                }
                set {
                    this[this.tablePREM.PREM_DTIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PREM_COMP {
                get {
                    try {
                        return ((string)(this[this.tablePREM.PREM_COMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PREM_COMP\' in table \'PREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePREM.PREM_COMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PREM_REM {
                get {
                    try {
                        return ((string)(this[this.tablePREM.PREM_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PREM_REM\' in table \'PREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePREM.PREM_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PREM_DURN {
                get {
                    try {
                        return ((string)(this[this.tablePREM.PREM_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PREM_DURN\' in table \'PREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePREM.PREM_DURNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PREM_ETIM {
                get {
                    try {
                        return ((string)(this[this.tablePREM.PREM_ETIMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PREM_ETIM\' in table \'PREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePREM.PREM_ETIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePREM.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PREM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePREM.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPREM_COMPNull() {
                return this.IsNull(this.tablePREM.PREM_COMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPREM_COMPNull() {
                this[this.tablePREM.PREM_COMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPREM_REMNull() {
                return this.IsNull(this.tablePREM.PREM_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPREM_REMNull() {
                this[this.tablePREM.PREM_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPREM_DURNNull() {
                return this.IsNull(this.tablePREM.PREM_DURNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPREM_DURNNull() {
                this[this.tablePREM.PREM_DURNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPREM_ETIMNull() {
                return this.IsNull(this.tablePREM.PREM_ETIMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPREM_ETIMNull() {
                this[this.tablePREM.PREM_ETIMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePREM.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePREM.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PROJRow : global::System.Data.DataRow {
            
            private PROJDataTable tablePROJ;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PROJRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePROJ = ((PROJDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PROJ_ID {
                get {
                    return ((string)(this[this.tablePROJ.PROJ_IDColumn]));
                }
                set {
                    this[this.tablePROJ.PROJ_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PROJ_NAME {
                get {
                    try {
                        return ((string)(this[this.tablePROJ.PROJ_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROJ_NAME\' in table \'PROJ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePROJ.PROJ_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PROJ_LOC {
                get {
                    try {
                        return ((string)(this[this.tablePROJ.PROJ_LOCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROJ_LOC\' in table \'PROJ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePROJ.PROJ_LOCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PROJ_CLNT {
                get {
                    try {
                        return ((string)(this[this.tablePROJ.PROJ_CLNTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROJ_CLNT\' in table \'PROJ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePROJ.PROJ_CLNTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PROJ_CONT {
                get {
                    try {
                        return ((string)(this[this.tablePROJ.PROJ_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROJ_CONT\' in table \'PROJ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePROJ.PROJ_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PROJ_ENG {
                get {
                    try {
                        return ((string)(this[this.tablePROJ.PROJ_ENGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROJ_ENG\' in table \'PROJ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePROJ.PROJ_ENGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PROJ_MEMO {
                get {
                    try {
                        return ((string)(this[this.tablePROJ.PROJ_MEMOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROJ_MEMO\' in table \'PROJ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePROJ.PROJ_MEMOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePROJ.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PROJ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePROJ.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROJ_NAMENull() {
                return this.IsNull(this.tablePROJ.PROJ_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROJ_NAMENull() {
                this[this.tablePROJ.PROJ_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROJ_LOCNull() {
                return this.IsNull(this.tablePROJ.PROJ_LOCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROJ_LOCNull() {
                this[this.tablePROJ.PROJ_LOCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROJ_CLNTNull() {
                return this.IsNull(this.tablePROJ.PROJ_CLNTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROJ_CLNTNull() {
                this[this.tablePROJ.PROJ_CLNTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROJ_CONTNull() {
                return this.IsNull(this.tablePROJ.PROJ_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROJ_CONTNull() {
                this[this.tablePROJ.PROJ_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROJ_ENGNull() {
                return this.IsNull(this.tablePROJ.PROJ_ENGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROJ_ENGNull() {
                this[this.tablePROJ.PROJ_ENGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROJ_MEMONull() {
                return this.IsNull(this.tablePROJ.PROJ_MEMOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROJ_MEMONull() {
                this[this.tablePROJ.PROJ_MEMOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePROJ.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePROJ.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PTIMRow : global::System.Data.DataRow {
            
            private PTIMDataTable tablePTIM;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PTIMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePTIM = ((PTIMDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tablePTIM.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePTIM.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PTIM_DTIM {
                get {
                    return ((string)(this[this.tablePTIM.PTIM_DTIMColumn]));
                }
                set {
                    this[this.tablePTIM.PTIM_DTIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PTIM_DPTH {
                get {
                    try {
                        return ((string)(this[this.tablePTIM.PTIM_DPTHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PTIM_DPTH\' in table \'PTIM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTIM.PTIM_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PTIM_CAS {
                get {
                    try {
                        return ((string)(this[this.tablePTIM.PTIM_CASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PTIM_CAS\' in table \'PTIM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTIM.PTIM_CASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PTIM_WAT {
                get {
                    try {
                        return ((string)(this[this.tablePTIM.PTIM_WATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PTIM_WAT\' in table \'PTIM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTIM.PTIM_WATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PTIM_REM {
                get {
                    try {
                        return ((string)(this[this.tablePTIM.PTIM_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PTIM_REM\' in table \'PTIM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTIM.PTIM_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePTIM.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PTIM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTIM.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["PTIMLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["PTIMLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPTIM_DPTHNull() {
                return this.IsNull(this.tablePTIM.PTIM_DPTHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPTIM_DPTHNull() {
                this[this.tablePTIM.PTIM_DPTHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPTIM_CASNull() {
                return this.IsNull(this.tablePTIM.PTIM_CASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPTIM_CASNull() {
                this[this.tablePTIM.PTIM_CASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPTIM_WATNull() {
                return this.IsNull(this.tablePTIM.PTIM_WATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPTIM_WATNull() {
                this[this.tablePTIM.PTIM_WATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPTIM_REMNull() {
                return this.IsNull(this.tablePTIM.PTIM_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPTIM_REMNull() {
                this[this.tablePTIM.PTIM_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePTIM.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePTIM.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PTSTRow : global::System.Data.DataRow {
            
            private PTSTDataTable tablePTST;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PTSTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePTST = ((PTSTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tablePTST.LOCA_IDColumn]));
                }
                set {
                    this[this.tablePTST.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tablePTST.SAMP_TOPColumn]));
                }
                set {
                    this[this.tablePTST.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tablePTST.SAMP_REFColumn]));
                }
                set {
                    this[this.tablePTST.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tablePTST.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tablePTST.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tablePTST.SAMP_IDColumn]));
                }
                set {
                    this[this.tablePTST.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tablePTST.SPEC_REFColumn]));
                }
                set {
                    this[this.tablePTST.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tablePTST.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tablePTST.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tablePTST.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'PTST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTST.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tablePTST.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'PTST\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTST.SPEC_PREPColumn] = value;
                }
            }
        }
    }
}

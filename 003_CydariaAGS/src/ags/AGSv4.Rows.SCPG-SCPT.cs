namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class SCPGRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_REF {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_REFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_REF\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_CSA {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_CSAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_CSA\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_CSAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_RATE {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_RATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_RATE\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_RATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_FILT {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_FILTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_FILT\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_FILTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_FRIC {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_FRICColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_FRIC\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_FRICColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_WAT {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_WATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_WAT\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_WATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_WATA {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_WATAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_WATA\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_WATAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_ENV {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_ENV\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_CONT {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_CONT\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_METH {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_METH\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_CRED\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_CAR {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_CARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_CAR\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_CARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_SLAR {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.SCPG_SLARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPG_SLAR\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.SCPG_SLARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableSCPG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'SCPG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["SCPGLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["SCPGLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_TYPENull() {
                return this.IsNull(this.tableSCPG.SCPG_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_TYPENull() {
                this[this.tableSCPG.SCPG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_REFNull() {
                return this.IsNull(this.tableSCPG.SCPG_REFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_REFNull() {
                this[this.tableSCPG.SCPG_REFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_CSANull() {
                return this.IsNull(this.tableSCPG.SCPG_CSAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_CSANull() {
                this[this.tableSCPG.SCPG_CSAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_RATENull() {
                return this.IsNull(this.tableSCPG.SCPG_RATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_RATENull() {
                this[this.tableSCPG.SCPG_RATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_FILTNull() {
                return this.IsNull(this.tableSCPG.SCPG_FILTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_FILTNull() {
                this[this.tableSCPG.SCPG_FILTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_FRICNull() {
                return this.IsNull(this.tableSCPG.SCPG_FRICColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_FRICNull() {
                this[this.tableSCPG.SCPG_FRICColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_WATNull() {
                return this.IsNull(this.tableSCPG.SCPG_WATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_WATNull() {
                this[this.tableSCPG.SCPG_WATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_WATANull() {
                return this.IsNull(this.tableSCPG.SCPG_WATAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_WATANull() {
                this[this.tableSCPG.SCPG_WATAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_ENVNull() {
                return this.IsNull(this.tableSCPG.SCPG_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_ENVNull() {
                this[this.tableSCPG.SCPG_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_CONTNull() {
                return this.IsNull(this.tableSCPG.SCPG_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_CONTNull() {
                this[this.tableSCPG.SCPG_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_METHNull() {
                return this.IsNull(this.tableSCPG.SCPG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_METHNull() {
                this[this.tableSCPG.SCPG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_CREDNull() {
                return this.IsNull(this.tableSCPG.SCPG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_CREDNull() {
                this[this.tableSCPG.SCPG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_CARNull() {
                return this.IsNull(this.tableSCPG.SCPG_CARColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_CARNull() {
                this[this.tableSCPG.SCPG_CARColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPG_SLARNull() {
                return this.IsNull(this.tableSCPG.SCPG_SLARColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPG_SLARNull() {
                this[this.tableSCPG.SCPG_SLARColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSCPG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableSCPG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCPTRow[] GetSCPTRows() {
                if ((this.Table.ChildRelations["SCPTSCPG"] == null)) {
                    return new SCPTRow[0];
                }
                else {
                    return ((SCPTRow[])(this.GetChildRows(this.Table.ChildRelations["SCPTSCPG"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCDGRow[] GetSCDGRows() {
                if ((this.Table.ChildRelations["SCDGSCPG"] == null)) {
                    return new SCDGRow[0];
                }
                else {
                    return ((SCDGRow[])(this.GetChildRows(this.Table.ChildRelations["SCDGSCPG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SCPPRow : global::System.Data.DataRow {
            
            private SCPPDataTable tableSCPP;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SCPPRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSCPP = ((SCPPDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableSCPP.LOCA_IDColumn]));
                }
                set {
                    this[this.tableSCPP.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_TOP {
                get {
                    return ((string)(this[this.tableSCPP.SCPP_TOPColumn]));
                }
                set {
                    this[this.tableSCPP.SCPP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_BASE {
                get {
                    return ((string)(this[this.tableSCPP.SCPP_BASEColumn]));
                }
                set {
                    this[this.tableSCPP.SCPP_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_REF {
                get {
                    return ((string)(this[this.tableSCPP.SCPP_REFColumn]));
                }
                set {
                    this[this.tableSCPP.SCPP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_REM {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.SCPP_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPP_REM\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.SCPP_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_CSBT {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.SCPP_CSBTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPP_CSBT\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.SCPP_CSBTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_CSU {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.SCPP_CSUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPP_CSU\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.SCPP_CSUColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_CRD {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.SCPP_CRDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPP_CRD\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.SCPP_CRDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_CPHI {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.SCPP_CPHIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPP_CPHI\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.SCPP_CPHIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_CIC {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.SCPP_CICColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPP_CIC\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.SCPP_CICColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPP_CSPT {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.SCPP_CSPTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPP_CSPT\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.SCPP_CSPTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableSCPP.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'SCPP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPP.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPP_REMNull() {
                return this.IsNull(this.tableSCPP.SCPP_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPP_REMNull() {
                this[this.tableSCPP.SCPP_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPP_CSBTNull() {
                return this.IsNull(this.tableSCPP.SCPP_CSBTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPP_CSBTNull() {
                this[this.tableSCPP.SCPP_CSBTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPP_CSUNull() {
                return this.IsNull(this.tableSCPP.SCPP_CSUColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPP_CSUNull() {
                this[this.tableSCPP.SCPP_CSUColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPP_CRDNull() {
                return this.IsNull(this.tableSCPP.SCPP_CRDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPP_CRDNull() {
                this[this.tableSCPP.SCPP_CRDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPP_CPHINull() {
                return this.IsNull(this.tableSCPP.SCPP_CPHIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPP_CPHINull() {
                this[this.tableSCPP.SCPP_CPHIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPP_CICNull() {
                return this.IsNull(this.tableSCPP.SCPP_CICColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPP_CICNull() {
                this[this.tableSCPP.SCPP_CICColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCPP_CSPTNull() {
                return this.IsNull(this.tableSCPP.SCPP_CSPTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCPP_CSPTNull() {
                this[this.tableSCPP.SCPP_CSPTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSCPP.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableSCPP.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SCPTRow : global::System.Data.DataRow {
            
            private SCPTDataTable tableSCPT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SCPTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSCPT = ((SCPTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableSCPT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableSCPT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPG_TESN {
                get {
                    return ((string)(this[this.tableSCPT.SCPG_TESNColumn]));
                }
                set {
                    this[this.tableSCPT.SCPG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_DPTH {
                get {
                    return ((string)(this[this.tableSCPT.SCPT_DPTHColumn]));
                }
                set {
                    this[this.tableSCPT.SCPT_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_RES {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_RESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_RES\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_RESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_FRES {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_FRESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_FRES\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_FRESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_PWP1 {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_PWP1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_PWP1\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_PWP1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_PWP2 {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_PWP2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_PWP2\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_PWP2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_PWP3 {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_PWP3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_PWP3\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_PWP3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_CON {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_CONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_CON\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_CONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_TEMP {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_TEMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_TEMP\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_TEMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_PH {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_PHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_PH\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_PHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_SLP1 {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_SLP1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_SLP1\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_SLP1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_SLP2 {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_SLP2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_SLP2\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_SLP2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_REDX {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_REDXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_REDX\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_REDXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_MAGT {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_MAGTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_MAGT\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_MAGTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_MAGX {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_MAGXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_MAGX\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_MAGXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_MAGY {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_MAGYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_MAGY\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_MAGYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_MAGZ {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_MAGZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_MAGZ\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_MAGZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_SMP {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_SMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_SMP\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_SMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCPT_NGAM {
                get {
                    try {
                        return ((string)(this[this.tableSCPT.SCPT_NGAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCPT_NGAM\' in table \'SCPT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSCPT.SCPT_NGAMColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class LNMCRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLNMC.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLNMC.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLNMC.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLNMC.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLNMC.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLNMC.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLNMC.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLNMC.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLNMC.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLNMC.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_MC {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_MC\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_TEMP {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_TEMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_TEMP\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_TEMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_STAB {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_STAB\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_STABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_STYP {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_STYP\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_STYPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_REM {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_REM\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_METH {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_METH\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_LAB\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LNMC_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.LNMC_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LNMC_CRED\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.LNMC_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLNMC.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LNMC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLNMC.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LNMCSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LNMCSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableLNMC.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableLNMC.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableLNMC.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableLNMC.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_MCNull() {
                return this.IsNull(this.tableLNMC.LNMC_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_MCNull() {
                this[this.tableLNMC.LNMC_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_TEMPNull() {
                return this.IsNull(this.tableLNMC.LNMC_TEMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_TEMPNull() {
                this[this.tableLNMC.LNMC_TEMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_STABNull() {
                return this.IsNull(this.tableLNMC.LNMC_STABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_STABNull() {
                this[this.tableLNMC.LNMC_STABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_STYPNull() {
                return this.IsNull(this.tableLNMC.LNMC_STYPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_STYPNull() {
                this[this.tableLNMC.LNMC_STYPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_REMNull() {
                return this.IsNull(this.tableLNMC.LNMC_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_REMNull() {
                this[this.tableLNMC.LNMC_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_METHNull() {
                return this.IsNull(this.tableLNMC.LNMC_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_METHNull() {
                this[this.tableLNMC.LNMC_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_LABNull() {
                return this.IsNull(this.tableLNMC.LNMC_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_LABNull() {
                this[this.tableLNMC.LNMC_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLNMC_CREDNull() {
                return this.IsNull(this.tableLNMC.LNMC_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLNMC_CREDNull() {
                this[this.tableLNMC.LNMC_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableLNMC.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableLNMC.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLNMC.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLNMC.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LOCARow : global::System.Data.DataRow {
            
            private LOCADataTable tableLOCA;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCARow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLOCA = ((LOCADataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLOCA.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLOCA.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_TYPE\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_STAT\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_NATE {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_NATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_NATE\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_NATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_NATN {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_NATNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_NATN\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_NATNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_GREF {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_GREFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_GREF\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_GREFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_GL {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_GLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_GL\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_GLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_REM {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_REM\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_FDEP {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_FDEPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_FDEP\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_FDEPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_STAR {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_STARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_STAR\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_STARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_PURP {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_PURPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_PURP\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_PURPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_TERM {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_TERMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_TERM\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_TERMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ENDD {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_ENDDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_ENDD\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_ENDDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LETT {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LETTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LETT\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LETTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LOCX {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LOCXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LOCX\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LOCXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LOCY {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LOCYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LOCY\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LOCYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LOCZ {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LOCZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LOCZ\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LOCZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LREF {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LREFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LREF\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LREFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_DATM {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_DATMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_DATM\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_DATMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ETRV {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_ETRVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_ETRV\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_ETRVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_NTRV {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_NTRVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_NTRV\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_NTRVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LTRV {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LTRVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LTRV\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LTRVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_XTRL {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_XTRLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_XTRL\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_XTRLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_YTRL {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_YTRLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_YTRL\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_YTRLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ZTRL {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_ZTRLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_ZTRL\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_ZTRLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LAT {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LAT\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LON {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LON\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LLZ {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LLZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LLZ\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LLZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LOCM {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LOCMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LOCM\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LOCMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_LOCA {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_LOCAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_LOCA\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_LOCAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_CLST {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_CLSTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_CLST\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_CLSTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ALID {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_ALIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_ALID\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_ALIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_OFFS {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_OFFSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_OFFS\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_OFFSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_CNGE {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.LOCA_CNGEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCA_CNGE\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.LOCA_CNGEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableLOCA.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'LOCA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCA.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_TYPENull() {
                return this.IsNull(this.tableLOCA.LOCA_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_TYPENull() {
                this[this.tableLOCA.LOCA_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_STATNull() {
                return this.IsNull(this.tableLOCA.LOCA_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_STATNull() {
                this[this.tableLOCA.LOCA_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_NATENull() {
                return this.IsNull(this.tableLOCA.LOCA_NATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_NATENull() {
                this[this.tableLOCA.LOCA_NATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_NATNNull() {
                return this.IsNull(this.tableLOCA.LOCA_NATNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_NATNNull() {
                this[this.tableLOCA.LOCA_NATNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_GREFNull() {
                return this.IsNull(this.tableLOCA.LOCA_GREFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_GREFNull() {
                this[this.tableLOCA.LOCA_GREFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_GLNull() {
                return this.IsNull(this.tableLOCA.LOCA_GLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_GLNull() {
                this[this.tableLOCA.LOCA_GLColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

namespace Cydaria.AGS.ags {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SHBGRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["SHBGSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["SHBGSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableSHBG.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableSHBG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableSHBG.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableSHBG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_TYPENull() {
                return this.IsNull(this.tableSHBG.SHBG_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_TYPENull() {
                this[this.tableSHBG.SHBG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_CONDNull() {
                return this.IsNull(this.tableSHBG.SHBG_CONDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_CONDNull() {
                this[this.tableSHBG.SHBG_CONDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_CONSNull() {
                return this.IsNull(this.tableSHBG.SHBG_CONSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_CONSNull() {
                this[this.tableSHBG.SHBG_CONSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_PCOHNull() {
                return this.IsNull(this.tableSHBG.SHBG_PCOHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_PCOHNull() {
                this[this.tableSHBG.SHBG_PCOHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_PHINull() {
                return this.IsNull(this.tableSHBG.SHBG_PHIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_PHINull() {
                this[this.tableSHBG.SHBG_PHIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_RCOHNull() {
                return this.IsNull(this.tableSHBG.SHBG_RCOHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_RCOHNull() {
                this[this.tableSHBG.SHBG_RCOHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_RPHINull() {
                return this.IsNull(this.tableSHBG.SHBG_RPHIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_RPHINull() {
                this[this.tableSHBG.SHBG_RPHIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_ENCANull() {
                return this.IsNull(this.tableSHBG.SHBG_ENCAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_ENCANull() {
                this[this.tableSHBG.SHBG_ENCAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_REMNull() {
                return this.IsNull(this.tableSHBG.SHBG_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_REMNull() {
                this[this.tableSHBG.SHBG_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_METHNull() {
                return this.IsNull(this.tableSHBG.SHBG_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_METHNull() {
                this[this.tableSHBG.SHBG_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_LABNull() {
                return this.IsNull(this.tableSHBG.SHBG_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_LABNull() {
                this[this.tableSHBG.SHBG_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBG_CREDNull() {
                return this.IsNull(this.tableSHBG.SHBG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBG_CREDNull() {
                this[this.tableSHBG.SHBG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableSHBG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableSHBG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSHBG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableSHBG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SHBTRow : global::System.Data.DataRow {
            private SHBTDataTable tableSHBT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SHBTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSHBT = ((SHBTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableSHBT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableSHBT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableSHBT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableSHBT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableSHBT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableSHBT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableSHBT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableSHBT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableSHBT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableSHBT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableSHBT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableSHBT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_TESN {
                get {
                    return ((string)(this[this.tableSHBT.SHBT_TESNColumn]));
                }
                set {
                    this[this.tableSHBT.SHBT_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_BDEN\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_BDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_DDEN\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_DDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_NORM {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_NORMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_NORM\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_NORMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_DISP {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_DISPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_DISP\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_DISPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_DISR {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_DISRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_DISR\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_DISRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_REVS {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_REVSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_REVS\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_REVSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_PEAK {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_PEAKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_PEAK\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_PEAKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_RES {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_RESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_RES\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_RESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_PDIS {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_PDISColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_PDIS\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_PDISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_RDIS {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_RDISColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_RDIS\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_RDISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_PDIN {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_PDINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_PDIN\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_PDINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_RDIN {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_RDINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_RDIN\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_RDINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_PDEN {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_PDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_PDEN\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_PDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_IVR {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_IVRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_IVR\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_IVRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_MCI {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_MCIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_MCI\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_MCIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_MCF {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_MCFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_MCF\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_MCFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_DIA1 {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_DIA1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_DIA1\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_DIA1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_DIA2 {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_DIA2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_DIA2\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_DIA2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_HGT {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_HGTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_HGT\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_HGTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_CRIT {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_CRITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_CRIT\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_CRITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SHBT_REM {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.SHBT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SHBT_REM\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.SHBT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableSHBT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'SHBT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSHBT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_BDENNull() {
                return this.IsNull(this.tableSHBT.SHBT_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_BDENNull() {
                this[this.tableSHBT.SHBT_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_DDENNull() {
                return this.IsNull(this.tableSHBT.SHBT_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_DDENNull() {
                this[this.tableSHBT.SHBT_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_NORMNull() {
                return this.IsNull(this.tableSHBT.SHBT_NORMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_NORMNull() {
                this[this.tableSHBT.SHBT_NORMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_DISPNull() {
                return this.IsNull(this.tableSHBT.SHBT_DISPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_DISPNull() {
                this[this.tableSHBT.SHBT_DISPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_DISRNull() {
                return this.IsNull(this.tableSHBT.SHBT_DISRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_DISRNull() {
                this[this.tableSHBT.SHBT_DISRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_REVSNull() {
                return this.IsNull(this.tableSHBT.SHBT_REVSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_REVSNull() {
                this[this.tableSHBT.SHBT_REVSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_PEAKNull() {
                return this.IsNull(this.tableSHBT.SHBT_PEAKColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_PEAKNull() {
                this[this.tableSHBT.SHBT_PEAKColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_RESNull() {
                return this.IsNull(this.tableSHBT.SHBT_RESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_RESNull() {
                this[this.tableSHBT.SHBT_RESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_PDISNull() {
                return this.IsNull(this.tableSHBT.SHBT_PDISColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_PDISNull() {
                this[this.tableSHBT.SHBT_PDISColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_RDISNull() {
                return this.IsNull(this.tableSHBT.SHBT_RDISColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_RDISNull() {
                this[this.tableSHBT.SHBT_RDISColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_PDINNull() {
                return this.IsNull(this.tableSHBT.SHBT_PDINColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_PDINNull() {
                this[this.tableSHBT.SHBT_PDINColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_RDINNull() {
                return this.IsNull(this.tableSHBT.SHBT_RDINColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_RDINNull() {
                this[this.tableSHBT.SHBT_RDINColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_PDENNull() {
                return this.IsNull(this.tableSHBT.SHBT_PDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_PDENNull() {
                this[this.tableSHBT.SHBT_PDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_IVRNull() {
                return this.IsNull(this.tableSHBT.SHBT_IVRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_IVRNull() {
                this[this.tableSHBT.SHBT_IVRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_MCINull() {
                return this.IsNull(this.tableSHBT.SHBT_MCIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_MCINull() {
                this[this.tableSHBT.SHBT_MCIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_MCFNull() {
                return this.IsNull(this.tableSHBT.SHBT_MCFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_MCFNull() {
                this[this.tableSHBT.SHBT_MCFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_DIA1Null() {
                return this.IsNull(this.tableSHBT.SHBT_DIA1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_DIA1Null() {
                this[this.tableSHBT.SHBT_DIA1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_DIA2Null() {
                return this.IsNull(this.tableSHBT.SHBT_DIA2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_DIA2Null() {
                this[this.tableSHBT.SHBT_DIA2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_HGTNull() {
                return this.IsNull(this.tableSHBT.SHBT_HGTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_HGTNull() {
                this[this.tableSHBT.SHBT_HGTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_CRITNull() {
                return this.IsNull(this.tableSHBT.SHBT_CRITColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_CRITNull() {
                this[this.tableSHBT.SHBT_CRITColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHBT_REMNull() {
                return this.IsNull(this.tableSHBT.SHBT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHBT_REMNull() {
                this[this.tableSHBT.SHBT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSHBT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableSHBT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class STNDRow : global::System.Data.DataRow {
            private STNDDataTable tableSTND;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal STNDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSTND = ((STNDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string STND_REF {
                get {
                    return ((string)(this[this.tableSTND.STND_REFColumn]));
                }
                set {
                    this[this.tableSTND.STND_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string STND_SCPE {
                get {
                    try {
                        return ((string)(this[this.tableSTND.STND_SCPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'STND_SCPE\' in table \'STND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSTND.STND_SCPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string STND_REM {
                get {
                    try {
                        return ((string)(this[this.tableSTND.STND_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'STND_REM\' in table \'STND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSTND.STND_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableSTND.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'STND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSTND.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSTND_SCPENull() {
                return this.IsNull(this.tableSTND.STND_SCPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSTND_SCPENull() {
                this[this.tableSTND.STND_SCPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSTND_REMNull() {
                return this.IsNull(this.tableSTND.STND_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSTND_REMNull() {
                this[this.tableSTND.STND_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSTND.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableSTND.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SUCTRow : global::System.Data.DataRow {
            private SUCTDataTable tableSUCT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SUCTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSUCT = ((SUCTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableSUCT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableSUCT.LOCA_IDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ERESRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableERES.SAMP_REFColumn]));
                }
                set {
                    this[this.tableERES.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableERES.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableERES.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableERES.SAMP_IDColumn]));
                }
                set {
                    this[this.tableERES.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableERES.SPEC_REFColumn]));
                }
                set {
                    this[this.tableERES.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableERES.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableERES.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_TYPE {
                get {
                    return ((string)(this[this.tableERES.ERES_TYPEColumn]));
                }
                set {
                    this[this.tableERES.ERES_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_METH {
                get {
                    return ((string)(this[this.tableERES.ERES_METHColumn]));
                }
                set {
                    this[this.tableERES.ERES_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_CODE {
                get {
                    return ((string)(this[this.tableERES.ERES_CODEColumn]));
                }
                set {
                    this[this.tableERES.ERES_CODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_NAME {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_NAME\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_TEST {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_TESTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_TEST\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_TESTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_LBID {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_LBIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_LBID\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_LBIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_TNAM {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_TNAMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_TNAM\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_TNAMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_RDAT {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_RDATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_RDAT\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_RDATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_SGRP {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_SGRPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_SGRP\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_SGRPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableERES.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableERES.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_DTIM {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_DTIMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_DTIM\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_DTIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_TORD {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_TORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_TORD\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_TORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_MATX {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_MATXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_MATX\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_MATXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_LOCN {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_LOCNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_LOCN\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_LOCNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_BAS {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_BASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_BAS\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_BASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_DIL {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_DILColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_DIL\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_DILColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_LMTH {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_LMTHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_LMTH\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_LMTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_LDTM {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_LDTMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_LDTM\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_LDTMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_IREF {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_IREFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_IREF\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_IREFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_RVAL {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_RVALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_RVAL\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_RVALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_RUNI {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_RUNIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_RUNI\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_RUNIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_RTXT {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_RTXTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_RTXT\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_RTXTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_RTCD {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_RTCDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_RTCD\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_RTCDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_RRES {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_RRESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_RRES\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_RRESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_DETF {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_DETFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_DETF\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_DETFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_ORG {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_ORGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_ORG\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_ORGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_IQLF {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_IQLFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_IQLF\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_IQLFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_LQLF {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_LQLFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_LQLF\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_LQLFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_RDLM {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_RDLMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_RDLM\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_RDLMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_MDLM {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_MDLMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_MDLM\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_MDLMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_QLM {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_QLMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_QLM\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_QLMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_DUNI {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_DUNIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_DUNI\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_DUNIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_TICP {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_TICPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_TICP\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_TICPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_TICT {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_TICTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_TICT\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_TICTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_SIZE {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_SIZEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_SIZE\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_SIZEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_PERP {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_PERPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_PERP\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_PERPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_REM {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_REM\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_LAB {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_LAB\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ERES_CRED {
                get {
                    try {
                        return ((string)(this[this.tableERES.ERES_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERES_CRED\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.ERES_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableERES.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableERES.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ERES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableERES.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["ERESSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ERESSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_NAMENull() {
                return this.IsNull(this.tableERES.ERES_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_NAMENull() {
                this[this.tableERES.ERES_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_TESTNull() {
                return this.IsNull(this.tableERES.ERES_TESTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_TESTNull() {
                this[this.tableERES.ERES_TESTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_LBIDNull() {
                return this.IsNull(this.tableERES.ERES_LBIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_LBIDNull() {
                this[this.tableERES.ERES_LBIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_TNAMNull() {
                return this.IsNull(this.tableERES.ERES_TNAMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_TNAMNull() {
                this[this.tableERES.ERES_TNAMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_RDATNull() {
                return this.IsNull(this.tableERES.ERES_RDATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_RDATNull() {
                this[this.tableERES.ERES_RDATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_SGRPNull() {
                return this.IsNull(this.tableERES.ERES_SGRPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_SGRPNull() {
                this[this.tableERES.ERES_SGRPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableERES.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableERES.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableERES.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableERES.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_DTIMNull() {
                return this.IsNull(this.tableERES.ERES_DTIMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_DTIMNull() {
                this[this.tableERES.ERES_DTIMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_TORDNull() {
                return this.IsNull(this.tableERES.ERES_TORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_TORDNull() {
                this[this.tableERES.ERES_TORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_MATXNull() {
                return this.IsNull(this.tableERES.ERES_MATXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_MATXNull() {
                this[this.tableERES.ERES_MATXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_LOCNNull() {
                return this.IsNull(this.tableERES.ERES_LOCNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_LOCNNull() {
                this[this.tableERES.ERES_LOCNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_BASNull() {
                return this.IsNull(this.tableERES.ERES_BASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_BASNull() {
                this[this.tableERES.ERES_BASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_DILNull() {
                return this.IsNull(this.tableERES.ERES_DILColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_DILNull() {
                this[this.tableERES.ERES_DILColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_LMTHNull() {
                return this.IsNull(this.tableERES.ERES_LMTHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_LMTHNull() {
                this[this.tableERES.ERES_LMTHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_LDTMNull() {
                return this.IsNull(this.tableERES.ERES_LDTMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_LDTMNull() {
                this[this.tableERES.ERES_LDTMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_IREFNull() {
                return this.IsNull(this.tableERES.ERES_IREFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_IREFNull() {
                this[this.tableERES.ERES_IREFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_RVALNull() {
                return this.IsNull(this.tableERES.ERES_RVALColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_RVALNull() {
                this[this.tableERES.ERES_RVALColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_RUNINull() {
                return this.IsNull(this.tableERES.ERES_RUNIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_RUNINull() {
                this[this.tableERES.ERES_RUNIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_RTXTNull() {
                return this.IsNull(this.tableERES.ERES_RTXTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_RTXTNull() {
                this[this.tableERES.ERES_RTXTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_RTCDNull() {
                return this.IsNull(this.tableERES.ERES_RTCDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_RTCDNull() {
                this[this.tableERES.ERES_RTCDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_RRESNull() {
                return this.IsNull(this.tableERES.ERES_RRESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_RRESNull() {
                this[this.tableERES.ERES_RRESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_DETFNull() {
                return this.IsNull(this.tableERES.ERES_DETFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_DETFNull() {
                this[this.tableERES.ERES_DETFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_ORGNull() {
                return this.IsNull(this.tableERES.ERES_ORGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_ORGNull() {
                this[this.tableERES.ERES_ORGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_IQLFNull() {
                return this.IsNull(this.tableERES.ERES_IQLFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_IQLFNull() {
                this[this.tableERES.ERES_IQLFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_LQLFNull() {
                return this.IsNull(this.tableERES.ERES_LQLFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_LQLFNull() {
                this[this.tableERES.ERES_LQLFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_RDLMNull() {
                return this.IsNull(this.tableERES.ERES_RDLMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_RDLMNull() {
                this[this.tableERES.ERES_RDLMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_MDLMNull() {
                return this.IsNull(this.tableERES.ERES_MDLMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_MDLMNull() {
                this[this.tableERES.ERES_MDLMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_QLMNull() {
                return this.IsNull(this.tableERES.ERES_QLMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_QLMNull() {
                this[this.tableERES.ERES_QLMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_DUNINull() {
                return this.IsNull(this.tableERES.ERES_DUNIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetERES_DUNINull() {
                this[this.tableERES.ERES_DUNIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsERES_TICPNull() {
                return this.IsNull(this.tableERES.ERES_TICPColumn);
            }
        }
    }
}

#pragma warning restore 1591

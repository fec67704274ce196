namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DISCRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_APOB {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_APOBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_APOB\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_APOBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_INFM {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_INFMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_INFM\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_INFMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_TERM {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_TERMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_TERM\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_TERMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_PERS {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_PERSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_PERS\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_PERSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_STR {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_STRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_STR\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_STRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_WETH {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_WETHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_WETH\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_WETHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_SEEP {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_SEEPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_SEEP\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_SEEPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_FLOW {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_FLOWColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_FLOW\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_FLOWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DISC_REM {
                get {
                    try {
                        return ((string)(this[this.tableDISC.DISC_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISC_REM\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.DISC_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDISC.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DISC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDISC.FILE_FSETColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_TYPENull() {
                return this.IsNull(this.tableDISC.DISC_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_TYPENull() {
                this[this.tableDISC.DISC_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_DIPNull() {
                return this.IsNull(this.tableDISC.DISC_DIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_DIPNull() {
                this[this.tableDISC.DISC_DIPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_DIRNull() {
                return this.IsNull(this.tableDISC.DISC_DIRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_DIRNull() {
                this[this.tableDISC.DISC_DIRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_RGHNull() {
                return this.IsNull(this.tableDISC.DISC_RGHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_RGHNull() {
                this[this.tableDISC.DISC_RGHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_PLANNull() {
                return this.IsNull(this.tableDISC.DISC_PLANColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_PLANNull() {
                this[this.tableDISC.DISC_PLANColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_WAVENull() {
                return this.IsNull(this.tableDISC.DISC_WAVEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_WAVENull() {
                this[this.tableDISC.DISC_WAVEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_AMPNull() {
                return this.IsNull(this.tableDISC.DISC_AMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_AMPNull() {
                this[this.tableDISC.DISC_AMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_JRCNull() {
                return this.IsNull(this.tableDISC.DISC_JRCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_JRCNull() {
                this[this.tableDISC.DISC_JRCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_APPNull() {
                return this.IsNull(this.tableDISC.DISC_APPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_APPNull() {
                this[this.tableDISC.DISC_APPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_APTNull() {
                return this.IsNull(this.tableDISC.DISC_APTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_APTNull() {
                this[this.tableDISC.DISC_APTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_APOBNull() {
                return this.IsNull(this.tableDISC.DISC_APOBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_APOBNull() {
                this[this.tableDISC.DISC_APOBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_INFMNull() {
                return this.IsNull(this.tableDISC.DISC_INFMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_INFMNull() {
                this[this.tableDISC.DISC_INFMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_TERMNull() {
                return this.IsNull(this.tableDISC.DISC_TERMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_TERMNull() {
                this[this.tableDISC.DISC_TERMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_PERSNull() {
                return this.IsNull(this.tableDISC.DISC_PERSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_PERSNull() {
                this[this.tableDISC.DISC_PERSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_STRNull() {
                return this.IsNull(this.tableDISC.DISC_STRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_STRNull() {
                this[this.tableDISC.DISC_STRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_WETHNull() {
                return this.IsNull(this.tableDISC.DISC_WETHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_WETHNull() {
                this[this.tableDISC.DISC_WETHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_SEEPNull() {
                return this.IsNull(this.tableDISC.DISC_SEEPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_SEEPNull() {
                this[this.tableDISC.DISC_SEEPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_FLOWNull() {
                return this.IsNull(this.tableDISC.DISC_FLOWColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_FLOWNull() {
                this[this.tableDISC.DISC_FLOWColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISC_REMNull() {
                return this.IsNull(this.tableDISC.DISC_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISC_REMNull() {
                this[this.tableDISC.DISC_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDISC.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDISC.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOBSRow : global::System.Data.DataRow {
            private DOBSDataTable tableDOBS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DOBSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOBS = ((DOBSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDOBS.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDOBS.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_TOP {
                get {
                    return ((string)(this[this.tableDOBS.DOBS_TOPColumn]));
                }
                set {
                    this[this.tableDOBS.DOBS_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_BASE {
                get {
                    return ((string)(this[this.tableDOBS.DOBS_BASEColumn]));
                }
                set {
                    this[this.tableDOBS.DOBS_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_DURN {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_DURNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_DURN\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_DURNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_DHRT {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_DHRTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_DHRT\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_DHRTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_DHRS {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_DHRSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_DHRS\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_DHRSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_FTPF {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_FTPFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_FTPF\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_FTPFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_PENR {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_PENRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_PENR\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_PENRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_HAMM {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_HAMMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_HAMM\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_HAMMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_TORP {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_TORPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_TORP\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_TORPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_THRP {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_THRPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_THRP\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_THRPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_RESP {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_RESPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_RESP\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_RESPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_TORQ {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_TORQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_TORQ\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_TORQColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_THST {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_THSTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_THST\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_THSTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_REST {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_RESTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_REST\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_RESTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_HAMP {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_HAMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_HAMP\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_HAMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_SPEN {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_SPENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_SPEN\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_SPENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_FMPO {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_FMPOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_FMPO\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_FMPOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_FMCR {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_FMCRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_FMCR\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_FMCRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_FMRR {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_FMRRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_FMRR\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_FMRRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOBS_REM {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.DOBS_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOBS_REM\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.DOBS_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableDOBS.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'DOBS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOBS.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["DOBSLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DOBSLOCA"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_DURNNull() {
                return this.IsNull(this.tableDOBS.DOBS_DURNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_DURNNull() {
                this[this.tableDOBS.DOBS_DURNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_DHRTNull() {
                return this.IsNull(this.tableDOBS.DOBS_DHRTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_DHRTNull() {
                this[this.tableDOBS.DOBS_DHRTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_DHRSNull() {
                return this.IsNull(this.tableDOBS.DOBS_DHRSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_DHRSNull() {
                this[this.tableDOBS.DOBS_DHRSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_FTPFNull() {
                return this.IsNull(this.tableDOBS.DOBS_FTPFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_FTPFNull() {
                this[this.tableDOBS.DOBS_FTPFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_PENRNull() {
                return this.IsNull(this.tableDOBS.DOBS_PENRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_PENRNull() {
                this[this.tableDOBS.DOBS_PENRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_HAMMNull() {
                return this.IsNull(this.tableDOBS.DOBS_HAMMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_HAMMNull() {
                this[this.tableDOBS.DOBS_HAMMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_TORPNull() {
                return this.IsNull(this.tableDOBS.DOBS_TORPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_TORPNull() {
                this[this.tableDOBS.DOBS_TORPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_THRPNull() {
                return this.IsNull(this.tableDOBS.DOBS_THRPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_THRPNull() {
                this[this.tableDOBS.DOBS_THRPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_RESPNull() {
                return this.IsNull(this.tableDOBS.DOBS_RESPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_RESPNull() {
                this[this.tableDOBS.DOBS_RESPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_TORQNull() {
                return this.IsNull(this.tableDOBS.DOBS_TORQColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_TORQNull() {
                this[this.tableDOBS.DOBS_TORQColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_THSTNull() {
                return this.IsNull(this.tableDOBS.DOBS_THSTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_THSTNull() {
                this[this.tableDOBS.DOBS_THSTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_RESTNull() {
                return this.IsNull(this.tableDOBS.DOBS_RESTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_RESTNull() {
                this[this.tableDOBS.DOBS_RESTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_HAMPNull() {
                return this.IsNull(this.tableDOBS.DOBS_HAMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_HAMPNull() {
                this[this.tableDOBS.DOBS_HAMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_SPENNull() {
                return this.IsNull(this.tableDOBS.DOBS_SPENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_SPENNull() {
                this[this.tableDOBS.DOBS_SPENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_FMPONull() {
                return this.IsNull(this.tableDOBS.DOBS_FMPOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_FMPONull() {
                this[this.tableDOBS.DOBS_FMPOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_FMCRNull() {
                return this.IsNull(this.tableDOBS.DOBS_FMCRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_FMCRNull() {
                this[this.tableDOBS.DOBS_FMCRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_FMRRNull() {
                return this.IsNull(this.tableDOBS.DOBS_FMRRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_FMRRNull() {
                this[this.tableDOBS.DOBS_FMRRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOBS_REMNull() {
                return this.IsNull(this.tableDOBS.DOBS_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOBS_REMNull() {
                this[this.tableDOBS.DOBS_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableDOBS.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableDOBS.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DPRBRow : global::System.Data.DataRow {
            private DPRBDataTable tableDPRB;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DPRBRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDPRB = ((DPRBDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableDPRB.LOCA_IDColumn]));
                }
                set {
                    this[this.tableDPRB.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_DATE {
                get {
                    return ((string)(this[this.tableDPRB.DPRG_DATEColumn]));
                }
                set {
                    this[this.tableDPRB.DPRG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRG_TESN {
                get {
                    return ((string)(this[this.tableDPRB.DPRG_TESNColumn]));
                }
                set {
                    this[this.tableDPRB.DPRG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DPRB_DPTH {
                get {
                    return ((string)(this[this.tableDPRB.DPRB_DPTHColumn]));
                }
                set {
                    this[this.tableDPRB.DPRB_DPTHColumn] = value;
                }
            }
        }
    }
}

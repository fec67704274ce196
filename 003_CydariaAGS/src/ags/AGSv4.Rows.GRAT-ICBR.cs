#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class GRATRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAT_PERP {
                get {
                    try {
                        return ((string)(this[this.tableGRAT.GRAT_PERPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAT_PERP\' in table \'GRAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAT.GRAT_PERPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRAT_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableGRAT.GRAT_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRAT_TYPE\' in table \'GRAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAT.GRAT_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableGRAT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'GRAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRAT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRAGRow GRAGRowParent {
                get {
                    return ((GRAGRow)(this.GetParentRow(this.Table.ParentRelations["GRATGRAG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["GRATGRAG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAT_PERPNull() {
                return this.IsNull(this.tableGRAT.GRAT_PERPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAT_PERPNull() {
                this[this.tableGRAT.GRAT_PERPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRAT_TYPENull() {
                return this.IsNull(this.tableGRAT.GRAT_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRAT_TYPENull() {
                this[this.tableGRAT.GRAT_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableGRAT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableGRAT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class HDIARow : global::System.Data.DataRow {
            private HDIADataTable tableHDIA;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal HDIARow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableHDIA = ((HDIADataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableHDIA.LOCA_IDColumn]));
                }
                set {
                    this[this.tableHDIA.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDIA_DPTH {
                get {
                    return ((string)(this[this.tableHDIA.HDIA_DPTHColumn]));
                }
                set {
                    this[this.tableHDIA.HDIA_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDIA_DIAM {
                get {
                    return ((string)(this[this.tableHDIA.HDIA_DIAMColumn]));
                }
                set {
                    this[this.tableHDIA.HDIA_DIAMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDIA_REM {
                get {
                    try {
                        return ((string)(this[this.tableHDIA.HDIA_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDIA_REM\' in table \'HDIA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDIA.HDIA_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableHDIA.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'HDIA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDIA.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["HDIALOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["HDIALOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDIA_REMNull() {
                return this.IsNull(this.tableHDIA.HDIA_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDIA_REMNull() {
                this[this.tableHDIA.HDIA_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableHDIA.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableHDIA.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class HDPHRow : global::System.Data.DataRow {
            private HDPHDataTable tableHDPH;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal HDPHRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableHDPH = ((HDPHDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableHDPH.LOCA_IDColumn]));
                }
                set {
                    this[this.tableHDPH.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_TOP {
                get {
                    return ((string)(this[this.tableHDPH.HDPH_TOPColumn]));
                }
                set {
                    this[this.tableHDPH.HDPH_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_BASE {
                get {
                    return ((string)(this[this.tableHDPH.HDPH_BASEColumn]));
                }
                set {
                    this[this.tableHDPH.HDPH_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_TYPE {
                get {
                    return ((string)(this[this.tableHDPH.HDPH_TYPEColumn]));
                }
                set {
                    this[this.tableHDPH.HDPH_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_STAR {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_STARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_STAR\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_STARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_ENDD {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_ENDDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_ENDD\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_ENDDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_ORNT {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_ORNTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_ORNT\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_ORNTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_INCL {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_INCLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_INCL\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_INCLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_CREW {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_CREWColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_CREW\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_CREWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_EXC {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_EXCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_EXC\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_EXCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_SHOR {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_SHORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_SHOR\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_SHORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_STAB {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_STAB\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_STABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_DIML {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_DIMLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_DIML\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_DIMLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_DIMW {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_DIMWColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_DIMW\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_DIMWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_DBIT {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_DBITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_DBIT\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_DBITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_BCON {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_BCONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_BCON\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_BCONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_BTYP {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_BTYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_BTYP\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_BTYPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_BLEN {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_BLENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_BLEN\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_BLENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_LOG {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_LOGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_LOG\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_LOGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_LOGD {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_LOGDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_LOGD\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_LOGDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_REM {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_REM\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_ENV {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_ENV\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_METH {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_METH\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HDPH_CONT {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.HDPH_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDPH_CONT\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.HDPH_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableHDPH.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'HDPH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHDPH.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["HDPHLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["HDPHLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_STARNull() {
                return this.IsNull(this.tableHDPH.HDPH_STARColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_STARNull() {
                this[this.tableHDPH.HDPH_STARColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_ENDDNull() {
                return this.IsNull(this.tableHDPH.HDPH_ENDDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_ENDDNull() {
                this[this.tableHDPH.HDPH_ENDDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_ORNTNull() {
                return this.IsNull(this.tableHDPH.HDPH_ORNTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_ORNTNull() {
                this[this.tableHDPH.HDPH_ORNTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_INCLNull() {
                return this.IsNull(this.tableHDPH.HDPH_INCLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_INCLNull() {
                this[this.tableHDPH.HDPH_INCLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_CREWNull() {
                return this.IsNull(this.tableHDPH.HDPH_CREWColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_CREWNull() {
                this[this.tableHDPH.HDPH_CREWColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_EXCNull() {
                return this.IsNull(this.tableHDPH.HDPH_EXCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_EXCNull() {
                this[this.tableHDPH.HDPH_EXCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_SHORNull() {
                return this.IsNull(this.tableHDPH.HDPH_SHORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_SHORNull() {
                this[this.tableHDPH.HDPH_SHORColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_STABNull() {
                return this.IsNull(this.tableHDPH.HDPH_STABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_STABNull() {
                this[this.tableHDPH.HDPH_STABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_DIMLNull() {
                return this.IsNull(this.tableHDPH.HDPH_DIMLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_DIMLNull() {
                this[this.tableHDPH.HDPH_DIMLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_DIMWNull() {
                return this.IsNull(this.tableHDPH.HDPH_DIMWColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_DIMWNull() {
                this[this.tableHDPH.HDPH_DIMWColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_DBITNull() {
                return this.IsNull(this.tableHDPH.HDPH_DBITColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_DBITNull() {
                this[this.tableHDPH.HDPH_DBITColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_BCONNull() {
                return this.IsNull(this.tableHDPH.HDPH_BCONColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_BCONNull() {
                this[this.tableHDPH.HDPH_BCONColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_BTYPNull() {
                return this.IsNull(this.tableHDPH.HDPH_BTYPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_BTYPNull() {
                this[this.tableHDPH.HDPH_BTYPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_BLENNull() {
                return this.IsNull(this.tableHDPH.HDPH_BLENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_BLENNull() {
                this[this.tableHDPH.HDPH_BLENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_LOGNull() {
                return this.IsNull(this.tableHDPH.HDPH_LOGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_LOGNull() {
                this[this.tableHDPH.HDPH_LOGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_LOGDNull() {
                return this.IsNull(this.tableHDPH.HDPH_LOGDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_LOGDNull() {
                this[this.tableHDPH.HDPH_LOGDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_REMNull() {
                return this.IsNull(this.tableHDPH.HDPH_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_REMNull() {
                this[this.tableHDPH.HDPH_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_ENVNull() {
                return this.IsNull(this.tableHDPH.HDPH_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_ENVNull() {
                this[this.tableHDPH.HDPH_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_METHNull() {
                return this.IsNull(this.tableHDPH.HDPH_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_METHNull() {
                this[this.tableHDPH.HDPH_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDPH_CONTNull() {
                return this.IsNull(this.tableHDPH.HDPH_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDPH_CONTNull() {
                this[this.tableHDPH.HDPH_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableHDPH.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableHDPH.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ICBRRow : global::System.Data.DataRow {
            private ICBRDataTable tableICBR;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ICBRRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableICBR = ((ICBRDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableICBR.LOCA_IDColumn]));
                }
                set {
                    this[this.tableICBR.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_DPTH {
                get {
                    return ((string)(this[this.tableICBR.ICBR_DPTHColumn]));
                }
                set {
                    this[this.tableICBR.ICBR_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_TESN {
                get {
                    return ((string)(this[this.tableICBR.ICBR_TESNColumn]));
                }
                set {
                    this[this.tableICBR.ICBR_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_ICBR {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_ICBRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_ICBR\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_ICBRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_MC {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_MC\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_DATE {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_DATE\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_KENT {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_KENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_KENT\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_KENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_SEAT {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_SEATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_SEAT\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_SEATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_SURC {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_SURCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_SURC\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_SURCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_TYPE\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ICBR_REM {
                get {
                    try {
                        return ((string)(this[this.tableICBR.ICBR_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ICBR_REM\' in table \'ICBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableICBR.ICBR_REMColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

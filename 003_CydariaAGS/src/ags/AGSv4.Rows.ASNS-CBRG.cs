namespace Cydaria.AGS.ags {
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class ASNSRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableASNS.SPEC_PREPColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSPEC_PREPNull() {
                this[this.tableASNS.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsASNS_SOUNNull() {
                return this.IsNull(this.tableASNS.ASNS_SOUNColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetASNS_SOUNNull() {
                this[this.tableASNS.ASNS_SOUNColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsASNS_FRACNull() {
                return this.IsNull(this.tableASNS.ASNS_FRACColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetASNS_FRACNull() {
                this[this.tableASNS.ASNS_FRACColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsASNS_REMNull() {
                return this.IsNull(this.tableASNS.ASNS_REMColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetASNS_REMNull() {
                this[this.tableASNS.ASNS_REMColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsASNS_METHNull() {
                return this.IsNull(this.tableASNS.ASNS_METHColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetASNS_METHNull() {
                this[this.tableASNS.ASNS_METHColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsASNS_LABNull() {
                return this.IsNull(this.tableASNS.ASNS_LABColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetASNS_LABNull() {
                this[this.tableASNS.ASNS_LABColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsASNS_CREDNull() {
                return this.IsNull(this.tableASNS.ASNS_CREDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetASNS_CREDNull() {
                this[this.tableASNS.ASNS_CREDColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableASNS.TEST_STATColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTEST_STATNull() {
                this[this.tableASNS.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableASNS.FILE_FSETColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFILE_FSETNull() {
                this[this.tableASNS.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AWADRow : global::System.Data.DataRow {
            private AWADDataTable tableAWAD;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal AWADRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAWAD = ((AWADDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableAWAD.LOCA_IDColumn]));
                }
                set {
                    this[this.tableAWAD.LOCA_IDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableAWAD.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableAWAD.SAMP_TOPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableAWAD.SAMP_REFColumn]));
                }
                set {
                    this[this.tableAWAD.SAMP_REFColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableAWAD.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableAWAD.SAMP_TYPEColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableAWAD.SAMP_IDColumn]));
                }
                set {
                    this[this.tableAWAD.SAMP_IDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableAWAD.SPEC_REFColumn]));
                }
                set {
                    this[this.tableAWAD.SPEC_REFColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableAWAD.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableAWAD.SPEC_DPTHColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.SPEC_DESCColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.SPEC_PREPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AWAD_WTAB {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.AWAD_WTABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AWAD_WTAB\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.AWAD_WTABColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AWAD_REM {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.AWAD_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AWAD_REM\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.AWAD_REMColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AWAD_METH {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.AWAD_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AWAD_METH\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.AWAD_METHColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AWAD_LAB {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.AWAD_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AWAD_LAB\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.AWAD_LABColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AWAD_CRED {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.AWAD_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AWAD_CRED\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.AWAD_CREDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.TEST_STATColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableAWAD.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'AWAD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAWAD.FILE_FSETColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["AWADSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["AWADSAMP"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableAWAD.SPEC_DESCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSPEC_DESCNull() {
                this[this.tableAWAD.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableAWAD.SPEC_PREPColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSPEC_PREPNull() {
                this[this.tableAWAD.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAWAD_WTABNull() {
                return this.IsNull(this.tableAWAD.AWAD_WTABColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetAWAD_WTABNull() {
                this[this.tableAWAD.AWAD_WTABColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAWAD_REMNull() {
                return this.IsNull(this.tableAWAD.AWAD_REMColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetAWAD_REMNull() {
                this[this.tableAWAD.AWAD_REMColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAWAD_METHNull() {
                return this.IsNull(this.tableAWAD.AWAD_METHColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetAWAD_METHNull() {
                this[this.tableAWAD.AWAD_METHColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAWAD_LABNull() {
                return this.IsNull(this.tableAWAD.AWAD_LABColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetAWAD_LABNull() {
                this[this.tableAWAD.AWAD_LABColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAWAD_CREDNull() {
                return this.IsNull(this.tableAWAD.AWAD_CREDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetAWAD_CREDNull() {
                this[this.tableAWAD.AWAD_CREDColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableAWAD.TEST_STATColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTEST_STATNull() {
                this[this.tableAWAD.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableAWAD.FILE_FSETColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFILE_FSETNull() {
                this[this.tableAWAD.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class BKFLRow : global::System.Data.DataRow {
            private BKFLDataTable tableBKFL;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal BKFLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBKFL = ((BKFLDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableBKFL.LOCA_IDColumn]));
                }
                set {
                    this[this.tableBKFL.LOCA_IDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string BKFL_TOP {
                get {
                    return ((string)(this[this.tableBKFL.BKFL_TOPColumn]));
                }
                set {
                    this[this.tableBKFL.BKFL_TOPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string BKFL_BASE {
                get {
                    try {
                        return ((string)(this[this.tableBKFL.BKFL_BASEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BKFL_BASE\' in table \'BKFL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBKFL.BKFL_BASEColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string BKFL_DESC {
                get {
                    try {
                        return ((string)(this[this.tableBKFL.BKFL_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BKFL_DESC\' in table \'BKFL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBKFL.BKFL_DESCColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string BKFL_LEG {
                get {
                    try {
                        return ((string)(this[this.tableBKFL.BKFL_LEGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BKFL_LEG\' in table \'BKFL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBKFL.BKFL_LEGColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string BKFL_DATE {
                get {
                    try {
                        return ((string)(this[this.tableBKFL.BKFL_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BKFL_DATE\' in table \'BKFL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBKFL.BKFL_DATEColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string BKFL_REM {
                get {
                    try {
                        return ((string)(this[this.tableBKFL.BKFL_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BKFL_REM\' in table \'BKFL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBKFL.BKFL_REMColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableBKFL.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'BKFL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBKFL.FILE_FSETColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["BKFLLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["BKFLLOCA"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsBKFL_BASENull() {
                return this.IsNull(this.tableBKFL.BKFL_BASEColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetBKFL_BASENull() {
                this[this.tableBKFL.BKFL_BASEColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsBKFL_DESCNull() {
                return this.IsNull(this.tableBKFL.BKFL_DESCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetBKFL_DESCNull() {
                this[this.tableBKFL.BKFL_DESCColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsBKFL_LEGNull() {
                return this.IsNull(this.tableBKFL.BKFL_LEGColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetBKFL_LEGNull() {
                this[this.tableBKFL.BKFL_LEGColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsBKFL_DATENull() {
                return this.IsNull(this.tableBKFL.BKFL_DATEColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetBKFL_DATENull() {
                this[this.tableBKFL.BKFL_DATEColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsBKFL_REMNull() {
                return this.IsNull(this.tableBKFL.BKFL_REMColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetBKFL_REMNull() {
                this[this.tableBKFL.BKFL_REMColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableBKFL.FILE_FSETColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFILE_FSETNull() {
                this[this.tableBKFL.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CBRGRow : global::System.Data.DataRow {
            private CBRGDataTable tableCBRG;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CBRGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCBRG = ((CBRGDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableCBRG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableCBRG.LOCA_IDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableCBRG.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableCBRG.SAMP_TOPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableCBRG.SAMP_REFColumn]));
                }
                set {
                    this[this.tableCBRG.SAMP_REFColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableCBRG.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableCBRG.SAMP_TYPEColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableCBRG.SAMP_IDColumn]));
                }
                set {
                    this[this.tableCBRG.SAMP_IDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableCBRG.SPEC_REFColumn]));
                }
                set {
                    this[this.tableCBRG.SPEC_REFColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableCBRG.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableCBRG.SPEC_DPTHColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.SPEC_DESCColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.SPEC_PREPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_COND {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_CONDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_COND\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_CONDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_NMC {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_NMCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_NMC\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_NMCColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_200 {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_200Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_200\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_200Column] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_STAB {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_STABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_STAB\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_STABColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_STYP {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_STYPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_STYP\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_STYPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_REM {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_REM\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_REMColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_METH {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_METH\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_METHColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_LAB {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_LAB\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_LABColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CBRG_CRED {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.CBRG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CBRG_CRED\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.CBRG_CREDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.TEST_STATColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableCBRG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'CBRG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCBRG.FILE_FSETColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["CBRGSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CBRGSAMP"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableCBRG.SPEC_DESCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSPEC_DESCNull() {
                this[this.tableCBRG.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableCBRG.SPEC_PREPColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSPEC_PREPNull() {
                this[this.tableCBRG.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCBRG_CONDNull() {
                return this.IsNull(this.tableCBRG.CBRG_CONDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetCBRG_CONDNull() {
                this[this.tableCBRG.CBRG_CONDColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCBRG_NMCNull() {
                return this.IsNull(this.tableCBRG.CBRG_NMCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetCBRG_NMCNull() {
                this[this.tableCBRG.CBRG_NMCColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCBRG_200Null() {
                return this.IsNull(this.tableCBRG.CBRG_200Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetCBRG_200Null() {
                this[this.tableCBRG.CBRG_200Column] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCBRG_STABNull() {
                return this.IsNull(this.tableCBRG.CBRG_STABColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetCBRG_STABNull() {
                this[this.tableCBRG.CBRG_STABColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCBRG_STYPNull() {
                return this.IsNull(this.tableCBRG.CBRG_STYPColumn);
            }
        }
    }
}

#pragma warning restore 1591

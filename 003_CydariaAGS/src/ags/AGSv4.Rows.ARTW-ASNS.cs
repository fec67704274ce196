#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class ARTWRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_MDE {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_MDEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTW_MDE\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_MDEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_MDS {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_MDSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTW_MDS\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_MDSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_DATE {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTW_DATE\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_REM {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTW_REM\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_METH {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTW_METH\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_LAB {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTW_LAB\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_CRED {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTW_CRED\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableARTW.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableARTW.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["ARTWSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ARTWSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableARTW.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableARTW.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableARTW.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableARTW.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_FRACNull() {
                return this.IsNull(this.tableARTW.ARTW_FRACColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_FRACNull() {
                this[this.tableARTW.ARTW_FRACColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_TYPENull() {
                return this.IsNull(this.tableARTW.ARTW_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_TYPENull() {
                this[this.tableARTW.ARTW_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_MD1Null() {
                return this.IsNull(this.tableARTW.ARTW_MD1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_MD1Null() {
                this[this.tableARTW.ARTW_MD1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_MD2Null() {
                return this.IsNull(this.tableARTW.ARTW_MD2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_MD2Null() {
                this[this.tableARTW.ARTW_MD2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_MDENull() {
                return this.IsNull(this.tableARTW.ARTW_MDEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_MDENull() {
                this[this.tableARTW.ARTW_MDEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_MDSNull() {
                return this.IsNull(this.tableARTW.ARTW_MDSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_MDSNull() {
                this[this.tableARTW.ARTW_MDSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_DATENull() {
                return this.IsNull(this.tableARTW.ARTW_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_DATENull() {
                this[this.tableARTW.ARTW_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_REMNull() {
                return this.IsNull(this.tableARTW.ARTW_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_REMNull() {
                this[this.tableARTW.ARTW_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_METHNull() {
                return this.IsNull(this.tableARTW.ARTW_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_METHNull() {
                this[this.tableARTW.ARTW_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_LABNull() {
                return this.IsNull(this.tableARTW.ARTW_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_LABNull() {
                this[this.tableARTW.ARTW_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTW_CREDNull() {
                return this.IsNull(this.tableARTW.ARTW_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTW_CREDNull() {
                this[this.tableARTW.ARTW_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableARTW.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableARTW.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableARTW.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableARTW.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ASDIRow : global::System.Data.DataRow {
            
            private ASDIDataTable tableASDI;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ASDIRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableASDI = ((ASDIDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableASDI.LOCA_IDColumn]));
                }
                set {
                    this[this.tableASDI.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableASDI.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableASDI.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableASDI.SAMP_REFColumn]));
                }
                set {
                    this[this.tableASDI.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableASDI.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableASDI.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableASDI.SAMP_IDColumn]));
                }
                set {
                    this[this.tableASDI.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableASDI.SPEC_REFColumn]));
                }
                set {
                    this[this.tableASDI.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableASDI.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableASDI.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableASDI.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableASDI.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_SDI1 {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_SDI1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_SDI1\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_SDI1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_SDI2 {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_SDI2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_SDI2\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_SDI2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_SOLN {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_SOLNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_SOLN\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_SOLNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_INDR {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_INDRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_INDR\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_INDRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_PADR {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_PADRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_PADR\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_PADRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_REM {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_REM\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_METH {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_METH\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_LAB {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_LAB\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASDI_CRED {
                get {
                    try {
                        return ((string)(this[this.tableASDI.ASDI_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASDI_CRED\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.ASDI_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableASDI.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableASDI.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ASDI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASDI.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["ASDISAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ASDISAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableASDI.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableASDI.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableASDI.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableASDI.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_SDI1Null() {
                return this.IsNull(this.tableASDI.ASDI_SDI1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_SDI1Null() {
                this[this.tableASDI.ASDI_SDI1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_SDI2Null() {
                return this.IsNull(this.tableASDI.ASDI_SDI2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_SDI2Null() {
                this[this.tableASDI.ASDI_SDI2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_SOLNNull() {
                return this.IsNull(this.tableASDI.ASDI_SOLNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_SOLNNull() {
                this[this.tableASDI.ASDI_SOLNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_INDRNull() {
                return this.IsNull(this.tableASDI.ASDI_INDRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_INDRNull() {
                this[this.tableASDI.ASDI_INDRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_PADRNull() {
                return this.IsNull(this.tableASDI.ASDI_PADRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_PADRNull() {
                this[this.tableASDI.ASDI_PADRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_REMNull() {
                return this.IsNull(this.tableASDI.ASDI_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_REMNull() {
                this[this.tableASDI.ASDI_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_METHNull() {
                return this.IsNull(this.tableASDI.ASDI_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_METHNull() {
                this[this.tableASDI.ASDI_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_LABNull() {
                return this.IsNull(this.tableASDI.ASDI_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_LABNull() {
                this[this.tableASDI.ASDI_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASDI_CREDNull() {
                return this.IsNull(this.tableASDI.ASDI_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASDI_CREDNull() {
                this[this.tableASDI.ASDI_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableASDI.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableASDI.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableASDI.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableASDI.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ASNSRow : global::System.Data.DataRow {
            
            private ASNSDataTable tableASNS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ASNSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableASNS = ((ASNSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableASNS.LOCA_IDColumn]));
                }
                set {
                    this[this.tableASNS.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableASNS.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableASNS.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableASNS.SAMP_REFColumn]));
                }
                set {
                    this[this.tableASNS.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableASNS.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableASNS.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableASNS.SAMP_IDColumn]));
                }
                set {
                    this[this.tableASNS.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableASNS.SPEC_REFColumn]));
                }
                set {
                    this[this.tableASNS.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableASNS.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableASNS.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableASNS.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableASNS.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASNS_SOUN {
                get {
                    try {
                        return ((string)(this[this.tableASNS.ASNS_SOUNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASNS_SOUN\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.ASNS_SOUNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASNS_FRAC {
                get {
                    try {
                        return ((string)(this[this.tableASNS.ASNS_FRACColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASNS_FRAC\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.ASNS_FRACColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASNS_REM {
                get {
                    try {
                        return ((string)(this[this.tableASNS.ASNS_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASNS_REM\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.ASNS_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASNS_METH {
                get {
                    try {
                        return ((string)(this[this.tableASNS.ASNS_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASNS_METH\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.ASNS_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASNS_LAB {
                get {
                    try {
                        return ((string)(this[this.tableASNS.ASNS_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASNS_LAB\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.ASNS_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ASNS_CRED {
                get {
                    try {
                        return ((string)(this[this.tableASNS.ASNS_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASNS_CRED\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.ASNS_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableASNS.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableASNS.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ASNS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASNS.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["ASNSSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ASNSSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableASNS.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableASNS.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

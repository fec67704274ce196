namespace Cydaria.AGS.ags {
    using System;


    public partial class AGSv4 : global::System.Data.DataSet {

        public partial class ESCGRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_LABNull() {
                this[this.tableESCG.ESCG_LABColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCG_CREDNull() {
                return this.IsNull(this.tableESCG.ESCG_CREDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCG_CREDNull() {
                this[this.tableESCG.ESCG_CREDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableESCG.TEST_STATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableESCG.TEST_STATColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableESCG.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableESCG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ESCTRow[] GetESCTRows() {
                if ((this.Table.ChildRelations["ESCTESCG"] == null)) {
                    return new ESCTRow[0];
                }
                else {
                    return ((ESCTRow[])(base.GetChildRows(this.Table.ChildRelations["ESCTESCG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ESCTRow : global::System.Data.DataRow {
            
            private ESCTDataTable tableESCT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ESCTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableESCT = ((ESCTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableESCT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableESCT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableESCT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableESCT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableESCT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableESCT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableESCT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableESCT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableESCT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableESCT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableESCT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableESCT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableESCT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableESCT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_INCN {
                get {
                    return ((string)(this[this.tableESCT.ESCT_INCNColumn]));
                }
                set {
                    this[this.tableESCT.ESCT_INCNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_REM {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_REM\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_INCC {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_INCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_INCC\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_INCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_INCB {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_INCBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_INCB\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_INCBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_PWP0 {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_PWP0Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_PWP0\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_PWP0Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_PWPF {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_PWPFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_PWPF\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_PWPFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_INCF {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_INCFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_INCF\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_INCFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_VR0 {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_VR0Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_VR0\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_VR0Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_VRE {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_VREColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_VRE\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_VREColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_DISS {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_DISSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_DISS\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_DISSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_DSET {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_DSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_DSET\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_DSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_DVOL {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_DVOLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_DVOL\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_DVOLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_INMV {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_INMVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_INMV\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_INMVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_INCV {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_INCVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_INCV\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_INCVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_INSC {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_INSCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_INSC\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_INSCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_CVME {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_CVMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_CVME\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_CVMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ESCT_TEMP {
                get {
                    try {
                        return ((string)(this[this.tableESCT.ESCT_TEMPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESCT_TEMP\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.ESCT_TEMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableESCT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ESCT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESCT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ESCGRow ESCGRowParent {
                get {
                    return ((ESCGRow)(this.GetParentRow(this.Table.ParentRelations["ESCTESCG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ESCTESCG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_REMNull() {
                return this.IsNull(this.tableESCT.ESCT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_REMNull() {
                this[this.tableESCT.ESCT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_INCCNull() {
                return this.IsNull(this.tableESCT.ESCT_INCCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_INCCNull() {
                this[this.tableESCT.ESCT_INCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_INCBNull() {
                return this.IsNull(this.tableESCT.ESCT_INCBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_INCBNull() {
                this[this.tableESCT.ESCT_INCBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_PWP0Null() {
                return this.IsNull(this.tableESCT.ESCT_PWP0Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_PWP0Null() {
                this[this.tableESCT.ESCT_PWP0Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_PWPFNull() {
                return this.IsNull(this.tableESCT.ESCT_PWPFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_PWPFNull() {
                this[this.tableESCT.ESCT_PWPFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_INCFNull() {
                return this.IsNull(this.tableESCT.ESCT_INCFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_INCFNull() {
                this[this.tableESCT.ESCT_INCFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_VR0Null() {
                return this.IsNull(this.tableESCT.ESCT_VR0Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_VR0Null() {
                this[this.tableESCT.ESCT_VR0Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_VRENull() {
                return this.IsNull(this.tableESCT.ESCT_VREColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_VRENull() {
                this[this.tableESCT.ESCT_VREColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_DISSNull() {
                return this.IsNull(this.tableESCT.ESCT_DISSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_DISSNull() {
                this[this.tableESCT.ESCT_DISSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_DSETNull() {
                return this.IsNull(this.tableESCT.ESCT_DSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_DSETNull() {
                this[this.tableESCT.ESCT_DSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_DVOLNull() {
                return this.IsNull(this.tableESCT.ESCT_DVOLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_DVOLNull() {
                this[this.tableESCT.ESCT_DVOLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_INMVNull() {
                return this.IsNull(this.tableESCT.ESCT_INMVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_INMVNull() {
                this[this.tableESCT.ESCT_INMVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_INCVNull() {
                return this.IsNull(this.tableESCT.ESCT_INCVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_INCVNull() {
                this[this.tableESCT.ESCT_INCVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_INSCNull() {
                return this.IsNull(this.tableESCT.ESCT_INSCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_INSCNull() {
                this[this.tableESCT.ESCT_INSCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_CVMENull() {
                return this.IsNull(this.tableESCT.ESCT_CVMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_CVMENull() {
                this[this.tableESCT.ESCT_CVMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsESCT_TEMPNull() {
                return this.IsNull(this.tableESCT.ESCT_TEMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetESCT_TEMPNull() {
                this[this.tableESCT.ESCT_TEMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableESCT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableESCT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FILERow : global::System.Data.DataRow {
            
            private FILEDataTable tableFILE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FILERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFILE = ((FILEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    return ((string)(this[this.tableFILE.FILE_FSETColumn]));
                }
                set {
                    this[this.tableFILE.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_NAME {
                get {
                    return ((string)(this[this.tableFILE.FILE_NAMEColumn]));
                }
                set {
                    this[this.tableFILE.FILE_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_DESC {
                get {
                    try {
                        return ((string)(this[this.tableFILE.FILE_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_DESC\' in table \'FILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFILE.FILE_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableFILE.FILE_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_TYPE\' in table \'FILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFILE.FILE_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_PROG {
                get {
                    try {
                        return ((string)(this[this.tableFILE.FILE_PROGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_PROG\' in table \'FILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFILE.FILE_PROGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_DOCT {
                get {
                    try {
                        return ((string)(this[this.tableFILE.FILE_DOCTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_DOCT\' in table \'FILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFILE.FILE_DOCTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_DATE {
                get {
                    try {
                        return ((string)(this[this.tableFILE.FILE_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_DATE\' in table \'FILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFILE.FILE_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_DESCNull() {
                return this.IsNull(this.tableFILE.FILE_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_DESCNull() {
                this[this.tableFILE.FILE_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_TYPENull() {
                return this.IsNull(this.tableFILE.FILE_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_TYPENull() {
                this[this.tableFILE.FILE_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_PROGNull() {
                return this.IsNull(this.tableFILE.FILE_PROGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_PROGNull() {
                this[this.tableFILE.FILE_PROGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_DOCTNull() {
                return this.IsNull(this.tableFILE.FILE_DOCTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_DOCTNull() {
                this[this.tableFILE.FILE_DOCTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_DATENull() {
                return this.IsNull(this.tableFILE.FILE_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_DATENull() {
                this[this.tableFILE.FILE_DATEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FLSHRow : global::System.Data.DataRow {
            
            private FLSHDataTable tableFLSH;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FLSHRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFLSH = ((FLSHDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableFLSH.LOCA_IDColumn]));
                }
                set {
                    this[this.tableFLSH.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FLSH_TOP {
                get {
                    return ((string)(this[this.tableFLSH.FLSH_TOPColumn]));
                }
                set {
                    this[this.tableFLSH.FLSH_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FLSH_BASE {
                get {
                    return ((string)(this[this.tableFLSH.FLSH_BASEColumn]));
                }
                set {
                    this[this.tableFLSH.FLSH_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FLSH_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableFLSH.FLSH_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FLSH_TYPE\' in table \'FLSH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFLSH.FLSH_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FLSH_RETN {
                get {
                    try {
                        return ((string)(this[this.tableFLSH.FLSH_RETNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FLSH_RETN\' in table \'FLSH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFLSH.FLSH_RETNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FLSH_RETX {
                get {
                    try {
                        return ((string)(this[this.tableFLSH.FLSH_RETXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FLSH_RETX\' in table \'FLSH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFLSH.FLSH_RETXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FLSH_COL {
                get {
                    try {
                        return ((string)(this[this.tableFLSH.FLSH_COLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FLSH_COL\' in table \'FLSH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFLSH.FLSH_COLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FLSH_REM {
                get {
                    try {
                        return ((string)(this[this.tableFLSH.FLSH_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FLSH_REM\' in table \'FLSH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFLSH.FLSH_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableFLSH.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'FLSH\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFLSH.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["FLSHLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FLSHLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFLSH_TYPENull() {
                return this.IsNull(this.tableFLSH.FLSH_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFLSH_TYPENull() {
                this[this.tableFLSH.FLSH_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFLSH_RETNNull() {
                return this.IsNull(this.tableFLSH.FLSH_RETNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFLSH_RETNNull() {
                this[this.tableFLSH.FLSH_RETNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFLSH_RETXNull() {
                return this.IsNull(this.tableFLSH.FLSH_RETXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFLSH_RETXNull() {
                this[this.tableFLSH.FLSH_RETXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFLSH_COLNull() {
                return this.IsNull(this.tableFLSH.FLSH_COLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFLSH_COLNull() {
                this[this.tableFLSH.FLSH_COLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFLSH_REMNull() {
                return this.IsNull(this.tableFLSH.FLSH_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFLSH_REMNull() {
                this[this.tableFLSH.FLSH_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableFLSH.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableFLSH.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FRACRow : global::System.Data.DataRow {
            
            private FRACDataTable tableFRAC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FRACRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFRAC = ((FRACDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableFRAC.LOCA_IDColumn]));
                }
                set {
                    this[this.tableFRAC.LOCA_IDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

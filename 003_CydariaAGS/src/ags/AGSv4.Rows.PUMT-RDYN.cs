using System;
using System.Data;
 
namespace Cydaria.AGS.ags {
    public partial class AGSv4 : global::System.Data.DataSet {
        
        
        public partial class PUMTRow : global::System.Data.DataRow {

            /// <summary>
            ///Represents strongly named property mapping to the PUMT_DPTH column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PUMT_DPTH {
                get {
                    try {
                        return ((string)(this[this.tablePUMT.PUMT_DPTHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PUMT_DPTH\' in table \'PUMT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePUMT.PUMT_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the PUMT_QUAT column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PUMT_QUAT {
                get {
                    try {
                        return ((string)(this[this.tablePUMT.PUMT_QUATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PUMT_QUAT\' in table \'PUMT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePUMT.PUMT_QUATColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the PUMT_REM column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PUMT_REM {
                get {
                    try {
                        return ((string)(this[this.tablePUMT.PUMT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PUMT_REM\' in table \'PUMT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePUMT.PUMT_REMColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the FILE_FSET column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tablePUMT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PUMT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePUMT.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the strongly named ChildRelation property of the PUMGRow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PUMGRow PUMGRowParent {
                get {
                    return ((PUMGRow)(this.GetParentRow(this.Table.ParentRelations["PUMTPUMG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["PUMTPUMG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPUMT_DPTHNull() {
                return this.IsNull(this.tablePUMT.PUMT_DPTHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPUMT_DPTHNull() {
                this[this.tablePUMT.PUMT_DPTHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPUMT_QUATNull() {
                return this.IsNull(this.tablePUMT.PUMT_QUATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPUMT_QUATNull() {
                this[this.tablePUMT.PUMT_QUATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPUMT_REMNull() {
                return this.IsNull(this.tablePUMT.PUMT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPUMT_REMNull() {
                this[this.tablePUMT.PUMT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tablePUMT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tablePUMT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RCCVRow : global::System.Data.DataRow {
            
            private RCCVDataTable tableRCCV;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RCCVRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRCCV = ((RCCVDataTable)(this.Table));
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the LOCA_ID column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableRCCV.LOCA_IDColumn]));
                }
                set {
                    this[this.tableRCCV.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_TOP column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRCCV.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRCCV.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_REF column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRCCV.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRCCV.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_TYPE column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRCCV.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRCCV.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_ID column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRCCV.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRCCV.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_REF column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRCCV.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRCCV.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_DPTH column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableRCCV.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRCCV.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_DESC column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_PREP column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RCCV_MC column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RCCV_MC {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.RCCV_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RCCV_MC\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.RCCV_MCColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RCCV_CCV column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RCCV_CCV {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.RCCV_CCVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RCCV_CCV\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.RCCV_CCVColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RCCV_10 column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RCCV_10 {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.RCCV_10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RCCV_10\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.RCCV_10Column] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RCCV_REM column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RCCV_REM {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.RCCV_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RCCV_REM\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.RCCV_REMColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RCCV_METH column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RCCV_METH {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.RCCV_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RCCV_METH\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.RCCV_METHColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RCCV_LAB column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RCCV_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.RCCV_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RCCV_LAB\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.RCCV_LABColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RCCV_CRED column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RCCV_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.RCCV_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RCCV_CRED\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.RCCV_CREDColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the TEST_STAT column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the FILE_FSET column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRCCV.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RCCV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCCV.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the strongly named ChildRelation property of the SAMPRow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RCCVSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RCCVSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRCCV.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableRCCV.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRCCV.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableRCCV.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRCCV_MCNull() {
                return this.IsNull(this.tableRCCV.RCCV_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRCCV_MCNull() {
                this[this.tableRCCV.RCCV_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRCCV_CCVNull() {
                return this.IsNull(this.tableRCCV.RCCV_CCVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRCCV_CCVNull() {
                this[this.tableRCCV.RCCV_CCVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRCCV_10Null() {
                return this.IsNull(this.tableRCCV.RCCV_10Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRCCV_10Null() {
                this[this.tableRCCV.RCCV_10Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRCCV_REMNull() {
                return this.IsNull(this.tableRCCV.RCCV_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRCCV_REMNull() {
                this[this.tableRCCV.RCCV_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRCCV_METHNull() {
                return this.IsNull(this.tableRCCV.RCCV_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRCCV_METHNull() {
                this[this.tableRCCV.RCCV_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRCCV_LABNull() {
                return this.IsNull(this.tableRCCV.RCCV_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRCCV_LABNull() {
                this[this.tableRCCV.RCCV_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRCCV_CREDNull() {
                return this.IsNull(this.tableRCCV.RCCV_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRCCV_CREDNull() {
                this[this.tableRCCV.RCCV_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRCCV.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableRCCV.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRCCV.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableRCCV.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RDENRow : global::System.Data.DataRow {
            
            private RDENDataTable tableRDEN;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RDENRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRDEN = ((RDENDataTable)(this.Table));
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the LOCA_ID column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableRDEN.LOCA_IDColumn]));
                }
                set {
                    this[this.tableRDEN.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_TOP column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRDEN.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRDEN.SAMP_TOPColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_REF column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableRDEN.SAMP_REFColumn]));
                }
                set {
                    this[this.tableRDEN.SAMP_REFColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_TYPE column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableRDEN.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableRDEN.SAMP_TYPEColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_ID column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableRDEN.SAMP_IDColumn]));
                }
                set {
                    this[this.tableRDEN.SAMP_IDColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_REF column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableRDEN.SPEC_REFColumn]));
                }
                set {
                    this[this.tableRDEN.SPEC_REFColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_DPTH column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableRDEN.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableRDEN.SPEC_DPTHColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_DESC column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.SPEC_DESCColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SPEC_PREP column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.SPEC_PREPColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_MC column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_MC {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_MC\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_MCColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_SMC column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_SMC {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_SMCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_SMC\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_SMCColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_BDEN column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_BDEN\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_BDENColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_DDEN column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_DDEN {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_DDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_DDEN\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_DDENColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_PORO column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_PORO {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_POROColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_PORO\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_POROColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_PDEN column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_PDEN {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_PDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_PDEN\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_PDENColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_REM column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_REM {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_REM\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_REMColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_METH column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_METH {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_METH\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_METHColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_LAB column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_LAB {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_LAB\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_LABColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the RDEN_CRED column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RDEN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.RDEN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RDEN_CRED\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.RDEN_CREDColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the TEST_STAT column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.TEST_STATColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the FILE_FSET column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableRDEN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'RDEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRDEN.FILE_FSETColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the strongly named ChildRelation property of the SAMPRow.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["RDENSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RDENSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableRDEN.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableRDEN.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableRDEN.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableRDEN.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_MCNull() {
                return this.IsNull(this.tableRDEN.RDEN_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_MCNull() {
                this[this.tableRDEN.RDEN_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_SMCNull() {
                return this.IsNull(this.tableRDEN.RDEN_SMCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_SMCNull() {
                this[this.tableRDEN.RDEN_SMCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_BDENNull() {
                return this.IsNull(this.tableRDEN.RDEN_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_BDENNull() {
                this[this.tableRDEN.RDEN_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_DDENNull() {
                return this.IsNull(this.tableRDEN.RDEN_DDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_DDENNull() {
                this[this.tableRDEN.RDEN_DDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_PORONull() {
                return this.IsNull(this.tableRDEN.RDEN_POROColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_PORONull() {
                this[this.tableRDEN.RDEN_POROColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_PDENNull() {
                return this.IsNull(this.tableRDEN.RDEN_PDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_PDENNull() {
                this[this.tableRDEN.RDEN_PDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_REMNull() {
                return this.IsNull(this.tableRDEN.RDEN_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_REMNull() {
                this[this.tableRDEN.RDEN_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_METHNull() {
                return this.IsNull(this.tableRDEN.RDEN_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_METHNull() {
                this[this.tableRDEN.RDEN_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_LABNull() {
                return this.IsNull(this.tableRDEN.RDEN_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_LABNull() {
                this[this.tableRDEN.RDEN_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRDEN_CREDNull() {
                return this.IsNull(this.tableRDEN.RDEN_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRDEN_CREDNull() {
                this[this.tableRDEN.RDEN_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRDEN.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableRDEN.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRDEN.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableRDEN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RDYNRow : global::System.Data.DataRow {
            
            private RDYNDataTable tableRDYN;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RDYNRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRDYN = ((RDYNDataTable)(this.Table));
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the LOCA_ID column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableRDYN.LOCA_IDColumn]));
                }
                set {
                    this[this.tableRDYN.LOCA_IDColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents strongly named property mapping to the SAMP_TOP column
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableRDYN.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableRDYN.SAMP_TOPColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    using System;
    using System.Data;
    
    
    public partial class AGSv4 : DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AIVTRow : DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_REMNull() {
                this[this.tableAIVT.AIVT_REMColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_METHNull() {
                return this.IsNull(this.tableAIVT.AIVT_METHColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_METHNull() {
                this[this.tableAIVT.AIVT_METHColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_LABNull() {
                return this.IsNull(this.tableAIVT.AIVT_LABColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_LABNull() {
                this[this.tableAIVT.AIVT_LABColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAIVT_CREDNull() {
                return this.IsNull(this.tableAIVT.AIVT_CREDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAIVT_CREDNull() {
                this[this.tableAIVT.AIVT_CREDColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableAIVT.TEST_STATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableAIVT.TEST_STATColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableAIVT.FILE_FSETColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableAIVT.FILE_FSETColumn] = System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ALOSRow : DataRow {
            
            private ALOSDataTable tableALOS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ALOSRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableALOS = ((ALOSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableALOS.LOCA_IDColumn]));
                }
                set {
                    this[this.tableALOS.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableALOS.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableALOS.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableALOS.SAMP_REFColumn]));
                }
                set {
                    this[this.tableALOS.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableALOS.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableALOS.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableALOS.SAMP_IDColumn]));
                }
                set {
                    this[this.tableALOS.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableALOS.SPEC_REFColumn]));
                }
                set {
                    this[this.tableALOS.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableALOS.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableALOS.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableALOS.SPEC_DESCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableALOS.SPEC_PREPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_LOSA {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_LOSAColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_LOSA\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_LOSAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_LOPW {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_LOPWColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_LOPW\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_LOPWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_LOWR {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_LOWRColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_LOWR\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_LOWRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_FRAC {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_FRACColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_FRAC\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_FRACColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_CHAR {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_CHARColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_CHAR\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_CHARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_REM {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_REMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_REM\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_METH {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_METHColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_METH\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_LAB {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_LABColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_LAB\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ALOS_CRED {
                get {
                    try {
                        return ((string)(this[this.tableALOS.ALOS_CREDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ALOS_CRED\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.ALOS_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableALOS.TEST_STATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TEST_STAT\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableALOS.FILE_FSETColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'ALOS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableALOS.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["ALOSSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ALOSSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableALOS.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableALOS.SPEC_DESCColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableALOS.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableALOS.SPEC_PREPColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_LOSANull() {
                return this.IsNull(this.tableALOS.ALOS_LOSAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_LOSANull() {
                this[this.tableALOS.ALOS_LOSAColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_LOPWNull() {
                return this.IsNull(this.tableALOS.ALOS_LOPWColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_LOPWNull() {
                this[this.tableALOS.ALOS_LOPWColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_LOWRNull() {
                return this.IsNull(this.tableALOS.ALOS_LOWRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_LOWRNull() {
                this[this.tableALOS.ALOS_LOWRColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_FRACNull() {
                return this.IsNull(this.tableALOS.ALOS_FRACColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_FRACNull() {
                this[this.tableALOS.ALOS_FRACColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_CHARNull() {
                return this.IsNull(this.tableALOS.ALOS_CHARColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_CHARNull() {
                this[this.tableALOS.ALOS_CHARColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_REMNull() {
                return this.IsNull(this.tableALOS.ALOS_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_REMNull() {
                this[this.tableALOS.ALOS_REMColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_METHNull() {
                return this.IsNull(this.tableALOS.ALOS_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_METHNull() {
                this[this.tableALOS.ALOS_METHColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_LABNull() {
                return this.IsNull(this.tableALOS.ALOS_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_LABNull() {
                this[this.tableALOS.ALOS_LABColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsALOS_CREDNull() {
                return this.IsNull(this.tableALOS.ALOS_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetALOS_CREDNull() {
                this[this.tableALOS.ALOS_CREDColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableALOS.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableALOS.TEST_STATColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableALOS.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableALOS.FILE_FSETColumn] = System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class APSVRow : DataRow {
            
            private APSVDataTable tableAPSV;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal APSVRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableAPSV = ((APSVDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableAPSV.LOCA_IDColumn]));
                }
                set {
                    this[this.tableAPSV.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableAPSV.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableAPSV.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableAPSV.SAMP_REFColumn]));
                }
                set {
                    this[this.tableAPSV.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableAPSV.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableAPSV.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableAPSV.SAMP_IDColumn]));
                }
                set {
                    this[this.tableAPSV.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableAPSV.SPEC_REFColumn]));
                }
                set {
                    this[this.tableAPSV.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableAPSV.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableAPSV.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.SPEC_DESCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.SPEC_PREPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APSV_AAV {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.APSV_AAVColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'APSV_AAV\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.APSV_AAVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APSV_REM {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.APSV_REMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'APSV_REM\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.APSV_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APSV_METH {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.APSV_METHColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'APSV_METH\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.APSV_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APSV_LAB {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.APSV_LABColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'APSV_LAB\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.APSV_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APSV_CRED {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.APSV_CREDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'APSV_CRED\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.APSV_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.TEST_STATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TEST_STAT\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableAPSV.FILE_FSETColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'APSV\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAPSV.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["APSVSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["APSVSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableAPSV.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableAPSV.SPEC_DESCColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableAPSV.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableAPSV.SPEC_PREPColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPSV_AAVNull() {
                return this.IsNull(this.tableAPSV.APSV_AAVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPSV_AAVNull() {
                this[this.tableAPSV.APSV_AAVColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPSV_REMNull() {
                return this.IsNull(this.tableAPSV.APSV_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPSV_REMNull() {
                this[this.tableAPSV.APSV_REMColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPSV_METHNull() {
                return this.IsNull(this.tableAPSV.APSV_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPSV_METHNull() {
                this[this.tableAPSV.APSV_METHColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPSV_LABNull() {
                return this.IsNull(this.tableAPSV.APSV_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPSV_LABNull() {
                this[this.tableAPSV.APSV_LABColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPSV_CREDNull() {
                return this.IsNull(this.tableAPSV.APSV_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPSV_CREDNull() {
                this[this.tableAPSV.APSV_CREDColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableAPSV.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableAPSV.TEST_STATColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableAPSV.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableAPSV.FILE_FSETColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ARTWRow : DataRow {
            
            private ARTWDataTable tableARTW;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ARTWRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableARTW = ((ARTWDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableARTW.LOCA_IDColumn]));
                }
                set {
                    this[this.tableARTW.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableARTW.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableARTW.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableARTW.SAMP_REFColumn]));
                }
                set {
                    this[this.tableARTW.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableARTW.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableARTW.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableARTW.SAMP_IDColumn]));
                }
                set {
                    this[this.tableARTW.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableARTW.SPEC_REFColumn]));
                }
                set {
                    this[this.tableARTW.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableARTW.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableARTW.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableARTW.SPEC_DESCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableARTW.SPEC_PREPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_FRAC {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_FRACColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ARTW_FRAC\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_FRACColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_TYPEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ARTW_TYPE\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_MD1 {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_MD1Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ARTW_MD1\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_MD1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTW_MD2 {
                get {
                    try {
                        return ((string)(this[this.tableARTW.ARTW_MD2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ARTW_MD2\' in table \'ARTW\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARTW.ARTW_MD2Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

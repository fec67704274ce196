#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MCVGRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_LABNull() {
                this[this.tableMCVG.MCVG_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVG_CREDNull() {
                return this.IsNull(this.tableMCVG.MCVG_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVG_CREDNull() {
                this[this.tableMCVG.MCVG_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableMCVG.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableMCVG.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableMCVG.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableMCVG.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MCVTRow[] GetMCVTRows() {
                if ((this.Table.ChildRelations["MCVTMCVG"] == null)) {
                    return new MCVTRow[0];
                }
                else {
                    return ((MCVTRow[])(base.GetChildRows(this.Table.ChildRelations["MCVTMCVG"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MCVTRow : global::System.Data.DataRow {

            private MCVTDataTable tableMCVT;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MCVTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMCVT = ((MCVTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableMCVT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableMCVT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableMCVT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableMCVT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableMCVT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableMCVT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableMCVT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableMCVT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableMCVT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableMCVT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableMCVT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableMCVT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableMCVT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableMCVT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVT_TESN {
                get {
                    return ((string)(this[this.tableMCVT.MCVT_TESNColumn]));
                }
                set {
                    this[this.tableMCVT.MCVT_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVT_MC {
                get {
                    try {
                        return ((string)(this[this.tableMCVT.MCVT_MCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVT_MC\' in table \'MCVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVT.MCVT_MCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVT_CURV {
                get {
                    try {
                        return ((string)(this[this.tableMCVT.MCVT_CURVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVT_CURV\' in table \'MCVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVT.MCVT_CURVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVT_RELK {
                get {
                    try {
                        return ((string)(this[this.tableMCVT.MCVT_RELKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVT_RELK\' in table \'MCVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVT.MCVT_RELKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVT_BDEN {
                get {
                    try {
                        return ((string)(this[this.tableMCVT.MCVT_BDENColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVT_BDEN\' in table \'MCVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVT.MCVT_BDENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVT_DIFF {
                get {
                    try {
                        return ((string)(this[this.tableMCVT.MCVT_DIFFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVT_DIFF\' in table \'MCVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVT.MCVT_DIFFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MCVT_RAPD {
                get {
                    try {
                        return ((string)(this[this.tableMCVT.MCVT_RAPDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MCVT_RAPD\' in table \'MCVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVT.MCVT_RAPDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableMCVT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'MCVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMCVT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MCVGRow MCVGRowParent {
                get {
                    return ((MCVGRow)(this.GetParentRow(this.Table.ParentRelations["MCVTMCVG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["MCVTMCVG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVT_MCNull() {
                return this.IsNull(this.tableMCVT.MCVT_MCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVT_MCNull() {
                this[this.tableMCVT.MCVT_MCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVT_CURVNull() {
                return this.IsNull(this.tableMCVT.MCVT_CURVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVT_CURVNull() {
                this[this.tableMCVT.MCVT_CURVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVT_RELKNull() {
                return this.IsNull(this.tableMCVT.MCVT_RELKColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVT_RELKNull() {
                this[this.tableMCVT.MCVT_RELKColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVT_BDENNull() {
                return this.IsNull(this.tableMCVT.MCVT_BDENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVT_BDENNull() {
                this[this.tableMCVT.MCVT_BDENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVT_DIFFNull() {
                return this.IsNull(this.tableMCVT.MCVT_DIFFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVT_DIFFNull() {
                this[this.tableMCVT.MCVT_DIFFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMCVT_RAPDNull() {
                return this.IsNull(this.tableMCVT.MCVT_RAPDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMCVT_RAPDNull() {
                this[this.tableMCVT.MCVT_RAPDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableMCVT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableMCVT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MONDRow : global::System.Data.DataRow {

            private MONDDataTable tableMOND;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MONDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMOND = ((MONDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableMOND.LOCA_IDColumn]));
                }
                set {
                    this[this.tableMOND.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_ID {
                get {
                    return ((string)(this[this.tableMOND.MONG_IDColumn]));
                }
                set {
                    this[this.tableMOND.MONG_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_DIS {
                get {
                    return ((string)(this[this.tableMOND.MONG_DISColumn]));
                }
                set {
                    this[this.tableMOND.MONG_DISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MOND_DTIM {
                get {
                    return ((string)(this[this.tableMOND.MOND_DTIMColumn]));
                }
                set {
                    this[this.tableMOND.MOND_DTIMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MOND_TYPE {
                get {
                    return ((string)(this[this.tableMOND.MOND_TYPEColumn]));
                }
                set {
                    this[this.tableMOND.MOND_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MOND_INST {
                get {
                    try {
                        return ((string)(this[this.tableMOND.MOND_INSTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MOND_INST\' in table \'MOND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMOND.MOND_INSTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MOND_RDNG {
                get {
                    try {
                        return ((string)(this[this.tableMOND.MOND_RDNGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MOND_RDNG\' in table \'MOND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMOND.MOND_RDNGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MOND_UNIT {
                get {
                    try {
                        return ((string)(this[this.tableMOND.MOND_UNITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MOND_UNIT\' in table \'MOND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMOND.MOND_UNITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MOND_REM {
                get {
                    try {
                        return ((string)(this[this.tableMOND.MOND_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MOND_REM\' in table \'MOND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMOND.MOND_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableMOND.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'MOND\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMOND.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MONGRow MONGRowParent {
                get {
                    return ((MONGRow)(this.GetParentRow(this.Table.ParentRelations["MONDMONG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["MONDMONG"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMOND_INSTNull() {
                return this.IsNull(this.tableMOND.MOND_INSTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMOND_INSTNull() {
                this[this.tableMOND.MOND_INSTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMOND_RDNGNull() {
                return this.IsNull(this.tableMOND.MOND_RDNGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMOND_RDNGNull() {
                this[this.tableMOND.MOND_RDNGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMOND_UNITNull() {
                return this.IsNull(this.tableMOND.MOND_UNITColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMOND_UNITNull() {
                this[this.tableMOND.MOND_UNITColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMOND_REMNull() {
                return this.IsNull(this.tableMOND.MOND_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMOND_REMNull() {
                this[this.tableMOND.MOND_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableMOND.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableMOND.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MONGRow : global::System.Data.DataRow {

            private MONGDataTable tableMONG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MONGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMONG = ((MONGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableMONG.LOCA_IDColumn]));
                }
                set {
                    this[this.tableMONG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_ID {
                get {
                    return ((string)(this[this.tableMONG.MONG_IDColumn]));
                }
                set {
                    this[this.tableMONG.MONG_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_DIS {
                get {
                    return ((string)(this[this.tableMONG.MONG_DISColumn]));
                }
                set {
                    this[this.tableMONG.MONG_DISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PIPE_REF {
                get {
                    try {
                        return ((string)(this[this.tableMONG.PIPE_REFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PIPE_REF\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.PIPE_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_DATE {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_DATE\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_TYPE\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_DETL {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_DETLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_DETL\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_DETLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_TRZ {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_TRZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_TRZ\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_TRZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_BRZ {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_BRZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_BRZ\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_BRZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_BRGA {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_BRGAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_BRGA\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_BRGAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_BRGB {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_BRGBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_BRGB\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_BRGBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_BRGC {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_BRGCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_BRGC\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_BRGCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_INCA {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_INCAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_INCA\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_INCAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_INCB {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_INCBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_INCB\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_INCBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_INCC {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_INCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_INCC\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_INCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_RSCA {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_RSCAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_RSCA\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_RSCAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_RSCB {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_RSCBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_RSCB\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_RSCBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_RSCC {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_RSCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_RSCC\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_RSCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_REM {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_REM\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MONG_CONT {
                get {
                    try {
                        return ((string)(this[this.tableMONG.MONG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MONG_CONT\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.MONG_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableMONG.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'MONG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMONG.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["MONGLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["MONGLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPIPE_REFNull() {
                return this.IsNull(this.tableMONG.PIPE_REFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPIPE_REFNull() {
                this[this.tableMONG.PIPE_REFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_DATENull() {
                return this.IsNull(this.tableMONG.MONG_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_DATENull() {
                this[this.tableMONG.MONG_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_TYPENull() {
                return this.IsNull(this.tableMONG.MONG_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_TYPENull() {
                this[this.tableMONG.MONG_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_DETLNull() {
                return this.IsNull(this.tableMONG.MONG_DETLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_DETLNull() {
                this[this.tableMONG.MONG_DETLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_TRZNull() {
                return this.IsNull(this.tableMONG.MONG_TRZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_TRZNull() {
                this[this.tableMONG.MONG_TRZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_BRZNull() {
                return this.IsNull(this.tableMONG.MONG_BRZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_BRZNull() {
                this[this.tableMONG.MONG_BRZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_BRGANull() {
                return this.IsNull(this.tableMONG.MONG_BRGAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_BRGANull() {
                this[this.tableMONG.MONG_BRGAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_BRGBNull() {
                return this.IsNull(this.tableMONG.MONG_BRGBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_BRGBNull() {
                this[this.tableMONG.MONG_BRGBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_BRGCNull() {
                return this.IsNull(this.tableMONG.MONG_BRGCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_BRGCNull() {
                this[this.tableMONG.MONG_BRGCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_INCANull() {
                return this.IsNull(this.tableMONG.MONG_INCAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_INCANull() {
                this[this.tableMONG.MONG_INCAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_INCBNull() {
                return this.IsNull(this.tableMONG.MONG_INCBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_INCBNull() {
                this[this.tableMONG.MONG_INCBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_INCCNull() {
                return this.IsNull(this.tableMONG.MONG_INCCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMONG_INCCNull() {
                this[this.tableMONG.MONG_INCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMONG_RSCANull() {
                return this.IsNull(this.tableMONG.MONG_RSCAColumn);
            }
        }
    }
}

#pragma warning restore 1591

using System;
using System.Xml.Serialization;
using System.Data;
using System.Diagnostics;
using System.CodeDom.Compiler;

namespace Cydaria.AGS.ags {
    public partial class AGSv4 : DataSet {
        public partial class RWCORow : DataRow {
            [DebuggerNonUserCode()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableRWCO.TEST_STATColumn);
            }
            [DebuggerNonUserCode()]
            public void SetTEST_STATNull() {
                this[this.tableRWCO.TEST_STATColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableRWCO.FILE_FSETColumn);
            }
            [DebuggerNonUserCode()]
            public void SetFILE_FSETNull() {
                this[this.tableRWCO.FILE_FSETColumn] = System.Convert.DBNull;
            }
        }
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SAMPRow : DataRow {
            private SAMPDataTable tableSAMP;
            [DebuggerNonUserCode()]
            internal SAMPRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableSAMP = ((SAMPDataTable)(this.Table));
            }
            [DebuggerNonUserCode()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableSAMP.LOCA_IDColumn]));
                }
                set {
                    this[this.tableSAMP.LOCA_IDColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableSAMP.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableSAMP.SAMP_TOPColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableSAMP.SAMP_REFColumn]));
                }
                set {
                    this[this.tableSAMP.SAMP_REFColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableSAMP.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableSAMP.SAMP_TYPEColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableSAMP.SAMP_IDColumn]));
                }
                set {
                    this[this.tableSAMP.SAMP_IDColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_BASE {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_BASEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_BASE\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_BASEColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_DTIM {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_DTIMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_DTIM\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_DTIMColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_UBLO {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_UBLOColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_UBLO\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_UBLOColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_CONT {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_CONTColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_CONT\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_CONTColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_PREP {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_PREPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_PREP\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_PREPColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_SDIA {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_SDIAColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_SDIA\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_SDIAColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_WDEP {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_WDEPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_WDEP\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_WDEPColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_RECV {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_RECVColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_RECV\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_RECVColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_TECH {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_TECHColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_TECH\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_TECHColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_MATX {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_MATXColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_MATX\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_MATXColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_TYPC {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_TYPCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_TYPC\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_TYPCColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_WHO {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_WHOColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_WHO\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_WHOColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_WHY {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_WHYColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_WHY\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_WHYColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_REM {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_REMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_REM\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_REMColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_DESC {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_DESCColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_DESC\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_DESCColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_DESD {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_DESDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_DESD\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_DESDColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_LOG {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_LOGColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_LOG\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_LOGColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_COND {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_CONDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_COND\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_CONDColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_CLSS {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_CLSSColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_CLSS\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_CLSSColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_BAR {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_BARColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_BAR\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_BARColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_TEMP {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_TEMPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_TEMP\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_TEMPColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_PRES {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_PRESColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_PRES\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_PRESColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_FLOW {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_FLOWColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_FLOW\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_FLOWColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_ETIM {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_ETIMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_ETIM\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_ETIMColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_DURN {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_DURNColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_DURN\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_DURNColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string SAMP_CAPT {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.SAMP_CAPTColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SAMP_CAPT\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.SAMP_CAPTColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string RECD_LINK {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.RECD_LINKColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RECD_LINK\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.RECD_LINKColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string GEOL_STAT {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.GEOL_STATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'GEOL_STAT\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.GEOL_STATColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableSAMP.FILE_FSETColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'SAMP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAMP.FILE_FSETColumn] = value;
                }
            }
            [DebuggerNonUserCode()]
            public LOCARow LOCARow {
                get {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["SAMPLOCA"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["SAMPLOCA"]);
                }
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_BASENull() {
                return this.IsNull(this.tableSAMP.SAMP_BASEColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_BASENull() {
                this[this.tableSAMP.SAMP_BASEColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_DTIMNull() {
                return this.IsNull(this.tableSAMP.SAMP_DTIMColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_DTIMNull() {
                this[this.tableSAMP.SAMP_DTIMColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_UBLONull() {
                return this.IsNull(this.tableSAMP.SAMP_UBLOColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_UBLONull() {
                this[this.tableSAMP.SAMP_UBLOColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_CONTNull() {
                return this.IsNull(this.tableSAMP.SAMP_CONTColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_CONTNull() {
                this[this.tableSAMP.SAMP_CONTColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_PREPNull() {
                return this.IsNull(this.tableSAMP.SAMP_PREPColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_PREPNull() {
                this[this.tableSAMP.SAMP_PREPColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_SDIANull() {
                return this.IsNull(this.tableSAMP.SAMP_SDIAColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_SDIANull() {
                this[this.tableSAMP.SAMP_SDIAColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_WDEPNull() {
                return this.IsNull(this.tableSAMP.SAMP_WDEPColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_WDEPNull() {
                this[this.tableSAMP.SAMP_WDEPColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_RECVNull() {
                return this.IsNull(this.tableSAMP.SAMP_RECVColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_RECVNull() {
                this[this.tableSAMP.SAMP_RECVColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_TECHNull() {
                return this.IsNull(this.tableSAMP.SAMP_TECHColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_TECHNull() {
                this[this.tableSAMP.SAMP_TECHColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_MATXNull() {
                return this.IsNull(this.tableSAMP.SAMP_MATXColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_MATXNull() {
                this[this.tableSAMP.SAMP_MATXColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_TYPCNull() {
                return this.IsNull(this.tableSAMP.SAMP_TYPCColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_TYPCNull() {
                this[this.tableSAMP.SAMP_TYPCColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_WHONull() {
                return this.IsNull(this.tableSAMP.SAMP_WHOColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_WHONull() {
                this[this.tableSAMP.SAMP_WHOColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_WHYNull() {
                return this.IsNull(this.tableSAMP.SAMP_WHYColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_WHYNull() {
                this[this.tableSAMP.SAMP_WHYColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_REMNull() {
                return this.IsNull(this.tableSAMP.SAMP_REMColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_REMNull() {
                this[this.tableSAMP.SAMP_REMColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_DESCNull() {
                return this.IsNull(this.tableSAMP.SAMP_DESCColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_DESCNull() {
                this[this.tableSAMP.SAMP_DESCColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_DESDNull() {
                return this.IsNull(this.tableSAMP.SAMP_DESDColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_DESDNull() {
                this[this.tableSAMP.SAMP_DESDColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_LOGNull() {
                return this.IsNull(this.tableSAMP.SAMP_LOGColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_LOGNull() {
                this[this.tableSAMP.SAMP_LOGColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_CONDNull() {
                return this.IsNull(this.tableSAMP.SAMP_CONDColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_CONDNull() {
                this[this.tableSAMP.SAMP_CONDColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_CLSSNull() {
                return this.IsNull(this.tableSAMP.SAMP_CLSSColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_CLSSNull() {
                this[this.tableSAMP.SAMP_CLSSColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_BARNull() {
                return this.IsNull(this.tableSAMP.SAMP_BARColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_BARNull() {
                this[this.tableSAMP.SAMP_BARColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_TEMPNull() {
                return this.IsNull(this.tableSAMP.SAMP_TEMPColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_TEMPNull() {
                this[this.tableSAMP.SAMP_TEMPColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_PRESNull() {
                return this.IsNull(this.tableSAMP.SAMP_PRESColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_PRESNull() {
                this[this.tableSAMP.SAMP_PRESColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_FLOWNull() {
                return this.IsNull(this.tableSAMP.SAMP_FLOWColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_FLOWNull() {
                this[this.tableSAMP.SAMP_FLOWColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_ETIMNull() {
                return this.IsNull(this.tableSAMP.SAMP_ETIMColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_ETIMNull() {
                this[this.tableSAMP.SAMP_ETIMColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_DURNNull() {
                return this.IsNull(this.tableSAMP.SAMP_DURNColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_DURNNull() {
                this[this.tableSAMP.SAMP_DURNColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsSAMP_CAPTNull() {
                return this.IsNull(this.tableSAMP.SAMP_CAPTColumn);
            }
            [DebuggerNonUserCode()]
            public void SetSAMP_CAPTNull() {
                this[this.tableSAMP.SAMP_CAPTColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsRECD_LINKNull() {
                return this.IsNull(this.tableSAMP.RECD_LINKColumn);
            }
            [DebuggerNonUserCode()]
            public void SetRECD_LINKNull() {
                this[this.tableSAMP.RECD_LINKColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsGEOL_STATNull() {
                return this.IsNull(this.tableSAMP.GEOL_STATColumn);
            }
            [DebuggerNonUserCode()]
            public void SetGEOL_STATNull() {
                this[this.tableSAMP.GEOL_STATColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableSAMP.FILE_FSETColumn);
            }
            [DebuggerNonUserCode()]
            public void SetFILE_FSETNull() {
                this[this.tableSAMP.FILE_FSETColumn] = System.Convert.DBNull;
            }
            [DebuggerNonUserCode()]
            public TRIGRow[] GetTRIGRows() {
                if ((this.Table.ChildRelations["TRIGSAMP"] == null)) {
                    return new TRIGRow[0];
                }
                else {
                    return ((TRIGRow[])(base.GetChildRows(this.Table.ChildRelations["TRIGSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public TREGRow[] GetTREGRows() {
                if ((this.Table.ChildRelations["TREGSAMP"] == null)) {
                    return new TREGRow[0];
                }
                else {
                    return ((TREGRow[])(base.GetChildRows(this.Table.ChildRelations["TREGSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public TNPCRow[] GetTNPCRows() {
                if ((this.Table.ChildRelations["TNPCSAMP"] == null)) {
                    return new TNPCRow[0];
                }
                else {
                    return ((TNPCRow[])(base.GetChildRows(this.Table.ChildRelations["TNPCSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public SUCTRow[] GetSUCTRows() {
                if ((this.Table.ChildRelations["SUCTSAMP"] == null)) {
                    return new SUCTRow[0];
                }
                else {
                    return ((SUCTRow[])(base.GetChildRows(this.Table.ChildRelations["SUCTSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public SHBGRow[] GetSHBGRows() {
                if ((this.Table.ChildRelations["SHBGSAMP"] == null)) {
                    return new SHBGRow[0];
                }
                else {
                    return ((SHBGRow[])(base.GetChildRows(this.Table.ChildRelations["SHBGSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public RWCORow[] GetRWCORows() {
                if ((this.Table.ChildRelations["RWCOSAMP"] == null)) {
                    return new RWCORow[0];
                }
                else {
                    return ((RWCORow[])(base.GetChildRows(this.Table.ChildRelations["RWCOSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public RUCSRow[] GetRUCSRows() {
                if ((this.Table.ChildRelations["RUCSSAMP"] == null)) {
                    return new RUCSRow[0];
                }
                else {
                    return ((RUCSRow[])(base.GetChildRows(this.Table.ChildRelations["RUCSSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public RTENRow[] GetRTENRows() {
                if ((this.Table.ChildRelations["RTENSAMP"] == null)) {
                    return new RTENRow[0];
                }
                else {
                    return ((RTENRow[])(base.GetChildRows(this.Table.ChildRelations["RTENSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public RSWLRow[] GetRSWLRows() {
                if ((this.Table.ChildRelations["RSWLSAMP"] == null)) {
                    return new RSWLRow[0];
                }
                else {
                    return ((RSWLRow[])(base.GetChildRows(this.Table.ChildRelations["RSWLSAMP"])));
                }
            }
            [DebuggerNonUserCode()]
            public RSHRRow[] GetRSHRRows() {
                if ((this.Table.ChildRelations["RSHRSAMP"] == null)) {
                    return new RSHRRow[0];
                }
                else {
                    return ((RSHRRow[])(base.GetChildRows(this.Table.ChildRelations["RSHRSAMP"])));
                }
            }
        }
    }
}

using System;
using System.Data;
using System.Diagnostics;
		
namespace Cydaria.AGS.ags{
public partial class AGSv4 : DataSet {

        public partial class LPDNRow : DataRow {
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FILE_FSET {
			get {
				try {
					return ((string)(this[this.tableLPDN.FILE_FSETColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'LPDN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPDN.FILE_FSETColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public SAMPRow SAMPRowParent {
			get {
				return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LPDNSAMP"])));
			}
			set {
				this.SetParentRow(value, this.Table.ParentRelations["LPDNSAMP"]);
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsSPEC_DESCNull() {
			return this.IsNull(this.tableLPDN.SPEC_DESCColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetSPEC_DESCNull() {
			this[this.tableLPDN.SPEC_DESCColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsSPEC_PREPNull() {
			return this.IsNull(this.tableLPDN.SPEC_PREPColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetSPEC_PREPNull() {
			this[this.tableLPDN.SPEC_PREPColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPDN_PDENNull() {
			return this.IsNull(this.tableLPDN.LPDN_PDENColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPDN_PDENNull() {
			this[this.tableLPDN.LPDN_PDENColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPDN_TYPENull() {
			return this.IsNull(this.tableLPDN.LPDN_TYPEColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPDN_TYPENull() {
			this[this.tableLPDN.LPDN_TYPEColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPDN_REMNull() {
			return this.IsNull(this.tableLPDN.LPDN_REMColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPDN_REMNull() {
			this[this.tableLPDN.LPDN_REMColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPDN_METHNull() {
			return this.IsNull(this.tableLPDN.LPDN_METHColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPDN_METHNull() {
			this[this.tableLPDN.LPDN_METHColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPDN_LABNull() {
			return this.IsNull(this.tableLPDN.LPDN_LABColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPDN_LABNull() {
			this[this.tableLPDN.LPDN_LABColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPDN_CREDNull() {
			return this.IsNull(this.tableLPDN.LPDN_CREDColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPDN_CREDNull() {
			this[this.tableLPDN.LPDN_CREDColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsTEST_STATNull() {
			return this.IsNull(this.tableLPDN.TEST_STATColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetTEST_STATNull() {
			this[this.tableLPDN.TEST_STATColumn] = System.Convert.DBNull;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsFILE_FSETNull() {
			return this.IsNull(this.tableLPDN.FILE_FSETColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetFILE_FSETNull() {
			this[this.tableLPDN.FILE_FSETColumn] = System.Convert.DBNull;
		}
	}
	
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LPENRow : DataRow {
		
		private LPENDataTable tableLPEN;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		internal LPENRow(DataRowBuilder rb) : 
				base(rb) {
			this.tableLPEN = ((LPENDataTable)(this.Table));
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LOCA_ID {
			get {
				return ((string)(this[this.tableLPEN.LOCA_IDColumn]));
			}
			set {
				this[this.tableLPEN.LOCA_IDColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_TOP {
			get {
				return ((string)(this[this.tableLPEN.SAMP_TOPColumn]));
			}
			set {
				this[this.tableLPEN.SAMP_TOPColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_REF {
			get {
				return ((string)(this[this.tableLPEN.SAMP_REFColumn]));
			}
			set {
				this[this.tableLPEN.SAMP_REFColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_TYPE {
			get {
				return ((string)(this[this.tableLPEN.SAMP_TYPEColumn]));
			}
			set {
				this[this.tableLPEN.SAMP_TYPEColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_ID {
			get {
				return ((string)(this[this.tableLPEN.SAMP_IDColumn]));
			}
			set {
				this[this.tableLPEN.SAMP_IDColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_REF {
			get {
				return ((string)(this[this.tableLPEN.SPEC_REFColumn]));
			}
			set {
				this[this.tableLPEN.SPEC_REFColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_DPTH {
			get {
				return ((string)(this[this.tableLPEN.SPEC_DPTHColumn]));
			}
			set {
				this[this.tableLPEN.SPEC_DPTHColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_DESC {
			get {
				try {
					return ((string)(this[this.tableLPEN.SPEC_DESCColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.SPEC_DESCColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_PREP {
			get {
				try {
					return ((string)(this[this.tableLPEN.SPEC_PREPColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.SPEC_PREPColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LPEN_PPEN {
			get {
				try {
					return ((string)(this[this.tableLPEN.LPEN_PPENColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LPEN_PPEN\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.LPEN_PPENColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LPEN_MC {
			get {
				try {
					return ((string)(this[this.tableLPEN.LPEN_MCColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LPEN_MC\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.LPEN_MCColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LPEN_REM {
			get {
				try {
					return ((string)(this[this.tableLPEN.LPEN_REMColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LPEN_REM\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.LPEN_REMColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LPEN_METH {
			get {
				try {
					return ((string)(this[this.tableLPEN.LPEN_METHColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LPEN_METH\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.LPEN_METHColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LPEN_LAB {
			get {
				try {
					return ((string)(this[this.tableLPEN.LPEN_LABColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LPEN_LAB\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.LPEN_LABColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LPEN_CRED {
			get {
				try {
					return ((string)(this[this.tableLPEN.LPEN_CREDColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LPEN_CRED\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.LPEN_CREDColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string TEST_STAT {
			get {
				try {
					return ((string)(this[this.tableLPEN.TEST_STATColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'TEST_STAT\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.TEST_STATColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FILE_FSET {
			get {
				try {
					return ((string)(this[this.tableLPEN.FILE_FSETColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'LPEN\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLPEN.FILE_FSETColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public SAMPRow SAMPRowParent {
			get {
				return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LPENSAMP"])));
			}
			set {
				this.SetParentRow(value, this.Table.ParentRelations["LPENSAMP"]);
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsSPEC_DESCNull() {
			return this.IsNull(this.tableLPEN.SPEC_DESCColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetSPEC_DESCNull() {
			this[this.tableLPEN.SPEC_DESCColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsSPEC_PREPNull() {
			return this.IsNull(this.tableLPEN.SPEC_PREPColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetSPEC_PREPNull() {
			this[this.tableLPEN.SPEC_PREPColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPEN_PPENNull() {
			return this.IsNull(this.tableLPEN.LPEN_PPENColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPEN_PPENNull() {
			this[this.tableLPEN.LPEN_PPENColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPEN_MCNull() {
			return this.IsNull(this.tableLPEN.LPEN_MCColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPEN_MCNull() {
			this[this.tableLPEN.LPEN_MCColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPEN_REMNull() {
			return this.IsNull(this.tableLPEN.LPEN_REMColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPEN_REMNull() {
			this[this.tableLPEN.LPEN_REMColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPEN_METHNull() {
			return this.IsNull(this.tableLPEN.LPEN_METHColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPEN_METHNull() {
			this[this.tableLPEN.LPEN_METHColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPEN_LABNull() {
			return this.IsNull(this.tableLPEN.LPEN_LABColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPEN_LABNull() {
			this[this.tableLPEN.LPEN_LABColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLPEN_CREDNull() {
			return this.IsNull(this.tableLPEN.LPEN_CREDColumn);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLPEN_CREDNull() {
			this[this.tableLPEN.LPEN_CREDColumn] = System.Convert.DBNull;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsTEST_STATNull() {
			return this.IsNull(this.tableLPEN.TEST_STATColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetTEST_STATNull() {
			this[this.tableLPEN.TEST_STATColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsFILE_FSETNull() {
			return this.IsNull(this.tableLPEN.FILE_FSETColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetFILE_FSETNull() {
			this[this.tableLPEN.FILE_FSETColumn] = System.Convert.DBNull;
		}
	}
	
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LRESRow : DataRow {
		
		private LRESDataTable tableLRES;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		internal LRESRow(DataRowBuilder rb) : 
				base(rb) {
			this.tableLRES = ((LRESDataTable)(this.Table));
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LOCA_ID {
			get {
				return ((string)(this[this.tableLRES.LOCA_IDColumn]));
			}
			set {
				this[this.tableLRES.LOCA_IDColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_TOP {
			get {
				return ((string)(this[this.tableLRES.SAMP_TOPColumn]));
			}
			set {
				this[this.tableLRES.SAMP_TOPColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_REF {
			get {
				return ((string)(this[this.tableLRES.SAMP_REFColumn]));
			}
			set {
				this[this.tableLRES.SAMP_REFColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_TYPE {
			get {
				return ((string)(this[this.tableLRES.SAMP_TYPEColumn]));
			}
			set {
				this[this.tableLRES.SAMP_TYPEColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SAMP_ID {
			get {
				return ((string)(this[this.tableLRES.SAMP_IDColumn]));
			}
			set {
				this[this.tableLRES.SAMP_IDColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_REF {
			get {
				return ((string)(this[this.tableLRES.SPEC_REFColumn]));
			}
			set {
				this[this.tableLRES.SPEC_REFColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_DPTH {
			get {
				return ((string)(this[this.tableLRES.SPEC_DPTHColumn]));
			}
			set {
				this[this.tableLRES.SPEC_DPTHColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_DESC {
			get {
				try {
					return ((string)(this[this.tableLRES.SPEC_DESCColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'SPEC_DESC\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.SPEC_DESCColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SPEC_PREP {
			get {
				try {
					return ((string)(this[this.tableLRES.SPEC_PREPColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'SPEC_PREP\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.SPEC_PREPColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_TESN {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_TESNColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_TESN\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_TESNColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_BDEN {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_BDENColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_BDEN\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_BDENColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_DDEN {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_DDENColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_DDEN\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_DDENColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_MC {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_MCColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_MC\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_MCColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_COND {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_CONDColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_COND\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_CONDColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_LRES {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_LRESColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_LRES\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_LRESColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_CDIA {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_CDIAColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_CDIA\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_CDIAColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_CLEN {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_CLENColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_CLEN\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_CLENColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_TEMP {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_TEMPColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_TEMP\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_TEMPColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_ELEC {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_ELECColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_ELEC\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_ELECColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_PENT {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_PENTColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_PENT\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_PENTColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_WAT {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_WATColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_WAT\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_WATColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_PART {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_PARTColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_PART\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_PARTColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_REM {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_REMColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_REM\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_REMColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_METH {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_METHColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_METH\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_METHColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_LAB {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_LABColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_LAB\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_LABColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string LRES_CRED {
			get {
				try {
					return ((string)(this[this.tableLRES.LRES_CREDColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'LRES_CRED\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.LRES_CREDColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string TEST_STAT {
			get {
				try {
					return ((string)(this[this.tableLRES.TEST_STATColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'TEST_STAT\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.TEST_STATColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FILE_FSET {
			get {
				try {
					return ((string)(this[this.tableLRES.FILE_FSETColumn]));
				}
				catch (InvalidCastException e) {
					throw new StrongTypingException("The value for column \'FILE_FSET\' in table \'LRES\' is DBNull.", e);
				}
			}
			set {
				this[this.tableLRES.FILE_FSETColumn] = value;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public SAMPRow SAMPRowParent {
			get {
				return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["LRESSAMP"])));
			}
			set {
				this.SetParentRow(value, this.Table.ParentRelations["LRESSAMP"]);
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsSPEC_DESCNull() {
			return this.IsNull(this.tableLRES.SPEC_DESCColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetSPEC_DESCNull() {
			this[this.tableLRES.SPEC_DESCColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsSPEC_PREPNull() {
			return this.IsNull(this.tableLRES.SPEC_PREPColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetSPEC_PREPNull() {
			this[this.tableLRES.SPEC_PREPColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLRES_TESNNull() {
			return this.IsNull(this.tableLRES.LRES_TESNColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLRES_TESNNull() {
			this[this.tableLRES.LRES_TESNColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLRES_BDENNull() {
			return this.IsNull(this.tableLRES.LRES_BDENColumn);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLRES_BDENNull() {
			this[this.tableLRES.LRES_BDENColumn] = System.Convert.DBNull;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLRES_DDENNull() {
			return this.IsNull(this.tableLRES.LRES_DDENColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLRES_DDENNull() {
			this[this.tableLRES.LRES_DDENColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLRES_MCNull() {
			return this.IsNull(this.tableLRES.LRES_MCColumn);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLRES_MCNull() {
			this[this.tableLRES.LRES_MCColumn] = System.Convert.DBNull;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLRES_CONDNull() {
			return this.IsNull(this.tableLRES.LRES_CONDColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLRES_CONDNull() {
			this[this.tableLRES.LRES_CONDColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLRES_LRESNull() {
			return this.IsNull(this.tableLRES.LRES_LRESColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLRES_LRESNull() {
			this[this.tableLRES.LRES_LRESColumn] = System.Convert.DBNull;
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool IsLRES_CDIANull() {
			return this.IsNull(this.tableLRES.LRES_CDIAColumn);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void SetLRES_CDIANull() {
			this[this.tableLRES.LRES_CDIAColumn] = System.Convert.DBNull;
		}
	}
}
}

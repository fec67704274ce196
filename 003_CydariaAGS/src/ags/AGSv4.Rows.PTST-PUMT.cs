namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
    	
    	public partial class PTSTRow : global::System.Data.DataRow {
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_COND {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_CONDColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_COND\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_CONDColumn] = value;
    			}
    		}

			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public string PTST_SZUN {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_SZUNColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_SZUN\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_SZUNColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_UNS {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_UNSColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_UNS\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_UNSColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_DIAM {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_DIAMColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_DIAM\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_DIAMColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_LEN {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_LENColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_LEN\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_LENColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_MC {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_MCColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_MC\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_MCColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_BDEN {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_BDENColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_BDEN\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_BDENColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_DDEN {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_DDENColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_DDEN\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_DDENColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_IDIA {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_IDIAColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_IDIA\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_IDIAColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_DMET {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_DMETColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_DMET\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_DMETColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_VOID {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_VOIDColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_VOID\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_VOIDColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_K {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_KColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_K\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_KColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_TSTR {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_TSTRColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_TSTR\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_TSTRColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_HYGR {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_HYGRColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_HYGR\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_HYGRColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_ISAT {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_ISATColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_ISAT\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_ISATColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_SAT {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_SATColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_SAT\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_SATColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_CONS {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_CONSColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_CONS\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_CONSColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_PDEN {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_PDENColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_PDEN\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_PDENColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_TYPE {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_TYPEColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_TYPE\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_TYPEColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_CELL {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_CELLColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_CELL\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_CELLColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_REM {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_REMColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_REM\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_REMColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_METH {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_METHColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_METH\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_METHColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_LAB {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_LABColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_LAB\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_LABColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PTST_CRED {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.PTST_CREDColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PTST_CRED\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.PTST_CREDColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string TEST_STAT {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.TEST_STATColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.TEST_STATColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string FILE_FSET {
    			get {
    				try {
    					return ((string)(this[this.tablePTST.FILE_FSETColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PTST\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePTST.FILE_FSETColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public SAMPRow SAMPRowParent {
    			get {
    				return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["PTSTSAMP"])));
    			}
    			set {
    				this.SetParentRow(value, this.Table.ParentRelations["PTSTSAMP"]);
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsSPEC_DESCNull() {
    			return this.IsNull(this.tablePTST.SPEC_DESCColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetSPEC_DESCNull() {
    			this[this.tablePTST.SPEC_DESCColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsSPEC_PREPNull() {
    			return this.IsNull(this.tablePTST.SPEC_PREPColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetSPEC_PREPNull() {
    			this[this.tablePTST.SPEC_PREPColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_CONDNull() {
    			return this.IsNull(this.tablePTST.PTST_CONDColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_CONDNull() {
    			this[this.tablePTST.PTST_CONDColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_SZUNNull() {
    			return this.IsNull(this.tablePTST.PTST_SZUNColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_SZUNNull() {
    			this[this.tablePTST.PTST_SZUNColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_UNSNull() {
    			return this.IsNull(this.tablePTST.PTST_UNSColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_UNSNull() {
    			this[this.tablePTST.PTST_UNSColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_DIAMNull() {
    			return this.IsNull(this.tablePTST.PTST_DIAMColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_DIAMNull() {
    			this[this.tablePTST.PTST_DIAMColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_LENNull() {
    			return this.IsNull(this.tablePTST.PTST_LENColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_LENNull() {
    			this[this.tablePTST.PTST_LENColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_MCNull() {
    			return this.IsNull(this.tablePTST.PTST_MCColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_MCNull() {
    			this[this.tablePTST.PTST_MCColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_BDENNull() {
    			return this.IsNull(this.tablePTST.PTST_BDENColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_BDENNull() {
    			this[this.tablePTST.PTST_BDENColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_DDENNull() {
    			return this.IsNull(this.tablePTST.PTST_DDENColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_DDENNull() {
    			this[this.tablePTST.PTST_DDENColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_IDIANull() {
    			return this.IsNull(this.tablePTST.PTST_IDIAColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_IDIANull() {
    			this[this.tablePTST.PTST_IDIAColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_DMETNull() {
    			return this.IsNull(this.tablePTST.PTST_DMETColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_DMETNull() {
    			this[this.tablePTST.PTST_DMETColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_VOIDNull() {
    			return this.IsNull(this.tablePTST.PTST_VOIDColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_VOIDNull() {
    			this[this.tablePTST.PTST_VOIDColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_KNull() {
    			return this.IsNull(this.tablePTST.PTST_KColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_KNull() {
    			this[this.tablePTST.PTST_KColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_TSTRNull() {
    			return this.IsNull(this.tablePTST.PTST_TSTRColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_TSTRNull() {
    			this[this.tablePTST.PTST_TSTRColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_HYGRNull() {
    			return this.IsNull(this.tablePTST.PTST_HYGRColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_HYGRNull() {
    			this[this.tablePTST.PTST_HYGRColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_ISATNull() {
    			return this.IsNull(this.tablePTST.PTST_ISATColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_ISATNull() {
    			this[this.tablePTST.PTST_ISATColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_SATNull() {
    			return this.IsNull(this.tablePTST.PTST_SATColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_SATNull() {
    			this[this.tablePTST.PTST_SATColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_CONSNull() {
    			return this.IsNull(this.tablePTST.PTST_CONSColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_CONSNull() {
    			this[this.tablePTST.PTST_CONSColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_PDENNull() {
    			return this.IsNull(this.tablePTST.PTST_PDENColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_PDENNull() {
    			this[this.tablePTST.PTST_PDENColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_TYPENull() {
    			return this.IsNull(this.tablePTST.PTST_TYPEColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_TYPENull() {
    			this[this.tablePTST.PTST_TYPEColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_CELLNull() {
    			return this.IsNull(this.tablePTST.PTST_CELLColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_CELLNull() {
    			this[this.tablePTST.PTST_CELLColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_REMNull() {
    			return this.IsNull(this.tablePTST.PTST_REMColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_REMNull() {
    			this[this.tablePTST.PTST_REMColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_METHNull() {
    			return this.IsNull(this.tablePTST.PTST_METHColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_METHNull() {
    			this[this.tablePTST.PTST_METHColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_LABNull() {
    			return this.IsNull(this.tablePTST.PTST_LABColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_LABNull() {
    			this[this.tablePTST.PTST_LABColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPTST_CREDNull() {
    			return this.IsNull(this.tablePTST.PTST_CREDColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPTST_CREDNull() {
    			this[this.tablePTST.PTST_CREDColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsTEST_STATNull() {
    			return this.IsNull(this.tablePTST.TEST_STATColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetTEST_STATNull() {
    			this[this.tablePTST.TEST_STATColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsFILE_FSETNull() {
    			return this.IsNull(this.tablePTST.FILE_FSETColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetFILE_FSETNull() {
    			this[this.tablePTST.FILE_FSETColumn] = global::System.Convert.DBNull;
    		}
    	}
    	
    	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    	public class PUMGRow : global::System.Data.DataRow {
    		private PUMGDataTable tablePUMG;
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		internal PUMGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
    			this.tablePUMG = ((PUMGDataTable)(this.Table));
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string LOCA_ID {
    			get {
    				return ((string)(this[this.tablePUMG.LOCA_IDColumn]));
    			}
    			set {
    				this[this.tablePUMG.LOCA_IDColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMG_TEST {
    			get {
    				return ((string)(this[this.tablePUMG.PUMG_TESTColumn]));
    			}
    			set {
    				this[this.tablePUMG.PUMG_TESTColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMG_CONT {
    			get {
    				try {
    					return ((string)(this[this.tablePUMG.PUMG_CONTColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PUMG_CONT\' in table \'PUMG\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePUMG.PUMG_CONTColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMG_METH {
    			get {
    				try {
    					return ((string)(this[this.tablePUMG.PUMG_METHColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PUMG_METH\' in table \'PUMG\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePUMG.PUMG_METHColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMG_CRED {
    			get {
    				try {
    					return ((string)(this[this.tablePUMG.PUMG_CREDColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PUMG_CRED\' in table \'PUMG\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePUMG.PUMG_CREDColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string TEST_STAT {
    			get {
    				try {
    					return ((string)(this[this.tablePUMG.TEST_STATColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'PUMG\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePUMG.TEST_STATColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMG_ENV {
    			get {
    				try {
    					return ((string)(this[this.tablePUMG.PUMG_ENVColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PUMG_ENV\' in table \'PUMG\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePUMG.PUMG_ENVColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMG_REM {
    			get {
    				try {
    					return ((string)(this[this.tablePUMG.PUMG_REMColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'PUMG_REM\' in table \'PUMG\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePUMG.PUMG_REMColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string FILE_FSET {
    			get {
    				try {
    					return ((string)(this[this.tablePUMG.FILE_FSETColumn]));
    				}
    				catch (global::System.InvalidCastException e) {
    					throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'PUMG\' is DBNull.", e);
    				}
    			}
    			set {
    				this[this.tablePUMG.FILE_FSETColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public LOCARow LOCARow {
    			get {
    				return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["PUMGLOCA"])));
    			}
    			set {
    				this.SetParentRow(value, this.Table.ParentRelations["PUMGLOCA"]);
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPUMG_CONTNull() {
    			return this.IsNull(this.tablePUMG.PUMG_CONTColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPUMG_CONTNull() {
    			this[this.tablePUMG.PUMG_CONTColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPUMG_METHNull() {
    			return this.IsNull(this.tablePUMG.PUMG_METHColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPUMG_METHNull() {
    			this[this.tablePUMG.PUMG_METHColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPUMG_CREDNull() {
    			return this.IsNull(this.tablePUMG.PUMG_CREDColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPUMG_CREDNull() {
    			this[this.tablePUMG.PUMG_CREDColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsTEST_STATNull() {
    			return this.IsNull(this.tablePUMG.TEST_STATColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetTEST_STATNull() {
    			this[this.tablePUMG.TEST_STATColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPUMG_ENVNull() {
    			return this.IsNull(this.tablePUMG.PUMG_ENVColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPUMG_ENVNull() {
    			this[this.tablePUMG.PUMG_ENVColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsPUMG_REMNull() {
    			return this.IsNull(this.tablePUMG.PUMG_REMColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetPUMG_REMNull() {
    			this[this.tablePUMG.PUMG_REMColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public bool IsFILE_FSETNull() {
    			return this.IsNull(this.tablePUMG.FILE_FSETColumn);
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public void SetFILE_FSETNull() {
    			this[this.tablePUMG.FILE_FSETColumn] = global::System.Convert.DBNull;
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public PUMTRow[] GetPUMTRows() {
    			if ((this.Table.ChildRelations["PUMTPUMG"] == null)) {
    				return new PUMTRow[0];
    			}
    			else {
    				return ((PUMTRow[])(base.GetChildRows(this.Table.ChildRelations["PUMTPUMG"])));
    			}
    		}
    	}
    	
    	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    	public partial class PUMTRow : global::System.Data.DataRow {
    		private PUMTDataTable tablePUMT;
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		internal PUMTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
    			this.tablePUMT = ((PUMTDataTable)(this.Table));
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string LOCA_ID {
    			get {
    				return ((string)(this[this.tablePUMT.LOCA_IDColumn]));
    			}
    			set {
    				this[this.tablePUMT.LOCA_IDColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMG_TEST {
    			get {
    				return ((string)(this[this.tablePUMT.PUMG_TESTColumn]));
    			}
    			set {
    				this[this.tablePUMT.PUMG_TESTColumn] = value;
    			}
    		}
    		
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		public string PUMT_DTIM {
    			get {
    				return ((string)(this[this.tablePUMT.PUMT_DTIMColumn]));
    			}
    			set {
    				this[this.tablePUMT.PUMT_DTIMColumn] = value;
    			}
    		}
    	}
    }
}

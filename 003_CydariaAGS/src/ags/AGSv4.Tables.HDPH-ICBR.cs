using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace Cydaria.AGS.ags {
	public partial class AGSv4 : System.Data.DataSet {
		public partial class HDPHDataTable : System.Data.DataTable, System.Collections.IEnumerable {
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			private void InitClass() {
				this.columnLOCA_ID = new System.Data.DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnLOCA_ID);
				this.columnHDPH_TOP = new System.Data.DataColumn("HDPH_TOP", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_TOP);
				this.columnHDPH_BASE = new System.Data.DataColumn("HDPH_BASE", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_BASE);
				this.columnHDPH_TYPE = new System.Data.DataColumn("HDPH_TYPE", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_TYPE);
				this.columnHDPH_STAR = new System.Data.DataColumn("HDPH_STAR", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_STAR);
				this.columnHDPH_ENDD = new System.Data.DataColumn("HDPH_ENDD", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_ENDD);
				this.columnHDPH_ORNT = new System.Data.DataColumn("HDPH_ORNT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_ORNT);
				this.columnHDPH_INCL = new System.Data.DataColumn("HDPH_INCL", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_INCL);
				this.columnHDPH_CREW = new System.Data.DataColumn("HDPH_CREW", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_CREW);
				this.columnHDPH_EXC = new System.Data.DataColumn("HDPH_EXC", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_EXC);
				this.columnHDPH_SHOR = new System.Data.DataColumn("HDPH_SHOR", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_SHOR);
				this.columnHDPH_STAB = new System.Data.DataColumn("HDPH_STAB", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_STAB);
				this.columnHDPH_DIML = new System.Data.DataColumn("HDPH_DIML", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_DIML);
				this.columnHDPH_DIMW = new System.Data.DataColumn("HDPH_DIMW", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_DIMW);
				this.columnHDPH_DBIT = new System.Data.DataColumn("HDPH_DBIT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_DBIT);
				this.columnHDPH_BCON = new System.Data.DataColumn("HDPH_BCON", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_BCON);
				this.columnHDPH_BTYP = new System.Data.DataColumn("HDPH_BTYP", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_BTYP);
				this.columnHDPH_BLEN = new System.Data.DataColumn("HDPH_BLEN", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_BLEN);
				this.columnHDPH_LOG = new System.Data.DataColumn("HDPH_LOG", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_LOG);
				this.columnHDPH_LOGD = new System.Data.DataColumn("HDPH_LOGD", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_LOGD);
				this.columnHDPH_REM = new System.Data.DataColumn("HDPH_REM", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_REM);
				this.columnHDPH_ENV = new System.Data.DataColumn("HDPH_ENV", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_ENV);
				this.columnHDPH_METH = new System.Data.DataColumn("HDPH_METH", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_METH);
				this.columnHDPH_CONT = new System.Data.DataColumn("HDPH_CONT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnHDPH_CONT);
				this.columnFILE_FSET = new System.Data.DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnFILE_FSET);
				this.Constraints.Add(new System.Data.UniqueConstraint("AGSfileKeyHDPH", new System.Data.DataColumn[] {
								this.columnLOCA_ID,
								this.columnHDPH_TOP,
								this.columnHDPH_BASE,
								this.columnHDPH_TYPE}, true));
				this.columnLOCA_ID.AllowDBNull = false;
				this.columnHDPH_TOP.AllowDBNull = false;
				this.columnHDPH_BASE.AllowDBNull = false;
				this.columnHDPH_TYPE.AllowDBNull = false;
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public HDPHRow NewHDPHRow() {
				return ((HDPHRow)(this.NewRow()));
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
				return new HDPHRow(builder);
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override System.Type GetRowType() {
				return typeof(HDPHRow);
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.go != null)) {
					this.go(this, new HDPHRowChangeEvent(((HDPHRow)(e.Row)), e.Action));
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.gn != null)) {
					this.gn(this, new HDPHRowChangeEvent(((HDPHRow)(e.Row)), e.Action));
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.gq != null)) {
					this.gq(this, new HDPHRowChangeEvent(((HDPHRow)(e.Row)), e.Action));
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.gp != null)) {
					this.gp(this, new HDPHRowChangeEvent(((HDPHRow)(e.Row)), e.Action));
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void RemoveHDPHRow(HDPHRow row) {
				this.Rows.Remove(row);
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
				System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
				System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
				AGSv4 ds = new AGSv4();
				System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
				any1.Namespace = "http://www.w3.org/2001/XMLSchema";
				any1.MinOccurs = new decimal(0);
				any1.MaxOccurs = decimal.MaxValue;
				any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
				sequence.Items.Add(any1);
				System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
				any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
				any2.MinOccurs = new decimal(1);
				any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
				sequence.Items.Add(any2);
				System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
				attribute1.Name = "namespace";
				attribute1.FixedValue = ds.Namespace;
				type.Attributes.Add(attribute1);
				System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
				attribute2.Name = "tableTypeName";
				attribute2.FixedValue = "HDPHDataTable";
				type.Attributes.Add(attribute2);
				type.Particle = sequence;
				System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
				if (xs.Contains(dsSchema.TargetNamespace)) {
					System.IO.MemoryStream s1 = new System.IO.MemoryStream();
					System.IO.MemoryStream s2 = new System.IO.MemoryStream();
					try {
						System.Xml.Schema.XmlSchema schema = null;
						dsSchema.Write(s1);
						for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
							schema = ((System.Xml.Schema.XmlSchema)(schemas.Current));
							s2.SetLength(0);
							schema.Write(s2);
							if ((s1.Length == s2.Length)) {
								s1.Position = 0;
								s2.Position = 0;
								for (; ((s1.Position != s1.Length) 
											&& (s1.ReadByte() == s2.ReadByte())); ) {
									;
								}
								if ((s1.Position == s1.Length)) {
									return type;
								}
							}
						}
					}
					finally {
						if ((s1 != null)) {
							s1.Close();
						}
						if ((s2 != null)) {
							s2.Close();
						}
					}
				}
				xs.Add(dsSchema);
				return type;
			}
		}
		
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[Serializable()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class ICBRDataTable : System.Data.DataTable, System.Collections.IEnumerable {
			private DataColumn columnLOCA_ID;
			private DataColumn columnICBR_DPTH;
			private DataColumn columnICBR_TESN;
			private DataColumn columnICBR_ICBR;
			private DataColumn columnICBR_MC;
			private DataColumn columnICBR_DATE;
			private DataColumn columnICBR_KENT;
			private DataColumn columnICBR_SEAT;
			private DataColumn columnICBR_SURC;
			private DataColumn columnICBR_TYPE;
			private DataColumn columnICBR_REM;
			private DataColumn columnICBR_ENV;
			private DataColumn columnICBR_METH;
			private DataColumn columnICBR_CONT;
			private DataColumn columnICBR_CRED;
			private DataColumn columnTEST_STAT;
			private DataColumn columnGEOL_STAT;
			private DataColumn columnFILE_FSET;
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ICBRDataTable() {
				this.TableName = "ICBR";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal ICBRDataTable(System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected ICBRDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn LOCA_IDColumn {
				get {
					return this.columnLOCA_ID;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_DPTHColumn {
				get {
					return this.columnICBR_DPTH;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_TESNColumn {
				get {
					return this.columnICBR_TESN;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_ICBRColumn {
				get {
					return this.columnICBR_ICBR;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_MCColumn {
				get {
					return this.columnICBR_MC;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_DATEColumn {
				get {
					return this.columnICBR_DATE;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_KENTColumn {
				get {
					return this.columnICBR_KENT;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_SEATColumn {
				get {
					return this.columnICBR_SEAT;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_SURCColumn {
				get {
					return this.columnICBR_SURC;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_TYPEColumn {
				get {
					return this.columnICBR_TYPE;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_REMColumn {
				get {
					return this.columnICBR_REM;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_ENVColumn {
				get {
					return this.columnICBR_ENV;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_METHColumn {
				get {
					return this.columnICBR_METH;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_CONTColumn {
				get {
					return this.columnICBR_CONT;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn ICBR_CREDColumn {
				get {
					return this.columnICBR_CRED;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn TEST_STATColumn {
				get {
					return this.columnTEST_STAT;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn GEOL_STATColumn {
				get {
					return this.columnGEOL_STAT;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.Data.DataColumn FILE_FSETColumn {
				get {
					return this.columnFILE_FSET;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ICBRRow this[int index] {
				get {
					return ((ICBRRow)(this.Rows[index]));
				}
			}
			
			public event ICBRRowChangeEventHandler ICBRRowChanging;
			
			public event ICBRRowChangeEventHandler ICBRRowChanged;
			
			public event ICBRRowChangeEventHandler ICBRRowDeleting;
			
			public event ICBRRowChangeEventHandler ICBRRowDeleted;
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void AddICBRRow(ICBRRow row) {
				this.Rows.Add(row);
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ICBRRow AddICBRRow(LOCARow parentLOCARowByICBRLOCA, string ICBR_DPTH, string ICBR_TESN, string ICBR_ICBR, string ICBR_MC, string ICBR_DATE, string ICBR_KENT, string ICBR_SEAT, string ICBR_SURC, string ICBR_TYPE, string ICBR_REM, string ICBR_ENV, string ICBR_METH, string ICBR_CONT, string ICBR_CRED, string TEST_STAT, string GEOL_STAT, string FILE_FSET) {
				ICBRRow rowICBRRow = ((ICBRRow)(this.NewRow()));
				object[] columnValuesArray = new object[] {
						null,
						ICBR_DPTH,
						ICBR_TESN,
						ICBR_ICBR,
						ICBR_MC,
						ICBR_DATE,
						ICBR_KENT,
						ICBR_SEAT,
						ICBR_SURC,
						ICBR_TYPE,
						ICBR_REM,
						ICBR_ENV,
						ICBR_METH,
						ICBR_CONT,
						ICBR_CRED,
						TEST_STAT,
						GEOL_STAT,
						FILE_FSET};
				if ((parentLOCARowByICBRLOCA != null)) {
					columnValuesArray[0] = parentLOCARowByICBRLOCA[0];
				}
				rowICBRRow.ItemArray = columnValuesArray;
				this.Rows.Add(rowICBRRow);
				return rowICBRRow;
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ICBRRow FindByLOCA_IDICBR_DPTHICBR_TESN(string LOCA_ID, string ICBR_DPTH, string ICBR_TESN) {
				return ((ICBRRow)(this.Rows.Find(new object[] {
									LOCA_ID,
									ICBR_DPTH,
									ICBR_TESN})));
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public virtual System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public override DataTable Clone() {
				ICBRDataTable cln = ((ICBRDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override System.Data.DataTable CreateInstance() {
				return new ICBRDataTable();
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal void InitVars() {
				this.columnLOCA_ID = base.Columns["LOCA_ID"];
				this.columnICBR_DPTH = base.Columns["ICBR_DPTH"];
				this.columnICBR_TESN = base.Columns["ICBR_TESN"];
				this.columnICBR_ICBR = base.Columns["ICBR_ICBR"];
				this.columnICBR_MC = base.Columns["ICBR_MC"];
				this.columnICBR_DATE = base.Columns["ICBR_DATE"];
				this.columnICBR_KENT = base.Columns["ICBR_KENT"];
				this.columnICBR_SEAT = base.Columns["ICBR_SEAT"];
				this.columnICBR_SURC = base.Columns["ICBR_SURC"];
				this.columnICBR_TYPE = base.Columns["ICBR_TYPE"];
				this.columnICBR_REM = base.Columns["ICBR_REM"];
				this.columnICBR_ENV = base.Columns["ICBR_ENV"];
				this.columnICBR_METH = base.Columns["ICBR_METH"];
				this.columnICBR_CONT = base.Columns["ICBR_CONT"];
				this.columnICBR_CRED = base.Columns["ICBR_CRED"];
				this.columnTEST_STAT = base.Columns["TEST_STAT"];
				this.columnGEOL_STAT = base.Columns["GEOL_STAT"];
				this.columnFILE_FSET = base.Columns["FILE_FSET"];
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			private void InitClass() {
				this.columnLOCA_ID = new System.Data.DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnLOCA_ID);
				this.columnICBR_DPTH = new System.Data.DataColumn("ICBR_DPTH", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_DPTH);
				this.columnICBR_TESN = new System.Data.DataColumn("ICBR_TESN", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_TESN);
				this.columnICBR_ICBR = new System.Data.DataColumn("ICBR_ICBR", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_ICBR);
				this.columnICBR_MC = new System.Data.DataColumn("ICBR_MC", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_MC);
				this.columnICBR_DATE = new System.Data.DataColumn("ICBR_DATE", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_DATE);
				this.columnICBR_KENT = new System.Data.DataColumn("ICBR_KENT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_KENT);
				this.columnICBR_SEAT = new System.Data.DataColumn("ICBR_SEAT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_SEAT);
				this.columnICBR_SURC = new System.Data.DataColumn("ICBR_SURC", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_SURC);
				this.columnICBR_TYPE = new System.Data.DataColumn("ICBR_TYPE", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_TYPE);
				this.columnICBR_REM = new System.Data.DataColumn("ICBR_REM", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_REM);
				this.columnICBR_ENV = new System.Data.DataColumn("ICBR_ENV", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_ENV);
				this.columnICBR_METH = new System.Data.DataColumn("ICBR_METH", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_METH);
				this.columnICBR_CONT = new System.Data.DataColumn("ICBR_CONT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_CONT);
				this.columnICBR_CRED = new System.Data.DataColumn("ICBR_CRED", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnICBR_CRED);
				this.columnTEST_STAT = new System.Data.DataColumn("TEST_STAT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnTEST_STAT);
				this.columnGEOL_STAT = new System.Data.DataColumn("GEOL_STAT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnGEOL_STAT);
				this.columnFILE_FSET = new System.Data.DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnFILE_FSET);
				this.Constraints.Add(new System.Data.UniqueConstraint("AGSfileKeyICBR", new System.Data.DataColumn[] {
								this.columnLOCA_ID,
								this.columnICBR_DPTH,
								this.columnICBR_TESN}, true));
				this.columnLOCA_ID.AllowDBNull = false;
				this.columnICBR_DPTH.AllowDBNull = false;
				this.columnICBR_TESN.AllowDBNull = false;
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ICBRRow NewICBRRow() {
				return ((ICBRRow)(this.NewRow()));
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
				return new ICBRRow(builder);
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override System.Type GetRowType() {
				return typeof(ICBRRow);
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.ICBRRowChanged != null)) {
					this.ICBRRowChanged(this, new ICBRRowChangeEvent(((ICBRRow)(e.Row)), e.Action));
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.ICBRRowChanging != null)) {
					this.ICBRRowChanging(this, new ICBRRowChangeEvent(((ICBRRow)(e.Row)), e.Action));
				}
			}
		}
	}
}

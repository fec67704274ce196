using System;
using System.Data;
using System.Xml;
using System.Runtime.Serialization;
using System.Collections;
namespace Cydaria.AGS.ags {
    
    
    public partial class AGSv4 : DataSet {
        
        public partial class RELDDataTable : DataTable, System.Collections.IEnumerable {
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new DataColumn("SAMP_TOP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new DataColumn("SAMP_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new DataColumn("SAMP_TYPE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new DataColumn("SAMP_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new DataColumn("SPEC_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new DataColumn("SPEC_DPTH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnSPEC_DESC = new DataColumn("SPEC_DESC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new DataColumn("SPEC_PREP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnRELD_DMAX = new DataColumn("RELD_DMAX", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_DMAX);
                this.columnRELD_375 = new DataColumn("RELD_375", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_375);
                this.columnRELD_063 = new DataColumn("RELD_063", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_063);
                this.columnRELD_020 = new DataColumn("RELD_020", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_020);
                this.columnRELD_DMIN = new DataColumn("RELD_DMIN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_DMIN);
                this.columnRELD_REM = new DataColumn("RELD_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_REM);
                this.columnRELD_METH = new DataColumn("RELD_METH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_METH);
                this.columnRELD_LAB = new DataColumn("RELD_LAB", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_LAB);
                this.columnRELD_CRED = new DataColumn("RELD_CRED", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRELD_CRED);
                this.columnTEST_STAT = new DataColumn("TEST_STAT", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyRELD", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                 this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                 this.columnSPEC_DPTH}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RELDRow NewRELDRow() {
                return ((RELDRow)(this.NewRow()));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new RELDRow(builder);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(RELDRow);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.nx != null)) {
                    this.nx(this, new RELDRowChangeEvent(((RELDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.nw != null)) {
                    this.nw(this, new RELDRowChangeEvent(((RELDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.nz != null)) {
                    this.nz(this, new RELDRowChangeEvent(((RELDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ny != null)) {
                    this.ny(this, new RELDRowChangeEvent(((RELDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRELDRow(RELDRow row) {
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
                attribute2.FixedValue = "RELDDataTable";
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
        
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RPLTDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnLOCA_ID;
            
            private DataColumn columnSAMP_TOP;
            
            private DataColumn columnSAMP_REF;
            
            private DataColumn columnSAMP_TYPE;
            
            private DataColumn columnSAMP_ID;
            
            private DataColumn columnSPEC_REF;
            
            private DataColumn columnSPEC_DPTH;
            
            private DataColumn columnRPLT_TESN;
            
            private DataColumn columnSPEC_DESC;
            
            private DataColumn columnSPEC_PREP;
            
            private DataColumn columnRPLT_PLS;
            
            private DataColumn columnRPLT_PLSI;
            
            private DataColumn columnRPLT_PLTF;
            
            private DataColumn columnRPLT_MC;
            
            private DataColumn columnRPLT_REM;
            
            private DataColumn columnRPLT_METH;
            
            private DataColumn columnRPLT_LAB;
            
            private DataColumn columnRPLT_CRED;
            
            private DataColumn columnTEST_STAT;
            
            private DataColumn columnFILE_FSET;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RPLTDataTable() {
                this.TableName = "RPLT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RPLTDataTable(DataTable table) {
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
            protected RPLTDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_TOPColumn {
                get {
                    return this.columnSAMP_TOP;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_REFColumn {
                get {
                    return this.columnSAMP_REF;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_TYPEColumn {
                get {
                    return this.columnSAMP_TYPE;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_IDColumn {
                get {
                    return this.columnSAMP_ID;
                }
            }
           
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_REFColumn {
                get {
                    return this.columnSPEC_REF;
                }
            } 

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_DPTHColumn {
                get {
                    return this.columnSPEC_DPTH;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_TESNColumn {
                get {
                    return this.columnRPLT_TESN;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_DESCColumn {
                get {
                    return this.columnSPEC_DESC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_PREPColumn {
                get {
                    return this.columnSPEC_PREP;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_PLSColumn {
                get {
                    return this.columnRPLT_PLS;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_PLSIColumn {
                get {
                    return this.columnRPLT_PLSI;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_PLTFColumn {
                get {
                    return this.columnRPLT_PLTF;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_MCColumn {
                get {
                    return this.columnRPLT_MC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_REMColumn {
                get {
                    return this.columnRPLT_REM;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_METHColumn {
                get {
                    return this.columnRPLT_METH;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_LABColumn {
                get {
                    return this.columnRPLT_LAB;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RPLT_CREDColumn {
                get {
                    return this.columnRPLT_CRED;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FILE_FSETColumn {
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
            public RPLTRow this[int index] {
                get {
                    return ((RPLTRow)(this.Rows[index]));
                }
            }
            
            public event RPLTRowChangeEventHandler RPLTRowChanging;
            
            public event RPLTRowChangeEventHandler RPLTRowChanged;
            
            public event RPLTRowChangeEventHandler RPLTRowDeleting;
            
            public event RPLTRowChangeEventHandler RPLTRowDeleted;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRPLTRow(RPLTRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RPLTRow AddRPLTRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string RPLT_TESN, string SPEC_DESC, string SPEC_PREP, string RPLT_PLS, string RPLT_PLSI, string RPLT_PLTF, string RPLT_MC, string RPLT_REM, string RPLT_METH, string RPLT_LAB, string RPLT_CRED, string TEST_STAT, string FILE_FSET) {
                RPLTRow rowRPLTRow = ((RPLTRow)(this.NewRow()));
                rowRPLTRow.ItemArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        RPLT_TESN,
                        SPEC_DESC,
                        SPEC_PREP,
                        RPLT_PLS,
                        RPLT_PLSI,
                        RPLT_PLTF,
                        RPLT_MC,
                        RPLT_REM,
                        RPLT_METH,
                        RPLT_LAB,
                        RPLT_CRED,
                        TEST_STAT,
                        FILE_FSET};
                this.Rows.Add(rowRPLTRow);
                return rowRPLTRow;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RPLTRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTHRPLT_TESN(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string RPLT_TESN) {
                object[] key = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        RPLT_TESN};
                return ((RPLTRow)(this.Rows.Find(key)));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                RPLTDataTable cln = ((RPLTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new RPLTDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnSAMP_TOP = base.Columns["SAMP_TOP"];
                this.columnSAMP_REF = base.Columns["SAMP_REF"];
                this.columnSAMP_TYPE = base.Columns["SAMP_TYPE"];
                this.columnSAMP_ID = base.Columns["SAMP_ID"];
                this.columnSPEC_REF = base.Columns["SPEC_REF"];
                this.columnSPEC_DPTH = base.Columns["SPEC_DPTH"];
                this.columnRPLT_TESN = base.Columns["RPLT_TESN"];
                this.columnSPEC_DESC = base.Columns["SPEC_DESC"];
                this.columnSPEC_PREP = base.Columns["SPEC_PREP"];
                this.columnRPLT_PLS = base.Columns["RPLT_PLS"];
                this.columnRPLT_PLSI = base.Columns["RPLT_PLSI"];
                this.columnRPLT_PLTF = base.Columns["RPLT_PLTF"];
                this.columnRPLT_MC = base.Columns["RPLT_MC"];
                this.columnRPLT_REM = base.Columns["RPLT_REM"];
                this.columnRPLT_METH = base.Columns["RPLT_METH"];
                this.columnRPLT_LAB = base.Columns["RPLT_LAB"];
                this.columnRPLT_CRED = base.Columns["RPLT_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new DataColumn("SAMP_TOP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new DataColumn("SAMP_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new DataColumn("SAMP_TYPE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new DataColumn("SAMP_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new DataColumn("SPEC_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new DataColumn("SPEC_DPTH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnRPLT_TESN = new DataColumn("RPLT_TESN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_TESN);
                this.columnSPEC_DESC = new DataColumn("SPEC_DESC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new DataColumn("SPEC_PREP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnRPLT_PLS = new DataColumn("RPLT_PLS", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_PLS);
                this.columnRPLT_PLSI = new DataColumn("RPLT_PLSI", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_PLSI);
                this.columnRPLT_PLTF = new DataColumn("RPLT_PLTF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_PLTF);
                this.columnRPLT_MC = new DataColumn("RPLT_MC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_MC);
                this.columnRPLT_REM = new DataColumn("RPLT_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_REM);
                this.columnRPLT_METH = new DataColumn("RPLT_METH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_METH);
                this.columnRPLT_LAB = new DataColumn("RPLT_LAB", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_LAB);
                this.columnRPLT_CRED = new DataColumn("RPLT_CRED", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_CRED);
                this.columnTEST_STAT = new DataColumn("TEST_STAT", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyRPLT", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                 this.columnSPEC_DPTH,
                                this.columnRPLT_TESN}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
                this.columnRPLT_TESN.AllowDBNull = false;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RPLTRow NewRPLTRow() {
                return ((RPLTRow)(this.NewRow()));
            }            
        }
    }
}
#pragma warning restore 1591

using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;
using System.Diagnostics;
using System.IO;



namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : DataSet {
        
        public partial class DCPGDataTable : DataTable, System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected DCPGDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_DATEColumn {
                get {
                    return this.columnDCPG_DATE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_TESNColumn {
                get {
                    return this.columnDCPG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_DPTHColumn {
                get {
                    return this.columnDCPG_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_ZEROColumn {
                get {
                    return this.columnDCPG_ZERO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_LREMColumn {
                get {
                    return this.columnDCPG_LREM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_REMColumn {
                get {
                    return this.columnDCPG_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_ENVColumn {
                get {
                    return this.columnDCPG_ENV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_METHColumn {
                get {
                    return this.columnDCPG_METH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_CONTColumn {
                get {
                    return this.columnDCPG_CONT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_CREDColumn {
                get {
                    return this.columnDCPG_CRED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TEST_STATColumn {
                get {
                    return this.columnTEST_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPGRow this[int index] {
                get {
                    return ((DCPGRow)(this.Rows[index]));
                }
            }
            
            public event DCPGRowChangeEventHandler DCPGRowChanging {
                add {
                    this.de += value;
                }
                remove {
                    this.de -= value;
                }
            }
            
            public event DCPGRowChangeEventHandler DCPGRowChanged {
                add {
                    this.df += value;
                }
                remove {
                    this.df -= value;
                }
            }
            
            public event DCPGRowChangeEventHandler DCPGRowDeleting {
                add {
                    this.dg += value;
                }
                remove {
                    this.dg -= value;
                }
            }
            
            public event DCPGRowChangeEventHandler DCPGRowDeleted {
                add {
                    this.dh += value;
                }
                remove {
                    this.dh -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDCPGRow(DCPGRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPGRow AddDCPGRow(LOCARow parentLOCARowByDCPGLOCA, string DCPG_DATE, string DCPG_TESN, string DCPG_DPTH, string DCPG_ZERO, string DCPG_LREM, string DCPG_REM, string DCPG_ENV, string DCPG_METH, string DCPG_CONT, string DCPG_CRED, string TEST_STAT, string FILE_FSET) {
                DCPGRow rowDCPGRow = ((DCPGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        DCPG_DATE,
                        DCPG_TESN,
                        DCPG_DPTH,
                        DCPG_ZERO,
                        DCPG_LREM,
                        DCPG_REM,
                        DCPG_ENV,
                        DCPG_METH,
                        DCPG_CONT,
                        DCPG_CRED,
                        TEST_STAT,
                        FILE_FSET};
                if ((parentLOCARowByDCPGLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByDCPGLOCA[0];
                }
                rowDCPGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDCPGRow);
                return rowDCPGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPGRow FindByLOCA_IDDCPG_DATEDCPG_TESNDCPG_DPTH(string LOCA_ID, string DCPG_DATE, string DCPG_TESN, string DCPG_DPTH) {
                return ((DCPGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            DCPG_DATE,
                            DCPG_TESN,
                            DCPG_DPTH})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                DCPGDataTable cln = ((DCPGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new DCPGDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnDCPG_DATE = base.Columns["DCPG_DATE"];
                this.columnDCPG_TESN = base.Columns["DCPG_TESN"];
                this.columnDCPG_DPTH = base.Columns["DCPG_DPTH"];
                this.columnDCPG_ZERO = base.Columns["DCPG_ZERO"];
                this.columnDCPG_LREM = base.Columns["DCPG_LREM"];
                this.columnDCPG_REM = base.Columns["DCPG_REM"];
                this.columnDCPG_ENV = base.Columns["DCPG_ENV"];
                this.columnDCPG_METH = base.Columns["DCPG_METH"];
                this.columnDCPG_CONT = base.Columns["DCPG_CONT"];
                this.columnDCPG_CRED = base.Columns["DCPG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnDCPG_DATE = new DataColumn("DCPG_DATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_DATE);
                this.columnDCPG_TESN = new DataColumn("DCPG_TESN", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_TESN);
                this.columnDCPG_DPTH = new DataColumn("DCPG_DPTH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_DPTH);
                this.columnDCPG_ZERO = new DataColumn("DCPG_ZERO", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_ZERO);
                this.columnDCPG_LREM = new DataColumn("DCPG_LREM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_LREM);
                this.columnDCPG_REM = new DataColumn("DCPG_REM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_REM);
                this.columnDCPG_ENV = new DataColumn("DCPG_ENV", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_ENV);
                this.columnDCPG_METH = new DataColumn("DCPG_METH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_METH);
                this.columnDCPG_CONT = new DataColumn("DCPG_CONT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_CONT);
                this.columnDCPG_CRED = new DataColumn("DCPG_CRED", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDCPG_CRED);
                this.columnTEST_STAT = new DataColumn("TEST_STAT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyDCPG", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnDCPG_DATE,
                                this.columnDCPG_TESN,
                                this.columnDCPG_DPTH}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnDCPG_DATE.AllowDBNull = false;
                this.columnDCPG_TESN.AllowDBNull = false;
                this.columnDCPG_DPTH.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPGRow NewDCPGRow() {
                return ((DCPGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DCPGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(DCPGRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.df != null)) {
                    this.df(this, new DCPGRowChangeEvent(((DCPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.de != null)) {
                    this.de(this, new DCPGRowChangeEvent(((DCPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.dh != null)) {
                    this.dh(this, new DCPGRowChangeEvent(((DCPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.dg != null)) {
                    this.dg(this, new DCPGRowChangeEvent(((DCPGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveDCPGRow(DCPGRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                AGSv4 ds = new AGSv4();
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "DCPGDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    MemoryStream s1 = new MemoryStream();
                    MemoryStream s2 = new MemoryStream();
                    try {
                        XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((XmlSchema)(schemas.Current));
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
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        [Serializable()]
        public partial class DCPTDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnLOCA_ID;
            
            private DataColumn columnDCPG_DATE;
            
            private DataColumn columnDCPG_TESN;
            
            private DataColumn columnDCPG_DPTH;
            
            private DataColumn columnDCPT_CBLO;
            
            private DataColumn columnDCPT_PEN;
            
            private DataColumn columnDCPT_DEL;
            
            private DataColumn columnDCPT_REM;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPTDataTable() {
                this.TableName = "DCPT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DCPTDataTable(DataTable table) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected DCPTDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_DATEColumn {
                get {
                    return this.columnDCPG_DATE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_TESNColumn {
                get {
                    return this.columnDCPG_TESN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPG_DPTHColumn {
                get {
                    return this.columnDCPG_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPT_CBLOColumn {
                get {
                    return this.columnDCPT_CBLO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPT_PENColumn {
                get {
                    return this.columnDCPT_PEN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPT_DELColumn {
                get {
                    return this.columnDCPT_DEL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCPT_REMColumn {
                get {
                    return this.columnDCPT_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPTRow this[int index] {
                get {
                    return ((DCPTRow)(this.Rows[index]));
                }
            }
            
            public event DCPTRowChangeEventHandler DCPTRowChanging;
            
            public event DCPTRowChangeEventHandler DCPTRowChanged;
            
            public event DCPTRowChangeEventHandler DCPTRowDeleting;
            
            public event DCPTRowChangeEventHandler DCPTRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDCPTRow(DCPTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPTRow AddDCPTRow(string LOCA_ID, string DCPG_DATE, string DCPG_TESN, string DCPG_DPTH, string DCPT_CBLO, string DCPT_PEN, string DCPT_DEL, string DCPT_REM) {
                DCPTRow rowDCPTRow = ((DCPTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        DCPG_DATE,
                        DCPG_TESN,
                        DCPG_DPTH,
                        DCPT_CBLO,
                        DCPT_PEN,
                        DCPT_DEL,
                        DCPT_REM};
                rowDCPTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDCPTRow);
                return rowDCPTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPTRow FindByLOCA_IDDCPG_DATEDCPG_TESNDCPG_DPTHDCPT_CBLO(string LOCA_ID, string DCPG_DATE, string DCPG_TESN, string DCPG_DPTH, string DCPT_CBLO) {
                return ((DCPTRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            DCPG_DATE,
                            DCPG_TESN,
                            DCPG_DPTH,
                            DCPT_CBLO})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                DCPTDataTable cln = ((DCPTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new DCPTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnDCPG_DATE = base.Columns["DCPG_DATE"];
                this.columnDCPG_TESN = base.Columns["DCPG_TESN"];
                this.columnDCPG_DPTH = base.Columns["DCPG_DPTH"];
                this.columnDCPT_CBLO = base.Columns["DCPT_CBLO"];
                this.columnDCPT_PEN = base.Columns["DCPT_PEN"];
                this.columnDCPT_DEL = base.Columns["DCPT_DEL"];
                this.columnDCPT_REM = base.Columns["DCPT_REM"];
            }
        }
    }
}

#pragma warning restore 1591

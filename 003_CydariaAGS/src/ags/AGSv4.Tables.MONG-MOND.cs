namespace Cydaria.AGS.ags {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.IO;
    using System.Xml.Schema;
    using System.Runtime.Serialization;
    using System.Data;
    using System.ComponentModel;

    public partial class AGSv4 : DataSet {
        
        [Serializable()]
        [XmlSchemaProvider("GetTypedTableSchema")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MONGDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnLOCA_ID;
            private DataColumn columnMONG_ID;
            private DataColumn columnMONG_DIS;
            private DataColumn columnPIPE_REF;
            private DataColumn columnMONG_DATE;
            private DataColumn columnMONG_TYPE;
            private DataColumn columnMONG_DETL;
            private DataColumn columnMONG_TRZ;
            private DataColumn columnMONG_BRZ;
            private DataColumn columnMONG_BRGA;
            private DataColumn columnMONG_BRGB;
            private DataColumn columnMONG_BRGC;
            private DataColumn columnMONG_INCA;
            private DataColumn columnMONG_INCB;
            private DataColumn columnMONG_INCC;
            private DataColumn columnMONG_RSCA;
            private DataColumn columnMONG_RSCB;
            private DataColumn columnMONG_RSCC;
            private DataColumn columnMONG_REM;
            private DataColumn columnMONG_CONT;
            private DataColumn columnFILE_FSET;
            private MONGRowChangeEventHandler lk;
            private MONGRowChangeEventHandler ll;
            private MONGRowChangeEventHandler lm;
            private MONGRowChangeEventHandler ln;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONGDataTable() {
                this.TableName = "MONG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            internal MONGDataTable(DataTable table) {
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
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected MONGDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_IDColumn {
                get {
                    return this.columnMONG_ID;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_DISColumn {
                get {
                    return this.columnMONG_DIS;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PIPE_REFColumn {
                get {
                    return this.columnPIPE_REF;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_DATEColumn {
                get {
                    return this.columnMONG_DATE;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_TYPEColumn {
                get {
                    return this.columnMONG_TYPE;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_DETLColumn {
                get {
                    return this.columnMONG_DETL;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_TRZColumn {
                get {
                    return this.columnMONG_TRZ;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_BRZColumn {
                get {
                    return this.columnMONG_BRZ;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_BRGAColumn {
                get {
                    return this.columnMONG_BRGA;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_BRGBColumn {
                get {
                    return this.columnMONG_BRGB;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_BRGCColumn {
                get {
                    return this.columnMONG_BRGC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_INCAColumn {
                get {
                    return this.columnMONG_INCA;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_INCBColumn {
                get {
                    return this.columnMONG_INCB;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_INCCColumn {
                get {
                    return this.columnMONG_INCC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_RSCAColumn {
                get {
                    return this.columnMONG_RSCA;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_RSCBColumn {
                get {
                    return this.columnMONG_RSCB;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_RSCCColumn {
                get {
                    return this.columnMONG_RSCC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_REMColumn {
                get {
                    return this.columnMONG_REM;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MONG_CONTColumn {
                get {
                    return this.columnMONG_CONT;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONGRow this[int index] {
                get {
                    return ((MONGRow)(this.Rows[index]));
                }
            }
            
            public event MONGRowChangeEventHandler MONGRowChanging {
                add {
                    this.lk += value;
                }
                remove {
                    this.lk -= value;
                }
            }
            
            public event MONGRowChangeEventHandler MONGRowChanged {
                add {
                    this.ll += value;
                }
                remove {
                    this.ll -= value;
                }
            }
            
            public event MONGRowChangeEventHandler MONGRowDeleting {
                add {
                    this.lm += value;
                }
                remove {
                    this.lm -= value;
                }
            }
            
            public event MONGRowChangeEventHandler MONGRowDeleted {
                add {
                    this.ln += value;
                }
                remove {
                    this.ln -= value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void AddMONGRow(MONGRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONGRow AddMONGRow(LOCARow parentLOCARowByMONGLOCA, string MONG_ID, string MONG_DIS, string PIPE_REF, string MONG_DATE, string MONG_TYPE, string MONG_DETL, string MONG_TRZ, string MONG_BRZ, string MONG_BRGA, string MONG_BRGB, string MONG_BRGC, string MONG_INCA, string MONG_INCB, string MONG_INCC, string MONG_RSCA, string MONG_RSCB, string MONG_RSCC, string MONG_REM, string MONG_CONT, string FILE_FSET) {
                MONGRow rowMONGRow = ((MONGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        MONG_ID,
                        MONG_DIS,
                        PIPE_REF,
                        MONG_DATE,
                        MONG_TYPE,
                        MONG_DETL,
                        MONG_TRZ,
                        MONG_BRZ,
                        MONG_BRGA,
                        MONG_BRGB,
                        MONG_BRGC,
                        MONG_INCA,
                        MONG_INCB,
                        MONG_INCC,
                        MONG_RSCA,
                        MONG_RSCB,
                        MONG_RSCC,
                        MONG_REM,
                        MONG_CONT,
                        FILE_FSET};
                if ((parentLOCARowByMONGLOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByMONGLOCA[0];
                }
                rowMONGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowMONGRow);
                return rowMONGRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONGRow FindByLOCA_IDMONG_IDMONG_DIS(string LOCA_ID, string MONG_ID, string MONG_DIS) {
                return ((MONGRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            MONG_ID,
                            MONG_DIS})));
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public override DataTable Clone() {
                MONGDataTable cln = ((MONGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override DataTable CreateInstance() {
                return new MONGDataTable();
            }
        }
        
        public partial class MONDDataTable : System.Data.DataTable, System.Collections.IEnumerable {
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MOND_RDNGColumn {
                get {
                    return this.columnMOND_RDNG;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MOND_UNITColumn {
                get {
                    return this.columnMOND_UNIT;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn MOND_REMColumn {
                get {
                    return this.columnMOND_REM;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONDRow this[int index] {
                get {
                    return ((MONDRow)(this.Rows[index]));
                }
            }
            
            public event MONDRowChangeEventHandler MONDRowChanging {
                add {
                    this.lg += value;
                }
                remove {
                    this.lg -= value;
                }
            }
            
            public event MONDRowChangeEventHandler MONDRowChanged {
                add {
                    this.lh += value;
                }
                remove {
                    this.lh -= value;
                }
            }
            
            public event MONDRowChangeEventHandler MONDRowDeleting {
                add {
                    this.li += value;
                }
                remove {
                    this.li -= value;
                }
            }
            
            public event MONDRowChangeEventHandler MONDRowDeleted {
                add {
                    this.lj += value;
                }
                remove {
                    this.lj -= value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void AddMONDRow(MONDRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONDRow AddMONDRow(string LOCA_ID, string MONG_ID, string MONG_DIS, string MOND_DTIM, string MOND_TYPE, string MOND_INST, string MOND_RDNG, string MOND_UNIT, string MOND_REM, string FILE_FSET) {
                MONDRow rowMONDRow = ((MONDRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        MONG_ID,
                        MONG_DIS,
                        MOND_DTIM,
                        MOND_TYPE,
                        MOND_INST,
                        MOND_RDNG,
                        MOND_UNIT,
                        MOND_REM,
                        FILE_FSET};
                rowMONDRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowMONDRow);
                return rowMONDRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONDRow FindByLOCA_IDMONG_IDMONG_DISMOND_DTIMMOND_TYPE(string LOCA_ID, string MONG_ID, string MONG_DIS, string MOND_DTIM, string MOND_TYPE) {
                return ((MONDRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            MONG_ID,
                            MONG_DIS,
                            MOND_DTIM,
                            MOND_TYPE})));
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public override DataTable Clone() {
                MONDDataTable cln = ((MONDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override DataTable CreateInstance() {
                return new MONDDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnMONG_ID = base.Columns["MONG_ID"];
                this.columnMONG_DIS = base.Columns["MONG_DIS"];
                this.columnMOND_DTIM = base.Columns["MOND_DTIM"];
                this.columnMOND_TYPE = base.Columns["MOND_TYPE"];
                this.columnMOND_INST = base.Columns["MOND_INST"];
                this.columnMOND_RDNG = base.Columns["MOND_RDNG"];
                this.columnMOND_UNIT = base.Columns["MOND_UNIT"];
                this.columnMOND_REM = base.Columns["MOND_REM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnMONG_ID = new DataColumn("MONG_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_ID);
                this.columnMONG_DIS = new DataColumn("MONG_DIS", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_DIS);
                this.columnMOND_DTIM = new DataColumn("MOND_DTIM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMOND_DTIM);
                this.columnMOND_TYPE = new DataColumn("MOND_TYPE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMOND_TYPE);
                this.columnMOND_INST = new DataColumn("MOND_INST", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMOND_INST);
                this.columnMOND_RDNG = new DataColumn("MOND_RDNG", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMOND_RDNG);
                this.columnMOND_UNIT = new DataColumn("MOND_UNIT", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMOND_UNIT);
                this.columnMOND_REM = new DataColumn("MOND_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMOND_REM);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyMOND", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnMONG_ID,
                                this.columnMONG_DIS,
                                this.columnMOND_DTIM,
                                this.columnMOND_TYPE}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnMONG_ID.AllowDBNull = false;
                this.columnMONG_DIS.AllowDBNull = false;
                this.columnMOND_DTIM.AllowDBNull = false;
                this.columnMOND_TYPE.AllowDBNull = false;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public MONDRow NewMONDRow() {
                return ((MONDRow)(this.NewRow()));
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MONDRow(builder);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override System.Type GetRowType() {
                return typeof(MONDRow);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.lh != null)) {
                    this.lh(this, new MONDRowChangeEvent(((MONDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.lg != null)) {
                    this.lg(this, new MONDRowChangeEvent(((MONDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.lj != null)) {
                    this.lj(this, new MONDRowChangeEvent(((MONDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.li != null)) {
                    this.li(this, new MONDRowChangeEvent(((MONDRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveMONDRow(MONDRow row) {
                this.Rows.Remove(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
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
                attribute2.FixedValue = "MONDDataTable";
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
    }
}

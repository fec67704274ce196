namespace Cydaria.AGS.ags {
    using System;
    using System.Data;
    using System.Xml;
    using System.Runtime.Serialization;
    
    
    public partial class AGSv4 : DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [Serializable()]
        public partial class PIPEDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnLOCA_ID;
            
            private DataColumn columnPIPE_REF;
            
            private DataColumn columnPIPE_TOP;
            
            private DataColumn columnPIPE_BASE;
            
            private DataColumn columnPIPE_DIAM;

            private DataColumn columnPIPE_TYPE;

            private DataColumn columnPIPE_CONS;

            private DataColumn columnPIPE_REM;
            
            private DataColumn columnFILE_FSET;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PIPEDataTable() {
                this.TableName = "PIPE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PIPEDataTable(DataTable table) {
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
            protected PIPEDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn PIPE_REFColumn {
                get {
                    return this.columnPIPE_REF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PIPE_TOPColumn {
                get {
                    return this.columnPIPE_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PIPE_BASEColumn {
                get {
                    return this.columnPIPE_BASE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PIPE_DIAMColumn {
                get {
                    return this.columnPIPE_DIAM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PIPE_TYPEColumn {
                get {
                    return this.columnPIPE_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PIPE_CONSColumn {
                get {
                    return this.columnPIPE_CONS;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PIPE_REMColumn {
                get {
                    return this.columnPIPE_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PIPERow this[int index] {
                get {
                    return ((PIPERow)(this.Rows[index]));
                }
            }
            
            public event PIPERowChangeEventHandler PIPERowChanging;
            
            public event PIPERowChangeEventHandler PIPERowChanged;

            public event PIPERowChangeEventHandler PIPERowDeleting;
            
            public event PIPERowChangeEventHandler PIPERowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPIPERow(PIPERow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PIPERow AddPIPERow(LOCARow parentLOCARowByPIPELOCA, string PIPE_REF, string PIPE_TOP, string PIPE_BASE, string PIPE_DIAM, string PIPE_TYPE, string PIPE_CONS, string PIPE_REM, string FILE_FSET) {
                PIPERow rowPIPERow = ((PIPERow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        PIPE_REF,
                        PIPE_TOP,
                        PIPE_BASE,
                        PIPE_DIAM,
                        PIPE_TYPE,
                        PIPE_CONS,
                        PIPE_REM,
                        FILE_FSET};
                if ((parentLOCARowByPIPELOCA != null)) {
                    columnValuesArray[0] = parentLOCARowByPIPELOCA[0];
                }
                rowPIPERow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPIPERow);
                return rowPIPERow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PIPERow FindByLOCA_IDPIPE_REFPIPE_TOPPIPE_BASE(string LOCA_ID, string PIPE_REF, string PIPE_TOP, string PIPE_BASE) {
                return ((PIPERow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            PIPE_REF,
                            PIPE_TOP,
                            PIPE_BASE})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                PIPEDataTable cln = ((PIPEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new PIPEDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnPIPE_REF = base.Columns["PIPE_REF"];
                this.columnPIPE_TOP = base.Columns["PIPE_TOP"];
                this.columnPIPE_BASE = base.Columns["PIPE_BASE"];
                this.columnPIPE_DIAM = base.Columns["PIPE_DIAM"];
                this.columnPIPE_TYPE = base.Columns["PIPE_TYPE"];
                this.columnPIPE_CONS = base.Columns["PIPE_CONS"];
                this.columnPIPE_REM = base.Columns["PIPE_REM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnPIPE_REF = new DataColumn("PIPE_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_REF);
                this.columnPIPE_TOP = new DataColumn("PIPE_TOP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_TOP);
                this.columnPIPE_BASE = new DataColumn("PIPE_BASE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_BASE);
                this.columnPIPE_DIAM = new DataColumn("PIPE_DIAM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_DIAM);
                this.columnPIPE_TYPE = new DataColumn("PIPE_TYPE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_TYPE);
                this.columnPIPE_CONS = new DataColumn("PIPE_CONS", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_CONS);
                this.columnPIPE_REM = new DataColumn("PIPE_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_REM);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyPIPE", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnPIPE_REF,
                                this.columnPIPE_TOP,
                                this.columnPIPE_BASE}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnPIPE_REF.AllowDBNull = false;
                this.columnPIPE_TOP.AllowDBNull = false;
                this.columnPIPE_BASE.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PIPERow NewPIPERow() {
                return ((PIPERow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PIPERow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(PIPERow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PIPERowChanged != null)) {
                    this.PIPERowChanged(this, new PIPERowChangeEvent(((PIPERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PIPERowChanging != null)) {
                    this.PIPERowChanging(this, new PIPERowChangeEvent(((PIPERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PIPERowDeleted != null)) {
                    this.PIPERowDeleted(this, new PIPERowChangeEvent(((PIPERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PIPERowDeleting != null)) {
                    this.PIPERowDeleting(this, new PIPERowChangeEvent(((PIPERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePIPERow(PIPERow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                attribute2.FixedValue = "PIPEDataTable";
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

        public partial class MONGDataTable : DataTable, System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnMONG_ID = base.Columns["MONG_ID"];
                this.columnMONG_DIS = base.Columns["MONG_DIS"];
                this.columnPIPE_REF = base.Columns["PIPE_REF"];
                this.columnMONG_DATE = base.Columns["MONG_DATE"];
                this.columnMONG_TYPE = base.Columns["MONG_TYPE"];
                this.columnMONG_DETL = base.Columns["MONG_DETL"];
                this.columnMONG_TRZ = base.Columns["MONG_TRZ"];
                this.columnMONG_BRZ = base.Columns["MONG_BRZ"];
                this.columnMONG_BRGA = base.Columns["MONG_BRGA"];
                this.columnMONG_BRGB = base.Columns["MONG_BRGB"];
                this.columnMONG_BRGC = base.Columns["MONG_BRGC"];
                this.columnMONG_INCA = base.Columns["MONG_INCA"];
                this.columnMONG_INCB = base.Columns["MONG_INCB"];
                this.columnMONG_INCC = base.Columns["MONG_INCC"];
                this.columnMONG_RSCA = base.Columns["MONG_RSCA"];
                this.columnMONG_RSCB = base.Columns["MONG_RSCB"];
                this.columnMONG_RSCC = base.Columns["MONG_RSCC"];
                this.columnMONG_REM = base.Columns["MONG_REM"];
                this.columnMONG_CONT = base.Columns["MONG_CONT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnMONG_ID = new DataColumn("MONG_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_ID);
                this.columnMONG_DIS = new DataColumn("MONG_DIS", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_DIS);
                this.columnPIPE_REF = new DataColumn("PIPE_REF", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_REF);
                this.columnMONG_DATE = new DataColumn("MONG_DATE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_DATE);
                this.columnMONG_TYPE = new DataColumn("MONG_TYPE", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_TYPE);
                this.columnMONG_DETL = new DataColumn("MONG_DETL", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_DETL);
                this.columnMONG_TRZ = new DataColumn("MONG_TRZ", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_TRZ);
                this.columnMONG_BRZ = new DataColumn("MONG_BRZ", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_BRZ);
                this.columnMONG_BRGA = new DataColumn("MONG_BRGA", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_BRGA);
                this.columnMONG_BRGB = new DataColumn("MONG_BRGB", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_BRGB);
                this.columnMONG_BRGC = new DataColumn("MONG_BRGC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_BRGC);
                this.columnMONG_INCA = new DataColumn("MONG_INCA", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_INCA);
                this.columnMONG_INCB = new DataColumn("MONG_INCB", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_INCB);
                this.columnMONG_INCC = new DataColumn("MONG_INCC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_INCC);
                this.columnMONG_RSCA = new DataColumn("MONG_RSCA", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_RSCA);
                this.columnMONG_RSCB = new DataColumn("MONG_RSCB", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_RSCB);
                this.columnMONG_RSCC = new DataColumn("MONG_RSCC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_RSCC);
                this.columnMONG_REM = new DataColumn("MONG_REM", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_REM);
                this.columnMONG_CONT = new DataColumn("MONG_CONT", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_CONT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyMONG", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnMONG_ID,
                                this.columnMONG_DIS}, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnMONG_ID.AllowDBNull = false;
                this.columnMONG_DIS.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MONGRow NewMONGRow() {
                return ((MONGRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MONGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(MONGRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ll != null)) {
                    this.ll(this, new MONGRowChangeEvent(((MONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.lk != null)) {
                    this.lk(this, new MONGRowChangeEvent(((MONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ln != null)) {
                    this.ln(this, new MONGRowChangeEvent(((MONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.lm != null)) {
                    this.lm(this, new MONGRowChangeEvent(((MONGRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveMONGRow(MONGRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                attribute2.FixedValue = "MONGDataTable";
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
    }
}

namespace Cydaria.AGS.ags {
    using System;
    using System.Data;
    using System.Xml;
    using System.Runtime.Serialization;
    
    
    public partial class AGSv4 : DataSet {
        public partial class PLTTDataTable : DataTable, System.Collections.IEnumerable {

            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PLTT_SET1Column {
                get {
                    return this.columnPLTT_SET1;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PLTT_SET2Column {
                get {
                    return this.columnPLTT_SET2;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PLTT_SET3Column {
                get {
                    return this.columnPLTT_SET3;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PLTT_SET4Column {
                get {
                    return this.columnPLTT_SET4;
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
            public PLTTRow this[int index] {
                get {
                    return ((PLTTRow)(this.Rows[index]));
                }
            }
            
            public event PLTTRowChangeEventHandler PLTTRowChanging {
                add {
                    PLTTRowChangeEventHandler handler = this.lw;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));
                        handler = System.Threading.Interlocked.CompareExchange(ref this.lw, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PLTTRowChangeEventHandler handler = this.lw;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.lw, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            public event PLTTRowChangeEventHandler PLTTRowChanged {
                add {
                    PLTTRowChangeEventHandler handler = this.lx;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.lx, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PLTTRowChangeEventHandler handler = this.lx;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.lx, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            public event PLTTRowChangeEventHandler PLTTRowDeleting {
                add {
                    PLTTRowChangeEventHandler handler = this.ly;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.ly, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PLTTRowChangeEventHandler handler = this.ly;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.ly, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            public event PLTTRowChangeEventHandler PLTTRowDeleted {
                add {
                    PLTTRowChangeEventHandler handler = this.lz;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.lz, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PLTTRowChangeEventHandler handler = this.lz;
                    PLTTRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PLTTRowChangeEventHandler handler3 = ((PLTTRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.lz, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void AddPLTTRow(PLTTRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public PLTTRow AddPLTTRow(string LOCA_ID, string PLTG_DPTH, string PLTG_TESN, string PLTG_CYC, string PLTT_STG, string PLTT_TIME, string PLTT_LOAD, string PLTT_SET1, string PLTT_SET2, string PLTT_SET3, string PLTT_SET4, string FILE_FSET) {
                PLTTRow rowPLTTRow = ((PLTTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        PLTG_DPTH,
                        PLTG_TESN,
                        PLTG_CYC,
                        PLTT_STG,
                        PLTT_TIME,
                        PLTT_LOAD,
                        PLTT_SET1,
                        PLTT_SET2,
                        PLTT_SET3,
                        PLTT_SET4,
                        FILE_FSET};
                rowPLTTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPLTTRow);
                return rowPLTTRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public PLTTRow FindByLOCA_IDPLTG_DPTHPLTG_TESNPLTG_CYCPLTT_STGPLTT_TIME(string LOCA_ID, string PLTG_DPTH, string PLTG_TESN, string PLTG_CYC, string PLTT_STG, string PLTT_TIME) {
                return ((PLTTRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            PLTG_DPTH,
                            PLTG_TESN,
                            PLTG_CYC,
                            PLTT_STG,
                            PLTT_TIME})));
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            public override DataTable Clone() {
                PLTTDataTable cln = ((PLTTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            protected override DataTable CreateInstance() {
                return new PLTTDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnPLTG_DPTH = base.Columns["PLTG_DPTH"];
                this.columnPLTG_TESN = base.Columns["PLTG_TESN"];
                this.columnPLTG_CYC = base.Columns["PLTG_CYC"];
                this.columnPLTT_STG = base.Columns["PLTT_STG"];
                this.columnPLTT_TIME = base.Columns["PLTT_TIME"];
                this.columnPLTT_LOAD = base.Columns["PLTT_LOAD"];
                this.columnPLTT_SET1 = base.Columns["PLTT_SET1"];
                this.columnPLTT_SET2 = base.Columns["PLTT_SET2"];
                this.columnPLTT_SET3 = base.Columns["PLTT_SET3"];
                this.columnPLTT_SET4 = base.Columns["PLTT_SET4"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnPLTG_DPTH = new DataColumn("PLTG_DPTH", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_DPTH);
                this.columnPLTG_TESN = new DataColumn("PLTG_TESN", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_TESN);
                this.columnPLTG_CYC = new DataColumn("PLTG_CYC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTG_CYC);
                this.columnPLTT_STG = new DataColumn("PLTT_STG", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTT_STG);
                this.columnPLTT_TIME = new DataColumn("PLTT_TIME", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTT_TIME);
                this.columnPLTT_LOAD = new DataColumn("PLTT_LOAD", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTT_LOAD);
                this.columnPLTT_SET1 = new DataColumn("PLTT_SET1", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTT_SET1);
                this.columnPLTT_SET2 = new DataColumn("PLTT_SET2", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTT_SET2);
                this.columnPLTT_SET3 = new DataColumn("PLTT_SET3", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTT_SET3);
                this.columnPLTT_SET4 = new DataColumn("PLTT_SET4", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLTT_SET4);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new System.Data.UniqueConstraint("AGSfileKeyPLTT", new DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnPLTG_DPTH,
                                this.columnPLTG_TESN,
                                this.columnPLTG_CYC,
                                this.columnPLTT_STG,
                                this.columnPLTT_TIME}, true));
                        this.columnLOCA_ID.AllowDBNull = false;
                        this.columnPLTG_DPTH.AllowDBNull = false;
                        this.columnPLTG_TESN.AllowDBNull = false;
                        this.columnPLTG_CYC.AllowDBNull = false;
                        this.columnPLTT_STG.AllowDBNull = false;
                        this.columnPLTT_TIME.AllowDBNull = false;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public PLTTRow NewPLTTRow() {
                return ((PLTTRow)(this.NewRow()));
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PLTTRow(builder);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override System.Type GetRowType() {
                return typeof(PLTTRow);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.lx != null)) {
                    this.lx(this, new PLTTRowChangeEvent(((PLTTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.lw != null)) {
                    this.lw(this, new PLTTRowChangeEvent(((PLTTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.lz != null)) {
                    this.lz(this, new PLTTRowChangeEvent(((PLTTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ly != null)) {
                    this.ly(this, new PLTTRowChangeEvent(((PLTTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void RemovePLTTRow(PLTTRow row) {
                this.Rows.Remove(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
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
                attribute2.FixedValue = "PLTTDataTable";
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
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PMTDDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnLOCA_ID;
            
            private DataColumn columnPMTG_DPTH;
            
            private DataColumn columnPMTG_TESN;
            
            private DataColumn columnPMTD_SEQ;
            
            private DataColumn columnPMTD_ARM1;
            
            private DataColumn columnPMTD_ARM2;
            
            private DataColumn columnPMTD_ARM3;
            
            private DataColumn columnPMTD_TPC;
            
            private DataColumn columnPMTD_PPA;
            
            private DataColumn columnPMTD_PPB;
            
            private DataColumn columnPMTD_VOL;
            
            private DataColumn columnPMTD_REM;

            private DataColumn columnFILE_FSET;

            private PMTDRowChangeEventHandler ma;

            private PMTDRowChangeEventHandler mb;

            private PMTDRowChangeEventHandler mc;

            private PMTDRowChangeEventHandler md;

            [System.Diagnostics.DebuggerNonUserCode()]
            public PMTDDataTable() {
                this.TableName = "PMTD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            internal PMTDDataTable(DataTable table) {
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
            protected PMTDDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn PMTG_DPTHColumn {
                get {
                    return this.columnPMTG_DPTH;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTG_TESNColumn {
                get {
                    return this.columnPMTG_TESN;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_SEQColumn {
                get {
                    return this.columnPMTD_SEQ;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_ARM1Column {
                get {
                    return this.columnPMTD_ARM1;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_ARM2Column {
                get {
                    return this.columnPMTD_ARM2;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_ARM3Column {
                get {
                    return this.columnPMTD_ARM3;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_TPCColumn {
                get {
                    return this.columnPMTD_TPC;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_PPAColumn {
                get {
                    return this.columnPMTD_PPA;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_PPBColumn {
                get {
                    return this.columnPMTD_PPB;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_VOLColumn {
                get {
                    return this.columnPMTD_VOL;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public DataColumn PMTD_REMColumn {
                get {
                    return this.columnPMTD_REM;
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
            public PMTDRow this[int index] {
                get {
                    return ((PMTDRow)(this.Rows[index]));
                }
            }
            
            public event PMTDRowChangeEventHandler PMTDRowChanging {
                add {
                    PMTDRowChangeEventHandler handler = this.ma;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.ma, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PMTDRowChangeEventHandler handler = this.ma;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.ma, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            public event PMTDRowChangeEventHandler PMTDRowChanged {
                add {
                    PMTDRowChangeEventHandler handler = this.mb;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.mb, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PMTDRowChangeEventHandler handler = this.mb;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.mb, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            public event PMTDRowChangeEventHandler PMTDRowDeleting {
                add {
                    PMTDRowChangeEventHandler handler = this.mc;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.mc, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PMTDRowChangeEventHandler handler = this.mc;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.mc, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            public event PMTDRowChangeEventHandler PMTDRowDeleted {
                add {
                    PMTDRowChangeEventHandler handler = this.md;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Combine(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.md, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
                remove {
                    PMTDRowChangeEventHandler handler = this.md;
                    PMTDRowChangeEventHandler handler2;
                    do {
                        handler2 = handler;
                        PMTDRowChangeEventHandler handler3 = ((PMTDRowChangeEventHandler)(System.Delegate.Remove(handler2, value)));

                        handler = System.Threading.Interlocked.CompareExchange(ref this.md, handler3, handler2);
                    }
                    while ((object)handler != (object)handler2);
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void AddPMTDRow(PMTDRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public PMTDRow AddPMTDRow(string LOCA_ID, string PMTG_DPTH, string PMTG_TESN, string PMTD_SEQ, string PMTD_ARM1, string PMTD_ARM2, string PMTD_ARM3, string PMTD_TPC, string PMTD_PPA, string PMTD_PPB, string PMTD_VOL, string PMTD_REM, string FILE_FSET) {
                PMTDRow rowPMTDRow = ((PMTDRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        PMTG_DPTH,
                        PMTG_TESN,
                        PMTD_SEQ,
                        PMTD_ARM1,
                        PMTD_ARM2,
                        PMTD_ARM3,
                        PMTD_TPC,
                        PMTD_PPA,
                        PMTD_PPB,
                        PMTD_VOL,
                        PMTD_REM,
                        FILE_FSET};
                rowPMTDRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPMTDRow);
                return rowPMTDRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public PMTDRow FindByLOCA_IDPMTG_DPTHPMTG_TESNPMTD_SEQ(string LOCA_ID, string PMTG_DPTH, string PMTG_TESN, string PMTD_SEQ) {
                return ((PMTDRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            PMTG_DPTH,
                            PMTG_TESN,
                            PMTD_SEQ})));
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            public override DataTable Clone() {
                PMTDDataTable cln = ((PMTDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            protected override DataTable CreateInstance() {
                return new PMTDDataTable();
            }
        }
    }
}
#pragma warning restore 1591

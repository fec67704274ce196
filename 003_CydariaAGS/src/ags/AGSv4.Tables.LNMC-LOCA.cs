namespace Cydaria.AGS.ags {
    using System;
    
    
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class LNMCDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.jp != null)) {
                    this.jp(this, new LNMCRowChangeEvent(((LNMCRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.jo != null)) {
                    this.jo(this, new LNMCRowChangeEvent(((LNMCRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.jr != null)) {
                    this.jr(this, new LNMCRowChangeEvent(((LNMCRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.jq != null)) {
                    this.jq(this, new LNMCRowChangeEvent(((LNMCRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLNMCRow(LNMCRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                AGSv4 ds = new AGSv4();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "LNMCDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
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
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LOCADataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnLOCA_TYPE;
            
            private global::System.Data.DataColumn columnLOCA_STAT;
            
            private global::System.Data.DataColumn columnLOCA_NATE;
            
            private global::System.Data.DataColumn columnLOCA_NATN;
            
            private global::System.Data.DataColumn columnLOCA_GREF;
            
            private global::System.Data.DataColumn columnLOCA_GL;
            
            private global::System.Data.DataColumn columnLOCA_REM;
            
            private global::System.Data.DataColumn columnLOCA_FDEP;
            
            private global::System.Data.DataColumn columnLOCA_STAR;
            
            private global::System.Data.DataColumn columnLOCA_PURP;
            
            private global::System.Data.DataColumn columnLOCA_TERM;
            
            private global::System.Data.DataColumn columnLOCA_ENDD;
            
            private global::System.Data.DataColumn columnLOCA_LETT;
            
            private global::System.Data.DataColumn columnLOCA_LOCX;
            
            private global::System.Data.DataColumn columnLOCA_LOCY;
            
            private global::System.Data.DataColumn columnLOCA_LOCZ;
            
            private global::System.Data.DataColumn columnLOCA_LREF;
            
            private global::System.Data.DataColumn columnLOCA_DATM;
            
            private global::System.Data.DataColumn columnLOCA_ETRV;
            
            private global::System.Data.DataColumn columnLOCA_NTRV;
            
            private global::System.Data.DataColumn columnLOCA_LTRV;
            
            private global::System.Data.DataColumn columnLOCA_XTRL;
            
            private global::System.Data.DataColumn columnLOCA_YTRL;
            
            private global::System.Data.DataColumn columnLOCA_ZTRL;
            
            private global::System.Data.DataColumn columnLOCA_LAT;
            
            private global::System.Data.DataColumn columnLOCA_LON;
            
            private global::System.Data.DataColumn columnLOCA_LLZ;
            
            private global::System.Data.DataColumn columnLOCA_LOCM;
            
            private global::System.Data.DataColumn columnLOCA_LOCA;
            
            private global::System.Data.DataColumn columnLOCA_CLST;
            
            private global::System.Data.DataColumn columnLOCA_ALID;
            
            private global::System.Data.DataColumn columnLOCA_OFFS;
            
            private global::System.Data.DataColumn columnLOCA_CNGE;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            #region RowChangeEventHandler
            private LOCARowChangeEventHandler LOCARowChangingEvent;
            
            private LOCARowChangeEventHandler LOCARowChangedEvent;
            
            private LOCARowChangeEventHandler LOCARowDeletingEvent;
            
            private LOCARowChangeEventHandler LOCARowDeletedEvent;
            #endregion
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCADataTable() {
                this.TableName = "LOCA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCADataTable(global::System.Data.DataTable table) {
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
            protected LOCADataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_TYPEColumn {
                get {
                    return this.columnLOCA_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_STATColumn {
                get {
                    return this.columnLOCA_STAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_NATEColumn {
                get {
                    return this.columnLOCA_NATE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_NATNColumn {
                get {
                    return this.columnLOCA_NATN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_GREFColumn {
                get {
                    return this.columnLOCA_GREF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_GLColumn {
                get {
                    return this.columnLOCA_GL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_REMColumn {
                get {
                    return this.columnLOCA_REM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_FDEPColumn {
                get {
                    return this.columnLOCA_FDEP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_STARColumn {
                get {
                    return this.columnLOCA_STAR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_PURPColumn {
                get {
                    return this.columnLOCA_PURP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_TERMColumn {
                get {
                    return this.columnLOCA_TERM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_ENDDColumn {
                get {
                    return this.columnLOCA_ENDD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LETTColumn {
                get {
                    return this.columnLOCA_LETT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LOCXColumn {
                get {
                    return this.columnLOCA_LOCX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LOCYColumn {
                get {
                    return this.columnLOCA_LOCY;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LOCZColumn {
                get {
                    return this.columnLOCA_LOCZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LREFColumn {
                get {
                    return this.columnLOCA_LREF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_DATMColumn {
                get {
                    return this.columnLOCA_DATM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_ETRVColumn {
                get {
                    return this.columnLOCA_ETRV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_NTRVColumn {
                get {
                    return this.columnLOCA_NTRV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LTRVColumn {
                get {
                    return this.columnLOCA_LTRV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_XTRLColumn {
                get {
                    return this.columnLOCA_XTRL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_YTRLColumn {
                get {
                    return this.columnLOCA_YTRL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_ZTRLColumn {
                get {
                    return this.columnLOCA_ZTRL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LATColumn {
                get {
                    return this.columnLOCA_LAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LONColumn {
                get {
                    return this.columnLOCA_LON;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LLZColumn {
                get {
                    return this.columnLOCA_LLZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LOCMColumn {
                get {
                    return this.columnLOCA_LOCM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_LOCAColumn {
                get {
                    return this.columnLOCA_LOCA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_CLSTColumn {
                get {
                    return this.columnLOCA_CLST;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_ALIDColumn {
                get {
                    return this.columnLOCA_ALID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_OFFSColumn {
                get {
                    return this.columnLOCA_OFFS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_CNGEColumn {
                get {
                    return this.columnLOCA_CNGE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FILE_FSETColumn {
                get {
                    return this.columnFILE_FSET;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow this[int index] {
                get {
                    return ((LOCARow)(this.Rows[index]));
                }
            }
            
            public event LOCARowChangeEventHandler LOCARowChanging {
                add {
                    this.LOCARowChangingEvent += value;
                }
                remove {
                    this.LOCARowChangingEvent -= value;
                }
            }
            
            public event LOCARowChangeEventHandler LOCARowChanged {
                add {
                    this.LOCARowChangedEvent += value;
                }
                remove {
                    this.LOCARowChangedEvent -= value;
                }
            }
            
            public event LOCARowChangeEventHandler LOCARowDeleting {
                add {
                    this.LOCARowDeletingEvent += value;
                }
                remove {
                    this.LOCARowDeletingEvent -= value;
                }
            }
            
            public event LOCARowChangeEventHandler LOCARowDeleted {
                add {
                    this.LOCARowDeletedEvent += value;
                }
                remove {
                    this.LOCARowDeletedEvent -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLOCARow(LOCARow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow AddLOCARow(string LOCA_ID, string LOCA_TYPE, string LOCA_STAT, string LOCA_NATE, string LOCA_NATN, string LOCA_GREF, string LOCA_GL, string LOCA_REM, string LOCA_FDEP, string LOCA_STAR, string LOCA_PURP, string LOCA_TERM, string LOCA_ENDD, string LOCA_LETT, string LOCA_LOCX, string LOCA_LOCY, string LOCA_LOCZ, string LOCA_LREF, string LOCA_DATM, string LOCA_ETRV, string LOCA_NTRV, string LOCA_LTRV, string LOCA_XTRL, string LOCA_YTRL, string LOCA_ZTRL, string LOCA_LAT, string LOCA_LON, string LOCA_LLZ, string LOCA_LOCM, string LOCA_LOCA, string LOCA_CLST, string LOCA_ALID, string LOCA_OFFS, string LOCA_CNGE, string FILE_FSET) {
                LOCARow rowLOCARow = ((LOCARow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        LOCA_TYPE,
                        LOCA_STAT,
                        LOCA_NATE,
                        LOCA_NATN,
                        LOCA_GREF,
                        LOCA_GL,
                        LOCA_REM,
                        LOCA_FDEP,
                        LOCA_STAR,
                        LOCA_PURP,
                        LOCA_TERM,
                        LOCA_ENDD,
                        LOCA_LETT,
                        LOCA_LOCX,
                        LOCA_LOCY,
                        LOCA_LOCZ,
                        LOCA_LREF,
                        LOCA_DATM,
                        LOCA_ETRV,
                        LOCA_NTRV,
                        LOCA_LTRV,
                        LOCA_XTRL,
                        LOCA_YTRL,
                        LOCA_ZTRL,
                        LOCA_LAT,
                        LOCA_LON,
                        LOCA_LLZ,
                        LOCA_LOCM,
                        LOCA_LOCA,
                        LOCA_CLST,
                        LOCA_ALID,
                        LOCA_OFFS,
                        LOCA_CNGE,
                        FILE_FSET};
                rowLOCARow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLOCARow);
                return rowLOCARow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow FindByLOCA_ID(string LOCA_ID) {
                return ((LOCARow)(this.Rows.Find(new object[] {
                            LOCA_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                LOCADataTable cln = ((LOCADataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LOCADataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnLOCA_TYPE = base.Columns["LOCA_TYPE"];
                this.columnLOCA_STAT = base.Columns["LOCA_STAT"];
                this.columnLOCA_NATE = base.Columns["LOCA_NATE"];
                this.columnLOCA_NATN = base.Columns["LOCA_NATN"];
                this.columnLOCA_GREF = base.Columns["LOCA_GREF"];
                this.columnLOCA_GL = base.Columns["LOCA_GL"];
                this.columnLOCA_REM = base.Columns["LOCA_REM"];
                this.columnLOCA_FDEP = base.Columns["LOCA_FDEP"];
                this.columnLOCA_STAR = base.Columns["LOCA_STAR"];
                this.columnLOCA_PURP = base.Columns["LOCA_PURP"];
                this.columnLOCA_TERM = base.Columns["LOCA_TERM"];
                this.columnLOCA_ENDD = base.Columns["LOCA_ENDD"];
                this.columnLOCA_LETT = base.Columns["LOCA_LETT"];
                this.columnLOCA_LOCX = base.Columns["LOCA_LOCX"];
                this.columnLOCA_LOCY = base.Columns["LOCA_LOCY"];
                this.columnLOCA_LOCZ = base.Columns["LOCA_LOCZ"];
                this.columnLOCA_LREF = base.Columns["LOCA_LREF"];
                this.columnLOCA_DATM = base.Columns["LOCA_DATM"];
                this.columnLOCA_ETRV = base.Columns["LOCA_ETRV"];
                this.columnLOCA_NTRV = base.Columns["LOCA_NTRV"];
                this.columnLOCA_LTRV = base.Columns["LOCA_LTRV"];
                this.columnLOCA_XTRL = base.Columns["LOCA_XTRL"];
                this.columnLOCA_YTRL = base.Columns["LOCA_YTRL"];
                this.columnLOCA_ZTRL = base.Columns["LOCA_ZTRL"];
                this.columnLOCA_LAT = base.Columns["LOCA_LAT"];
                this.columnLOCA_LON = base.Columns["LOCA_LON"];
                this.columnLOCA_LLZ = base.Columns["LOCA_LLZ"];
                this.columnLOCA_LOCM = base.Columns["LOCA_LOCM"];
                this.columnLOCA_LOCA = base.Columns["LOCA_LOCA"];
                this.columnLOCA_CLST = base.Columns["LOCA_CLST"];
                this.columnLOCA_ALID = base.Columns["LOCA_ALID"];
                this.columnLOCA_OFFS = base.Columns["LOCA_OFFS"];
                this.columnLOCA_CNGE = base.Columns["LOCA_CNGE"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
        }
    }
}

#pragma warning restore 1591

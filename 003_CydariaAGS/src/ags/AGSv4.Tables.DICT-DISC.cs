namespace Cydaria.AGS.ags {
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class DICTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            public event DICTRowChangeEventHandler DICTRowDeleting
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    DICTRowChangeEventHandler current = this.dv;
                    DICTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DICTRowChangeEventHandler updated = (DICTRowChangeEventHandler)global::System.Delegate.Combine(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.dv, updated, previous);
                    } while ((object)current != (object)previous);
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    DICTRowChangeEventHandler current = this.dv;
                    DICTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DICTRowChangeEventHandler updated = (DICTRowChangeEventHandler)global::System.Delegate.Remove(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.dv, updated, previous);
                    } while ((object)current != (object)previous);
                }
            }

            public event DICTRowChangeEventHandler DICTRowDeleted
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    DICTRowChangeEventHandler current = this.dw;
                    DICTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DICTRowChangeEventHandler updated = (DICTRowChangeEventHandler)global::System.Delegate.Combine(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.dw, updated, previous);
                    } while ((object)current != (object)previous);
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    DICTRowChangeEventHandler current = this.dw;
                    DICTRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DICTRowChangeEventHandler updated = (DICTRowChangeEventHandler)global::System.Delegate.Remove(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.dw, updated, previous);
                    } while ((object)current != (object)previous);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDICTRow(DICTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DICTRow AddDICTRow(string DICT_TYPE, string DICT_GRP, string DICT_HDNG, string DICT_STAT, string DICT_DTYP, string DICT_DESC, string DICT_UNIT, string DICT_EXMP, string DICT_PGRP, string FILE_FSET) {
                DICTRow rowDICTRow = ((DICTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        DICT_TYPE,
                        DICT_GRP,
                        DICT_HDNG,
                        DICT_STAT,
                        DICT_DTYP,
                        DICT_DESC,
                        DICT_UNIT,
                        DICT_EXMP,
                        DICT_PGRP,
                        FILE_FSET};
                rowDICTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDICTRow);
                return rowDICTRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DICTRow FindByDICT_TYPEDICT_GRPDICT_HDNG(string DICT_TYPE, string DICT_GRP, string DICT_HDNG) {
                return ((DICTRow)(this.Rows.Find(new object[] {
                            DICT_TYPE,
                            DICT_GRP,
                            DICT_HDNG})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DICTDataTable cln = ((DICTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DICTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnDICT_TYPE = base.Columns["DICT_TYPE"];
                this.columnDICT_GRP = base.Columns["DICT_GRP"];
                this.columnDICT_HDNG = base.Columns["DICT_HDNG"];
                this.columnDICT_STAT = base.Columns["DICT_STAT"];
                this.columnDICT_DTYP = base.Columns["DICT_DTYP"];
                this.columnDICT_DESC = base.Columns["DICT_DESC"];
                this.columnDICT_UNIT = base.Columns["DICT_UNIT"];
                this.columnDICT_EXMP = base.Columns["DICT_EXMP"];
                this.columnDICT_PGRP = base.Columns["DICT_PGRP"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDICT_TYPE = new global::System.Data.DataColumn("DICT_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_TYPE);
                this.columnDICT_GRP = new global::System.Data.DataColumn("DICT_GRP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_GRP);
                this.columnDICT_HDNG = new global::System.Data.DataColumn("DICT_HDNG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_HDNG);
                this.columnDICT_STAT = new global::System.Data.DataColumn("DICT_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_STAT);
                this.columnDICT_DTYP = new global::System.Data.DataColumn("DICT_DTYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_DTYP);
                this.columnDICT_DESC = new global::System.Data.DataColumn("DICT_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_DESC);
                this.columnDICT_UNIT = new global::System.Data.DataColumn("DICT_UNIT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_UNIT);
                this.columnDICT_EXMP = new global::System.Data.DataColumn("DICT_EXMP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_EXMP);
                this.columnDICT_PGRP = new global::System.Data.DataColumn("DICT_PGRP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_PGRP);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyDICT", new global::System.Data.DataColumn[] {
                                this.columnDICT_TYPE,
                                this.columnDICT_GRP,
                                this.columnDICT_HDNG}, true));
                this.columnDICT_TYPE.AllowDBNull = false;
                this.columnDICT_GRP.AllowDBNull = false;
                this.columnDICT_HDNG.AllowDBNull = false;
                this.columnDICT_STAT.AllowDBNull = false;
                this.columnDICT_DTYP.AllowDBNull = false;
                this.columnDICT_DESC.AllowDBNull = false;
                this.columnDICT_UNIT.AllowDBNull = false;
                this.columnDICT_EXMP.AllowDBNull = false;
                this.columnDICT_PGRP.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DICTRow NewDICTRow() {
                return ((DICTRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DICTRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DICTRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.du != null)) {
                    this.du(this, new DICTRowChangeEvent(((DICTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.dr != null)) {
                    this.dr(this, new DICTRowChangeEvent(((DICTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.dw != null)) {
                    this.dw(this, new DICTRowChangeEvent(((DICTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.dv != null)) {
                    this.dv(this, new DICTRowChangeEvent(((DICTRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveDICTRow(DICTRow row) {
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
                attribute2.FixedValue = "DICTDataTable";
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DISCDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnLOCA_ID;

            private global::System.Data.DataColumn columnDISC_TOP;

            private global::System.Data.DataColumn columnDISC_BASE;

            private global::System.Data.DataColumn columnFRAC_SET;

            private global::System.Data.DataColumn columnDISC_NUMB;

            private global::System.Data.DataColumn columnDISC_TYPE;

            private global::System.Data.DataColumn columnDISC_DIP;

            private global::System.Data.DataColumn columnDISC_DIR;

            private global::System.Data.DataColumn columnDISC_RGH;

            private global::System.Data.DataColumn columnDISC_PLAN;

            private global::System.Data.DataColumn columnDISC_WAVE;

            private global::System.Data.DataColumn columnDISC_AMP;

            private global::System.Data.DataColumn columnDISC_JRC;

            private global::System.Data.DataColumn columnDISC_APP;

            private global::System.Data.DataColumn columnDISC_APT;

            private global::System.Data.DataColumn columnDISC_APOB;

            private global::System.Data.DataColumn columnDISC_INFM;

            private global::System.Data.DataColumn columnDISC_TERM;

            private global::System.Data.DataColumn columnDISC_PERS;

            private global::System.Data.DataColumn columnDISC_STR;

            private global::System.Data.DataColumn columnDISC_WETH;

            private global::System.Data.DataColumn columnDISC_SEEP;

            private global::System.Data.DataColumn columnDISC_FLOW;

            private global::System.Data.DataColumn columnDISC_REM;

            private global::System.Data.DataColumn columnFILE_FSET;

            private Cydaria.AGS.ags.AGSv4.DISCRowChangeEventHandler discRowChanging;

            private Cydaria.AGS.ags.AGSv4.DISCRowChangeEventHandler discRowChanged;

            private Cydaria.AGS.ags.AGSv4.DISCRowChangeEventHandler discRowDeleting;

            private Cydaria.AGS.ags.AGSv4.DISCRowChangeEventHandler discRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DISCDataTable() {
                this.TableName = "DISC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DISCDataTable(global::System.Data.DataTable table) {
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
            protected DISCDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn DISC_TOPColumn {
                get {
                    return this.columnDISC_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_BASEColumn {
                get {
                    return this.columnDISC_BASE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FRAC_SETColumn {
                get {
                    return this.columnFRAC_SET;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_NUMBColumn {
                get {
                    return this.columnDISC_NUMB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_TYPEColumn {
                get {
                    return this.columnDISC_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_DIPColumn {
                get {
                    return this.columnDISC_DIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_DIRColumn {
                get {
                    return this.columnDISC_DIR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_RGHColumn {
                get {
                    return this.columnDISC_RGH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_PLANColumn {
                get {
                    return this.columnDISC_PLAN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_WAVEColumn {
                get {
                    return this.columnDISC_WAVE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_AMPColumn {
                get {
                    return this.columnDISC_AMP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_JRCColumn {
                get {
                    return this.columnDISC_JRC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_APPColumn {
                get {
                    return this.columnDISC_APP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_APTColumn {
                get {
                    return this.columnDISC_APT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_APOBColumn {
                get {
                    return this.columnDISC_APOB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_INFMColumn {
                get {
                    return this.columnDISC_INFM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_TERMColumn {
                get {
                    return this.columnDISC_TERM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_PERSColumn {
                get {
                    return this.columnDISC_PERS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_STRColumn {
                get {
                    return this.columnDISC_STR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_WETHColumn {
                get {
                    return this.columnDISC_WETH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_SEEPColumn {
                get {
                    return this.columnDISC_SEEP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_FLOWColumn {
                get {
                    return this.columnDISC_FLOW;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DISC_REMColumn {
                get {
                    return this.columnDISC_REM;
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
            public DISCRow this[int index] {
                get {
                    return ((DISCRow)(this.Rows[index]));
                }
            }

            public event DISCRowChangeEventHandler DISCRowChanging
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    DISCRowChangeEventHandler current = this.discRowChanging;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Combine(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowChanging, updated, previous);
                    } while ((object)current != (object)previous);
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    DISCRowChangeEventHandler current = this.discRowChanging;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Remove(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowChanging, updated, previous);
                    } while ((object)current != (object)previous);
                }
            }

            public event DISCRowChangeEventHandler DISCRowChanged
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    DISCRowChangeEventHandler current = this.discRowChanged;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Combine(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowChanged, updated, previous);
                    } while ((object)current != (object)previous);
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    DISCRowChangeEventHandler current = this.discRowChanged;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Remove(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowChanged, updated, previous);
                    } while ((object)current != (object)previous);
                }
            }

            public event DISCRowChangeEventHandler DISCRowDeleting
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    DISCRowChangeEventHandler current = this.discRowDeleting;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Combine(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowDeleting, updated, previous);
                    } while ((object)current != (object)previous);
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    DISCRowChangeEventHandler current = this.discRowDeleting;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Remove(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowDeleting, updated, previous);
                    } while ((object)current != (object)previous);
                }
            }

            public event DISCRowChangeEventHandler DISCRowDeleted
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    DISCRowChangeEventHandler current = this.discRowDeleted;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Combine(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowDeleted, updated, previous);
                    } while ((object)current != (object)previous);
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    DISCRowChangeEventHandler current = this.discRowDeleted;
                    DISCRowChangeEventHandler previous;
                    do {
                        previous = current;
                        DISCRowChangeEventHandler updated = (DISCRowChangeEventHandler)global::System.Delegate.Remove(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.discRowDeleted, updated, previous);
                    } while ((object)current != (object)previous);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDISCRow(DISCRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DISCRow AddDISCRow(string LOCA_ID, string DISC_TOP, string DISC_BASE, string FRAC_SET, string DISC_NUMB, string DISC_TYPE, string DISC_DIP, string DISC_DIR, string DISC_RGH, string DISC_PLAN, string DISC_WAVE, string DISC_AMP, string DISC_JRC, string DISC_APP, string DISC_APT, string DISC_APOB, string DISC_INFM, string DISC_TERM, string DISC_PERS, string DISC_STR, string DISC_WETH, string DISC_SEEP, string DISC_FLOW, string DISC_REM, string FILE_FSET) {
                DISCRow rowDISCRow = ((DISCRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        DISC_TOP,
                        DISC_BASE,
                        FRAC_SET,
                        DISC_NUMB,
                        DISC_TYPE,
                        DISC_DIP,
                        DISC_DIR,
                        DISC_RGH,
                        DISC_PLAN,
                        DISC_WAVE,
                        DISC_AMP,
                        DISC_JRC,
                        DISC_APP,
                        DISC_APT,
                        DISC_APOB,
                        DISC_INFM,
                        DISC_TERM,
                        DISC_PERS,
                        DISC_STR,
                        DISC_WETH,
                        DISC_SEEP,
                        DISC_FLOW,
                        DISC_REM,
                        FILE_FSET};
                rowDISCRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDISCRow);
                return rowDISCRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DISCRow FindByLOCA_IDDISC_TOPDISC_BASEFRAC_SETDISC_NUMB(string LOCA_ID, string DISC_TOP, string DISC_BASE, string FRAC_SET, string DISC_NUMB) {
                return ((DISCRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            DISC_TOP,
                            DISC_BASE,
                            FRAC_SET,
                            DISC_NUMB})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DISCDataTable cln = ((DISCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DISCDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnDISC_TOP = base.Columns["DISC_TOP"];
                this.columnDISC_BASE = base.Columns["DISC_BASE"];
                this.columnFRAC_SET = base.Columns["FRAC_SET"];
                this.columnDISC_NUMB = base.Columns["DISC_NUMB"];
                this.columnDISC_TYPE = base.Columns["DISC_TYPE"];
                this.columnDISC_DIP = base.Columns["DISC_DIP"];
                this.columnDISC_DIR = base.Columns["DISC_DIR"];
                this.columnDISC_RGH = base.Columns["DISC_RGH"];
                this.columnDISC_PLAN = base.Columns["DISC_PLAN"];
                this.columnDISC_WAVE = base.Columns["DISC_WAVE"];
                this.columnDISC_AMP = base.Columns["DISC_AMP"];
                this.columnDISC_JRC = base.Columns["DISC_JRC"];
                this.columnDISC_APP = base.Columns["DISC_APP"];
                this.columnDISC_APT = base.Columns["DISC_APT"];
                this.columnDISC_APOB = base.Columns["DISC_APOB"];
                this.columnDISC_INFM = base.Columns["DISC_INFM"];
                this.columnDISC_TERM = base.Columns["DISC_TERM"];
                this.columnDISC_PERS = base.Columns["DISC_PERS"];
                this.columnDISC_STR = base.Columns["DISC_STR"];
                this.columnDISC_WETH = base.Columns["DISC_WETH"];
                this.columnDISC_SEEP = base.Columns["DISC_SEEP"];
                this.columnDISC_FLOW = base.Columns["DISC_FLOW"];
                this.columnDISC_REM = base.Columns["DISC_REM"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
        }
    }
}

#pragma warning restore 1591

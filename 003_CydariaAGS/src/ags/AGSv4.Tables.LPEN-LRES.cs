using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Cydaria.AGS.ags
{
	/// <summary>
	/// Represents the strongly named DataSet class.
	/// </summary>
	public partial class AGSv4 : DataSet
	{
        #region enclosed type - LPENDataTable

        public partial class LPENDataTable : DataTable, System.Collections.IEnumerable
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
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
                attribute2.FixedValue = "LPENDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace))
                {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try
                    {
                        XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); )
                        {
                            schema = ((XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length))
                            {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); )
                                {
                                    ;
                                }
                                if ((s1.Position == s1.Length))
                                {
                                    return type;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if ((s1 != null))
                        {
                            s1.Close();
                        }
                        if ((s2 != null))
                        {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        #endregion
        
        #region enclosed type - LRESDataTable

        /// <summary>
        /// Represents the strongly named DataTable class.
        /// </summary>
        [Serializable()]
        [XmlSchemaProvider("GetTypedTableSchema")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LRESDataTable : DataTable, System.Collections.IEnumerable
        {
            private DataColumn columnLOCA_ID;
            private DataColumn columnSAMP_TOP;
            private DataColumn columnSAMP_REF;
            private DataColumn columnSAMP_TYPE;
            private DataColumn columnSAMP_ID;
            private DataColumn columnSPEC_REF;
            private DataColumn columnSPEC_DPTH;
            private DataColumn columnSPEC_DESC;
            private DataColumn columnSPEC_PREP;
            private DataColumn columnLRES_TESN;
            private DataColumn columnLRES_BDEN;
            private DataColumn columnLRES_DDEN;
            private DataColumn columnLRES_MC;
            private DataColumn columnLRES_COND;
            private DataColumn columnLRES_LRES;
            private DataColumn columnLRES_CDIA;
            private DataColumn columnLRES_CLEN;
            private DataColumn columnLRES_TEMP;
            private DataColumn columnLRES_ELEC;
            private DataColumn columnLRES_PENT;
            private DataColumn columnLRES_WAT;
            private DataColumn columnLRES_PART;
            private DataColumn columnLRES_REM;
            private DataColumn columnLRES_METH;
            private DataColumn columnLRES_LAB;
            private DataColumn columnLRES_CRED;
            private DataColumn columnTEST_STAT;
            private DataColumn columnFILE_FSET;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LRESDataTable()
            {
                this.TableName = "LRES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LRESDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected LRESDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            #region Properties

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LOCA_IDColumn
            {
                get
                {
                    return this.columnLOCA_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_TOPColumn
            {
                get
                {
                    return this.columnSAMP_TOP;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_REFColumn
            {
                get
                {
                    return this.columnSAMP_REF;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_TYPEColumn
            {
                get
                {
                    return this.columnSAMP_TYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SAMP_IDColumn
            {
                get
                {
                    return this.columnSAMP_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_REFColumn
            {
                get
                {
                    return this.columnSPEC_REF;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_DPTHColumn
            {
                get
                {
                    return this.columnSPEC_DPTH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_DESCColumn
            {
                get
                {
                    return this.columnSPEC_DESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SPEC_PREPColumn
            {
                get
                {
                    return this.columnSPEC_PREP;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_TESNColumn
            {
                get
                {
                    return this.columnLRES_TESN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_BDENColumn
            {
                get
                {
                    return this.columnLRES_BDEN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_DDENColumn
            {
                get
                {
                    return this.columnLRES_DDEN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_MCColumn
            {
                get
                {
                    return this.columnLRES_MC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_CONDColumn
            {
                get
                {
                    return this.columnLRES_COND;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_LRESColumn
            {
                get
                {
                    return this.columnLRES_LRES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_CDIAColumn
            {
                get
                {
                    return this.columnLRES_CDIA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_CLENColumn
            {
                get
                {
                    return this.columnLRES_CLEN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_TEMPColumn
            {
                get
                {
                    return this.columnLRES_TEMP;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_ELECColumn
            {
                get
                {
                    return this.columnLRES_ELEC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_PENTColumn
            {
                get
                {
                    return this.columnLRES_PENT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_WATColumn
            {
                get
                {
                    return this.columnLRES_WAT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_PARTColumn
            {
                get
                {
                    return this.columnLRES_PART;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_REMColumn
            {
                get
                {
                    return this.columnLRES_REM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_METHColumn
            {
                get
                {
                    return this.columnLRES_METH;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_LABColumn
            {
                get
                {
                    return this.columnLRES_LAB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LRES_CREDColumn
            {
                get
                {
                    return this.columnLRES_CRED;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TEST_STATColumn
            {
                get
                {
                    return this.columnTEST_STAT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FILE_FSETColumn
            {
                get
                {
                    return this.columnFILE_FSET;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LRESRow this[int index]
            {
                get
                {
                    return ((LRESRow)(this.Rows[index]));
                }
            }

            #endregion

            #region Events

            public event LRESRowChangeEventHandler LRESRowChanging;
            public event LRESRowChangeEventHandler LRESRowChanged;
            public event LRESRowChangeEventHandler LRESRowDeleting;
            public event LRESRowChangeEventHandler LRESRowDeleted;

            #endregion
            
            #region Methods
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLRESRow(LRESRow row)
            {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LRESRow AddLRESRow(string LOCA_ID, string SAMP_TOP, 
                    string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, 
                    string SPEC_DPTH, string SPEC_DESC, string SPEC_PREP, string LRES_TESN, 
                    string LRES_BDEN, string LRES_DDEN, string LRES_MC, string LRES_COND, string LRES_LRES, 
                    string LRES_CDIA, string LRES_CLEN, string LRES_TEMP, string LRES_ELEC, 
                    string LRES_PENT, string LRES_WAT, string LRES_PART, string LRES_REM, 
                    string LRES_METH, string LRES_LAB, string LRES_CRED, string TEST_STAT, 
                    string FILE_FSET)
            {
                LRESRow rowLRESRow = ((LRESRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        SPEC_DESC,
                        SPEC_PREP,
                        LRES_TESN,
                        LRES_BDEN,
                        LRES_DDEN,
                        LRES_MC,
                        LRES_COND,
                        LRES_LRES,
                        LRES_CDIA,
                        LRES_CLEN,
                        LRES_TEMP,
                        LRES_ELEC,
                        LRES_PENT,
                        LRES_WAT,
                        LRES_PART,
                        LRES_REM,
                        LRES_METH,
                        LRES_LAB,
                        LRES_CRED,
                        TEST_STAT,
                        FILE_FSET};
                rowLRESRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLRESRow);
                return rowLRESRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LRESRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH)
            {
                return ((LRESRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone()
            {
                LRESDataTable cln = ((LRESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance()
            {
                return new LRESDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars()
            {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnSAMP_TOP = base.Columns["SAMP_TOP"];
                this.columnSAMP_REF = base.Columns["SAMP_REF"];
                this.columnSAMP_TYPE = base.Columns["SAMP_TYPE"];
                this.columnSAMP_ID = base.Columns["SAMP_ID"];
                this.columnSPEC_REF = base.Columns["SPEC_REF"];
                this.columnSPEC_DPTH = base.Columns["SPEC_DPTH"];
                this.columnSPEC_DESC = base.Columns["SPEC_DESC"];
                this.columnSPEC_PREP = base.Columns["SPEC_PREP"];
                this.columnLRES_TESN = base.Columns["LRES_TESN"];
                this.columnLRES_BDEN = base.Columns["LRES_BDEN"];
                this.columnLRES_DDEN = base.Columns["LRES_DDEN"];
                this.columnLRES_MC = base.Columns["LRES_MC"];
                this.columnLRES_COND = base.Columns["LRES_COND"];
                this.columnLRES_LRES = base.Columns["LRES_LRES"];
                this.columnLRES_CDIA = base.Columns["LRES_CDIA"];
                this.columnLRES_CLEN = base.Columns["LRES_CLEN"];
                this.columnLRES_TEMP = base.Columns["LRES_TEMP"];
                this.columnLRES_ELEC = base.Columns["LRES_ELEC"];
                this.columnLRES_PENT = base.Columns["LRES_PENT"];
                this.columnLRES_WAT = base.Columns["LRES_WAT"];
                this.columnLRES_PART = base.Columns["LRES_PART"];
                this.columnLRES_REM = base.Columns["LRES_REM"];
                this.columnLRES_METH = base.Columns["LRES_METH"];
                this.columnLRES_LAB = base.Columns["LRES_LAB"];
                this.columnLRES_CRED = base.Columns["LRES_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass()
            {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new DataColumn("SAMP_TOP", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new DataColumn("SAMP_REF", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new DataColumn("SAMP_TYPE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new DataColumn("SAMP_ID", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new DataColumn("SPEC_REF", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new DataColumn("SPEC_DPTH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnSPEC_DESC = new DataColumn("SPEC_DESC", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new DataColumn("SPEC_PREP", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnLRES_TESN = new DataColumn("LRES_TESN", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_TESN);
                this.columnLRES_BDEN = new DataColumn("LRES_BDEN", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_BDEN);
                this.columnLRES_DDEN = new DataColumn("LRES_DDEN", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_DDEN);
                this.columnLRES_MC = new DataColumn("LRES_MC", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_MC);
                this.columnLRES_COND = new DataColumn("LRES_COND", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_COND);
                this.columnLRES_LRES = new DataColumn("LRES_LRES", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_LRES);
                this.columnLRES_CDIA = new DataColumn("LRES_CDIA", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_CDIA);
                this.columnLRES_CLEN = new DataColumn("LRES_CLEN", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_CLEN);
                this.columnLRES_TEMP = new DataColumn("LRES_TEMP", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_TEMP);
                this.columnLRES_ELEC = new DataColumn("LRES_ELEC", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_ELEC);
                this.columnLRES_PENT = new DataColumn("LRES_PENT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_PENT);
                this.columnLRES_WAT = new DataColumn("LRES_WAT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_WAT);
                this.columnLRES_PART = new DataColumn("LRES_PART", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_PART);
                this.columnLRES_REM = new DataColumn("LRES_REM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_REM);
                this.columnLRES_METH = new DataColumn("LRES_METH", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_METH);
                this.columnLRES_LAB = new DataColumn("LRES_LAB", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_LAB);
                this.columnLRES_CRED = new DataColumn("LRES_CRED", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLRES_CRED);
                this.columnTEST_STAT = new DataColumn("TEST_STAT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add(new UniqueConstraint("AGSfileKeyLRES", new DataColumn[] {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LRESRow NewLRESRow()
            {
                return ((LRESRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LRESRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType()
            {
                return typeof(AGSv4.LRESRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.LRESRowChanged != null))
                {
                    this.LRESRowChanged(this, new LRESRowChangeEvent(((LRESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.LRESRowChanging != null))
                {
                    this.LRESRowChanging(this, new LRESRowChangeEvent(((LRESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.LRESRowDeleted != null))
                {
                    this.LRESRowDeleted(this, new LRESRowChangeEvent(((LRESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.LRESRowDeleting != null))
                {
                    this.LRESRowDeleting(this, new LRESRowChangeEvent(((LRESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveLRESRow(LRESRow row)
            {
                this.Rows.Remove(row);
            }

            #endregion
        }
        #endregion
    }
}

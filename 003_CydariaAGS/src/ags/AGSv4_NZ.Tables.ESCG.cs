using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Cydaria.AGS.ags
{
    public partial class AGSv4_NZ : DataSet
    {
        public partial class ESCGDataTable : DataTable, IEnumerable
        {
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn ESCG_REMColumn
            {
                get { return this.columnESCG_REM; }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            public DataColumn ESCG_METHColumn
            {
                get { return this.columnESCG_METH; }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn ESCG_LABColumn
            {
                get { return this.columnESCG_LAB; }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            public DataColumn ESCG_CREDColumn
            {
                get { return this.columnESCG_CRED; }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            public DataColumn TEST_STATColumn
            {
                get { return this.columnTEST_STAT; }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn FILE_FSETColumn
            {
                get { return this.columnFILE_FSET; }
            }

            [Browsable(false)]
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public AGSv4_NZ.ESCGRow this[int index]
            {
                get { return ((AGSv4_NZ.ESCGRow)(this.Rows[index])); }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event AGSv4_NZ.ESCGRowChangeEventHandler ESCGRowChanging;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event AGSv4_NZ.ESCGRowChangeEventHandler ESCGRowChanged;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event AGSv4_NZ.ESCGRowChangeEventHandler ESCGRowDeleting;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event AGSv4_NZ.ESCGRowChangeEventHandler ESCGRowDeleted;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddESCGRow(AGSv4_NZ.ESCGRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public AGSv4_NZ.ESCGRow AddESCGRow(
              string LOCA_ID,
              string SAMP_TOP,
              string SAMP_REF,
              string SAMP_TYPE,
              string SAMP_ID,
              string SPEC_REF,
              string SPEC_DPTH,
              string SPEC_DESC,
              string SPEC_PREP,
              string ESCG_TYPE,
              string ESCG_CELL,
              string ESCG_COND,
              string ESCG_SDIA,
              string ESCG_HIGT,
              string ESCG_MCI,
              string ESCG_MCF,
              string ESCG_BDEN,
              string ESCG_BDEF,
              string ESCG_DDEN,
              string ESCG_PDEN,
              string ESCG_IVR,
              string ESCG_SATR,
              string ESCG_LOAD,
              string ESCG_DRAG,
              string ESCG_PPM,
              string ESCG_SPRS,
              string ESCG_SATM,
              string ESCG_SINC,
              string ESCG_SDIF,
              string ESCG_CELF,
              string ESCG_BACF,
              string ESCG_BVAL,
              string ESCG_SVOL,
              string ESCG_REM,
              string ESCG_METH,
              string ESCG_LAB,
              string ESCG_CRED,
              string TEST_STAT,
              string FILE_FSET)
            {
                AGSv4_NZ.ESCGRow escgRow = (AGSv4_NZ.ESCGRow)this.NewRow();
                object[] objArray = new object[39]
                {
          (object) LOCA_ID,
          (object) SAMP_TOP,
          (object) SAMP_REF,
          (object) SAMP_TYPE,
          (object) SAMP_ID,
          (object) SPEC_REF,
          (object) SPEC_DPTH,
          (object) SPEC_DESC,
          (object) SPEC_PREP,
          (object) ESCG_TYPE,
          (object) ESCG_CELL,
          (object) ESCG_COND,
          (object) ESCG_SDIA,
          (object) ESCG_HIGT,
          (object) ESCG_MCI,
          (object) ESCG_MCF,
          (object) ESCG_BDEN,
          (object) ESCG_BDEF,
          (object) ESCG_DDEN,
          (object) ESCG_PDEN,
          (object) ESCG_IVR,
          (object) ESCG_SATR,
          (object) ESCG_LOAD,
          (object) ESCG_DRAG,
          (object) ESCG_PPM,
          (object) ESCG_SPRS,
          (object) ESCG_SATM,
          (object) ESCG_SINC,
          (object) ESCG_SDIF,
          (object) ESCG_CELF,
          (object) ESCG_BACF,
          (object) ESCG_BVAL,
          (object) ESCG_SVOL,
          (object) ESCG_REM,
          (object) ESCG_METH,
          (object) ESCG_LAB,
          (object) ESCG_CRED,
          (object) TEST_STAT,
          (object) FILE_FSET
                };
                escgRow.ItemArray = objArray;
                this.Rows.Add((DataRow)escgRow);
                return escgRow;
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public AGSv4_NZ.ESCGRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTH(
              string LOCA_ID,
              string SAMP_TOP,
              string SAMP_REF,
              string SAMP_TYPE,
              string SAMP_ID,
              string SPEC_REF,
              string SPEC_DPTH)
            {
                return (AGSv4_NZ.ESCGRow)this.Rows.Find(new object[7]
                {
          (object) LOCA_ID,
          (object) SAMP_TOP,
          (object) SAMP_REF,
          (object) SAMP_TYPE,
          (object) SAMP_ID,
          (object) SPEC_REF,
          (object) SPEC_DPTH
                });
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            public override DataTable Clone()
            {
                AGSv4_NZ.ESCGDataTable escgDataTable = (AGSv4_NZ.ESCGDataTable)base.Clone();
                escgDataTable.InitVars();
                return (DataTable)escgDataTable;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            protected override DataTable CreateInstance()
            {
                return (DataTable)new AGSv4_NZ.ESCGDataTable();
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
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
                this.columnESCG_TYPE = base.Columns["ESCG_TYPE"];
                this.columnESCG_CELL = base.Columns["ESCG_CELL"];
                this.columnESCG_COND = base.Columns["ESCG_COND"];
                this.columnESCG_SDIA = base.Columns["ESCG_SDIA"];
                this.columnESCG_HIGT = base.Columns["ESCG_HIGT"];
                this.columnESCG_MCI = base.Columns["ESCG_MCI"];
                this.columnESCG_MCF = base.Columns["ESCG_MCF"];
                this.columnESCG_BDEN = base.Columns["ESCG_BDEN"];
                this.columnESCG_BDEF = base.Columns["ESCG_BDEF"];
                this.columnESCG_DDEN = base.Columns["ESCG_DDEN"];
                this.columnESCG_PDEN = base.Columns["ESCG_PDEN"];
                this.columnESCG_IVR = base.Columns["ESCG_IVR"];
                this.columnESCG_SATR = base.Columns["ESCG_SATR"];
                this.columnESCG_LOAD = base.Columns["ESCG_LOAD"];
                this.columnESCG_DRAG = base.Columns["ESCG_DRAG"];
                this.columnESCG_PPM = base.Columns["ESCG_PPM"];
                this.columnESCG_SPRS = base.Columns["ESCG_SPRS"];
                this.columnESCG_SATM = base.Columns["ESCG_SATM"];
                this.columnESCG_SINC = base.Columns["ESCG_SINC"];
                this.columnESCG_SDIF = base.Columns["ESCG_SDIF"];
                this.columnESCG_CELF = base.Columns["ESCG_CELF"];
                this.columnESCG_BACF = base.Columns["ESCG_BACF"];
                this.columnESCG_BVAL = base.Columns["ESCG_BVAL"];
                this.columnESCG_SVOL = base.Columns["ESCG_SVOL"];
                this.columnESCG_REM = base.Columns["ESCG_REM"];
                this.columnESCG_METH = base.Columns["ESCG_METH"];
                this.columnESCG_LAB = base.Columns["ESCG_LAB"];
                this.columnESCG_CRED = base.Columns["ESCG_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass()
            {
                this.columnLOCA_ID = new DataColumn("LOCA_ID", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new DataColumn("SAMP_TOP", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new DataColumn("SAMP_REF", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new DataColumn("SAMP_TYPE", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new DataColumn("SAMP_ID", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new DataColumn("SPEC_REF", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new DataColumn("SPEC_DPTH", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnSPEC_DESC = new DataColumn("SPEC_DESC", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnSPEC_PREP = new DataColumn("SPEC_PREP", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnESCG_TYPE = new DataColumn("ESCG_TYPE", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_TYPE);
                this.columnESCG_CELL = new DataColumn("ESCG_CELL", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_CELL);
                this.columnESCG_COND = new DataColumn("ESCG_COND", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_COND);
                this.columnESCG_SDIA = new DataColumn("ESCG_SDIA", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_SDIA);
                this.columnESCG_HIGT = new DataColumn("ESCG_HIGT", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_HIGT);
                this.columnESCG_MCI = new DataColumn("ESCG_MCI", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_MCI);
                this.columnESCG_MCF = new DataColumn("ESCG_MCF", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_MCF);
                this.columnESCG_BDEN = new DataColumn("ESCG_BDEN", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_BDEN);
                this.columnESCG_BDEF = new DataColumn("ESCG_BDEF", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_BDEF);
                this.columnESCG_DDEN = new DataColumn("ESCG_DDEN", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_DDEN);
                this.columnESCG_PDEN = new DataColumn("ESCG_PDEN", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_PDEN);
                this.columnESCG_IVR = new DataColumn("ESCG_IVR", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_IVR);
                this.columnESCG_SATR = new DataColumn("ESCG_SATR", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_SATR);
                this.columnESCG_LOAD = new DataColumn("ESCG_LOAD", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_LOAD);
                this.columnESCG_DRAG = new DataColumn("ESCG_DRAG", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_DRAG);
                this.columnESCG_PPM = new DataColumn("ESCG_PPM", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_PPM);
                this.columnESCG_SPRS = new DataColumn("ESCG_SPRS", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_SPRS);
                this.columnESCG_SATM = new DataColumn("ESCG_SATM", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_SATM);
                this.columnESCG_SINC = new DataColumn("ESCG_SINC", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_SINC);
                this.columnESCG_SDIF = new DataColumn("ESCG_SDIF", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_SDIF);
                this.columnESCG_CELF = new DataColumn("ESCG_CELF", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_CELF);
                this.columnESCG_BACF = new DataColumn("ESCG_BACF", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_BACF);
                this.columnESCG_BVAL = new DataColumn("ESCG_BVAL", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_BVAL);
                this.columnESCG_SVOL = new DataColumn("ESCG_SVOL", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_SVOL);
                this.columnESCG_REM = new DataColumn("ESCG_REM", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_REM);
                this.columnESCG_METH = new DataColumn("ESCG_METH", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_METH);
                this.columnESCG_LAB = new DataColumn("ESCG_LAB", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_LAB);
                this.columnESCG_CRED = new DataColumn("ESCG_CRED", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnESCG_CRED);
                this.columnTEST_STAT = new DataColumn("TEST_STAT", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new DataColumn("FILE_FSET", typeof(string), (string)null, MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                this.Constraints.Add((Constraint)new UniqueConstraint("AGSfileKeyESCG", new DataColumn[7]
                {
          this.columnLOCA_ID,
          this.columnSAMP_TOP,
          this.columnSAMP_REF,
          this.columnSAMP_TYPE,
          this.columnSAMP_ID,
          this.columnSPEC_REF,
          this.columnSPEC_DPTH
                }, true));
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            public AGSv4_NZ.ESCGRow NewESCGRow()
            {
                return (AGSv4_NZ.ESCGRow)this.NewRow();
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (DataRow)new AGSv4_NZ.ESCGRow(builder);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override Type GetRowType()
            {
                return typeof(AGSv4_NZ.ESCGRow);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.ESCGRowChanged == null)
                    return;
                this.ESCGRowChanged((object)this, new AGSv4_NZ.ESCGRowChangeEvent((AGSv4_NZ.ESCGRow)e.Row, e.Action));
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.ESCGRowChanging == null)
                    return;
                this.ESCGRowChanging((object)this, new AGSv4_NZ.ESCGRowChangeEvent((AGSv4_NZ.ESCGRow)e.Row, e.Action));
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.ESCGRowDeleted == null)
                    return;
                this.ESCGRowDeleted((object)this, new AGSv4_NZ.ESCGRowChangeEvent((AGSv4_NZ.ESCGRow)e.Row, e.Action));
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.ESCGRowDeleting == null)
                    return;
                this.ESCGRowDeleting((object)this, new AGSv4_NZ.ESCGRowChangeEvent((AGSv4_NZ.ESCGRow)e.Row, e.Action));
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveESCGRow(AGSv4_NZ.ESCGRow row)
            {
                this.Rows.Remove((DataRow)row);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                XmlSchemaComplexType complexType = new XmlSchemaComplexType();
                XmlSchemaSequence schemaSequence = new XmlSchemaSequence();
                AGSv4_NZ agSv4Nz = new AGSv4_NZ();
                XmlSchemaAny xmlSchemaAny1 = new XmlSchemaAny();
                xmlSchemaAny1.Namespace = "http://www.w3.org/2001/XMLSchema";
                xmlSchemaAny1.MinOccurs = new Decimal(0);
                xmlSchemaAny1.MaxOccurs = Decimal.MaxValue;
                xmlSchemaAny1.ProcessContents = XmlSchemaContentProcessing.Lax;
                schemaSequence.Items.Add((XmlSchemaObject)xmlSchemaAny1);
                XmlSchemaAny xmlSchemaAny2 = new XmlSchemaAny();
                xmlSchemaAny2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                xmlSchemaAny2.MinOccurs = new Decimal(1);
                xmlSchemaAny2.ProcessContents = XmlSchemaContentProcessing.Lax;
                schemaSequence.Items.Add((XmlSchemaObject)xmlSchemaAny2);
                XmlSchemaAttribute schemaAttribute1 = new XmlSchemaAttribute();
                schemaAttribute1.Name = "namespace";
                schemaAttribute1.FixedValue = agSv4Nz.Namespace;
                complexType.Attributes.Add((XmlSchemaObject)schemaAttribute1);
                XmlSchemaAttribute schemaAttribute2 = new XmlSchemaAttribute();
                schemaAttribute2.Name = "tableTypeName";
                schemaAttribute2.FixedValue = "ESCGDataTable";
                complexType.Attributes.Add((XmlSchemaObject)schemaAttribute2);
                complexType.Particle = (XmlSchemaParticle)schemaSequence;
                XmlSchema schemaSerializable = agSv4Nz.GetSchemaSerializable();
                if (xs.Contains(schemaSerializable.TargetNamespace))
                {
                    MemoryStream memoryStream1 = new MemoryStream();
                    MemoryStream memoryStream2 = new MemoryStream();
                    try
                    {
                        XmlSchema xmlSchema = (XmlSchema)null;
                        schemaSerializable.Write((Stream)memoryStream1);
                        IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            xmlSchema = (XmlSchema)enumerator.Current;
                            memoryStream2.SetLength(0L);
                            xmlSchema.Write((Stream)memoryStream2);
                            if (memoryStream1.Length == memoryStream2.Length)
                            {
                                memoryStream1.Position = 0L;
                                memoryStream2.Position = 0L;
                                while (memoryStream1.Position != memoryStream1.Length && (int)memoryStream1.ReadByte() == (int)memoryStream2.ReadByte())
                                    ;
                                if (memoryStream1.Position == memoryStream1.Length)
                                    return complexType;
                            }
                        }
                    }
                    finally
                    {
                        memoryStream1?.Close();
                        memoryStream2?.Close();
                    }
                }
                xs.Add(schemaSerializable);
                return complexType;
            }
        }
    }
}

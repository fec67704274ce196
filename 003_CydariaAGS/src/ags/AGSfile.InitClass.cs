using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Data;
using System.Xml;

namespace Cydaria.AGS.ags
{
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSfile")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AGSfile : DataSet
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass()
        {
            DataSetName = "AGSfile";
            Prefix = "";
            Namespace = "http://tempuri.org/AGSfile.xsd";
            Locale = new System.Globalization.CultureInfo("en-US");
            EnforceConstraints = true;
            SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tablePROJ = new PROJDataTable();
            base.Tables.Add(tablePROJ);
            this.tableABBR = new ABBRDataTable();
            base.Tables.Add(tableABBR);
            this.tableCBRG = new CBRGDataTable();
            base.Tables.Add(tableCBRG);
            this.tableCBRT = new CBRTDataTable();
            base.Tables.Add(tableCBRT);
            this.tableCDIA = new CDIADataTable();
            base.Tables.Add(tableCDIA);
            this.tableCLSS = new CLSSDataTable();
            base.Tables.Add(tableCLSS);
            this.tableCMPG = new CMPGDataTable();
            base.Tables.Add(tableCMPG);
            this.tableCMPT = new CMPTDataTable();
            base.Tables.Add(tableCMPT);
            this.tableCNMT = new CNMTDataTable();
            base.Tables.Add(tableCNMT);
            this.tableCODE = new CODEDataTable();
            base.Tables.Add(tableCODE);
            this.tableCONG = new CONGDataTable();
            base.Tables.Add(tableCONG);
            this.tableCONS = new CONSDataTable();
            base.Tables.Add(tableCONS);
            this.tableCORE = new COREDataTable();
            base.Tables.Add(tableCORE);
            this.tableDETL = new DETLDataTable();
            base.Tables.Add(tableDETL);
            this.tableDICT = new DICTDataTable();
            base.Tables.Add(tableDICT);
            this.tableDISC = new DISCDataTable();
            base.Tables.Add(tableDISC);
            this.tableDPRB = new DPRBDataTable();
            base.Tables.Add(tableDPRB);
            this.tableDPRG = new DPRGDataTable();
            base.Tables.Add(tableDPRG);
            this.tableDREM = new DREMDataTable();
            base.Tables.Add(tableDREM);
            this.tableFILE = new FILEDataTable();
            base.Tables.Add(tableFILE);
            this.tableFLSH = new FLSHDataTable();
            base.Tables.Add(tableFLSH);
            this.tableFRAC = new FRACDataTable();
            base.Tables.Add(tableFRAC);
            this.tableGEOL = new GEOLDataTable();
            base.Tables.Add(tableGEOL);
            this.tableHDIA = new HDIADataTable();
            base.Tables.Add(tableHDIA);
            this.tableHOLE = new HOLEDataTable();
            base.Tables.Add(tableHOLE);
            this.tableICBR = new ICBRDataTable();
            base.Tables.Add(tableICBR);
            this.tableIDEN = new IDENDataTable();
            base.Tables.Add(tableIDEN);
            this.tableIPRM = new IPRMDataTable();
            base.Tables.Add(tableIPRM);
            this.tableIRDX = new IRDXDataTable();
            base.Tables.Add(tableIRDX);
            this.tableIRES = new IRESDataTable();
            base.Tables.Add(tableIRES);
            this.tableISPT = new ISPTDataTable();
            base.Tables.Add(tableISPT);
            this.tableIVAN = new IVANDataTable();
            base.Tables.Add(tableIVAN);
            this.tableMCVG = new MCVGDataTable();
            base.Tables.Add(tableMCVG);
            this.tableMCVT = new MCVTDataTable();
            base.Tables.Add(tableMCVT);
            this.tablePTIM = new PTIMDataTable();
            base.Tables.Add(tablePTIM);
            this.tablePTST = new PTSTDataTable();
            base.Tables.Add(tablePTST);
            this.tablePUMP = new PUMPDataTable();
            base.Tables.Add(tablePUMP);
            this.tableRELD = new RELDDataTable();
            base.Tables.Add(tableRELD);
            this.tableROCK = new ROCKDataTable();
            base.Tables.Add(tableROCK);
            this.tableSAMP = new SAMPDataTable();
            base.Tables.Add(tableSAMP);
            this.tableSHBG = new SHBGDataTable();
            base.Tables.Add(tableSHBG);
            this.tableSHBT = new SHBTDataTable();
            base.Tables.Add(tableSHBT);
            this.tableSUCT = new SUCTDataTable();
            base.Tables.Add(tableSUCT);
            this.tableTNPC = new TNPCDataTable();
            base.Tables.Add(tableTNPC);
            this.tableTRIG = new TRIGDataTable();
            base.Tables.Add(tableTRIG);
            this.tableTRIX = new TRIXDataTable();
            base.Tables.Add(tableTRIX);
            this.tableUNIT = new UNITDataTable();
            base.Tables.Add(tableUNIT);
            this.tableWETH = new WETHDataTable();
            base.Tables.Add(tableWETH);
            this.tableWSTK = new WSTKDataTable();
            base.Tables.Add(tableWSTK);
            this.tableUNITS_STORE = new UNITS_STOREDataTable();
            base.Tables.Add(tableUNITS_STORE);
            this.tableLINE_REFERENCE = new LINE_REFERENCEDataTable();
            base.Tables.Add(tableLINE_REFERENCE);
            this.tableABBR_PICKLIST = new ABBR_PICKLISTDataTable();
            base.Tables.Add(tableABBR_PICKLIST);
            this.tableCODE_PICKLIST = new CODE_PICKLISTDataTable();
            base.Tables.Add(tableCODE_PICKLIST);
            this.tableGROUP_ORDER = new GROUP_ORDERDataTable();
            base.Tables.Add(tableGROUP_ORDER);
            this.tableNO_UNITS = new NO_UNITSDataTable();
            base.Tables.Add(tableNO_UNITS);
            this.tableEXTRA_UNITS = new EXTRA_UNITSDataTable();
            base.Tables.Add(tableEXTRA_UNITS);
            System.Data.ForeignKeyConstraint fkc;
            fkc = new System.Data.ForeignKeyConstraint("CBRGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCBRG.HOLE_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SPEC_DPTHColumn,
                        this.tableCBRG.SPEC_REFColumn});
            this.tableCBRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CBRTCBRG", new System.Data.DataColumn[] {
                        this.tableCBRG.HOLE_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SPEC_DPTHColumn,
                        this.tableCBRG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCBRT.HOLE_IDColumn,
                        this.tableCBRT.SAMP_TOPColumn,
                        this.tableCBRT.SAMP_REFColumn,
                        this.tableCBRT.SAMP_TYPEColumn,
                        this.tableCBRT.SPEC_DPTHColumn,
                        this.tableCBRT.SPEC_REFColumn});
            this.tableCBRT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CDIAHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCDIA.HOLE_IDColumn});
            this.tableCDIA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CLSSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.HOLE_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn}, new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn});
            this.tableCLSS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CMPGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCMPG.HOLE_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.SPEC_REFColumn});
            this.tableCMPG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CMPTCMPG", new System.Data.DataColumn[] {
                        this.tableCMPG.HOLE_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCMPT.HOLE_IDColumn,
                        this.tableCMPT.SAMP_TOPColumn,
                        this.tableCMPT.SAMP_REFColumn,
                        this.tableCMPT.SAMP_TYPEColumn,
                        this.tableCMPT.SPEC_DPTHColumn,
                        this.tableCMPT.SPEC_REFColumn});
            this.tableCMPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CNMTCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCNMT.HOLE_IDColumn,
                        this.tableCNMT.SAMP_TOPColumn,
                        this.tableCNMT.SAMP_REFColumn,
                        this.tableCNMT.SAMP_TYPEColumn,
                        this.tableCNMT.SPEC_DPTHColumn,
                        this.tableCNMT.SPEC_REFColumn});
            this.tableCNMT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CONGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCONG.HOLE_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SPEC_DPTHColumn,
                        this.tableCONG.SPEC_REFColumn});
            this.tableCONG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("CONSCONG", new System.Data.DataColumn[] {
                        this.tableCONG.HOLE_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SPEC_DPTHColumn,
                        this.tableCONG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCONS.HOLE_IDColumn,
                        this.tableCONS.SAMP_TOPColumn,
                        this.tableCONS.SAMP_REFColumn,
                        this.tableCONS.SAMP_TYPEColumn,
                        this.tableCONS.SPEC_DPTHColumn,
                        this.tableCONS.SPEC_REFColumn});
            this.tableCONS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("COREHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCORE.HOLE_IDColumn});
            this.tableCORE.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DETLHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDETL.HOLE_IDColumn});
            this.tableDETL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DISCHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDISC.HOLE_IDColumn});
            this.tableDISC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DPRBDPRG", new System.Data.DataColumn[] {
                        this.tableDPRG.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDPRB.HOLE_IDColumn});
            this.tableDPRB.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DPRGHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDPRG.HOLE_IDColumn});
            this.tableDPRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DREMHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDREM.HOLE_IDColumn});
            this.tableDREM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("FLSHHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFLSH.HOLE_IDColumn});
            this.tableFLSH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("FRACHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFRAC.HOLE_IDColumn});
            this.tableFRAC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("GEOLHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGEOL.HOLE_IDColumn});
            this.tableGEOL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("HDIAHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHDIA.HOLE_IDColumn});
            this.tableHDIA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ICBRHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableICBR.HOLE_IDColumn});
            this.tableICBR.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IDENHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIDEN.HOLE_IDColumn});
            this.tableIDEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IPRMHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPRM.HOLE_IDColumn});
            this.tableIPRM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IRDXHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRDX.HOLE_IDColumn});
            this.tableIRDX.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IRESHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRES.HOLE_IDColumn});
            this.tableIRES.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ISPTHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableISPT.HOLE_IDColumn});
            this.tableISPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IVANHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIVAN.HOLE_IDColumn});
            this.tableIVAN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("MCVGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableMCVG.HOLE_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SPEC_DPTHColumn,
                        this.tableMCVG.SPEC_REFColumn});
            this.tableMCVG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("MCVTMCVG", new System.Data.DataColumn[] {
                        this.tableMCVG.HOLE_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SPEC_DPTHColumn,
                        this.tableMCVG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableMCVT.HOLE_IDColumn,
                        this.tableMCVT.SAMP_TOPColumn,
                        this.tableMCVT.SAMP_REFColumn,
                        this.tableMCVT.SAMP_TYPEColumn,
                        this.tableMCVT.SPEC_DPTHColumn,
                        this.tableMCVT.SPEC_REFColumn});
            this.tableMCVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("PTIMHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePTIM.HOLE_IDColumn});
            this.tablePTIM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("PTSTCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tablePTST.HOLE_IDColumn,
                        this.tablePTST.SAMP_TOPColumn,
                        this.tablePTST.SAMP_REFColumn,
                        this.tablePTST.SAMP_TYPEColumn,
                        this.tablePTST.SPEC_DPTHColumn,
                        this.tablePTST.SPEC_REFColumn});
            this.tablePTST.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("PUMPHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePUMP.HOLE_IDColumn});
            this.tablePUMP.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RELDCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableRELD.HOLE_IDColumn,
                        this.tableRELD.SAMP_TOPColumn,
                        this.tableRELD.SAMP_REFColumn,
                        this.tableRELD.SAMP_TYPEColumn,
                        this.tableRELD.SPEC_DPTHColumn,
                        this.tableRELD.SPEC_REFColumn});
            this.tableRELD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ROCKCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableROCK.HOLE_IDColumn,
                        this.tableROCK.SAMP_TOPColumn,
                        this.tableROCK.SAMP_REFColumn,
                        this.tableROCK.SAMP_TYPEColumn,
                        this.tableROCK.SPEC_DPTHColumn,
                        this.tableROCK.SPEC_REFColumn});
            this.tableROCK.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SAMPHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSAMP.HOLE_IDColumn});
            this.tableSAMP.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SHBGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableSHBG.HOLE_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SPEC_DPTHColumn,
                        this.tableSHBG.SPEC_REFColumn});
            this.tableSHBG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SHBTSHBG", new System.Data.DataColumn[] {
                        this.tableSHBG.HOLE_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SPEC_DPTHColumn,
                        this.tableSHBG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableSHBT.HOLE_IDColumn,
                        this.tableSHBT.SAMP_TOPColumn,
                        this.tableSHBT.SAMP_REFColumn,
                        this.tableSHBT.SAMP_TYPEColumn,
                        this.tableSHBT.SPEC_DPTHColumn,
                        this.tableSHBT.SPEC_REFColumn});
            this.tableSHBT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SUCTCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableSUCT.HOLE_IDColumn,
                        this.tableSUCT.SAMP_TOPColumn,
                        this.tableSUCT.SAMP_REFColumn,
                        this.tableSUCT.SAMP_TYPEColumn,
                        this.tableSUCT.SPEC_DPTHColumn,
                        this.tableSUCT.SPEC_REFColumn});
            this.tableSUCT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("TNPCCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableTNPC.HOLE_IDColumn,
                        this.tableTNPC.SAMP_TOPColumn,
                        this.tableTNPC.SAMP_REFColumn,
                        this.tableTNPC.SAMP_TYPEColumn,
                        this.tableTNPC.SPEC_DPTHColumn,
                        this.tableTNPC.SPEC_REFColumn});
            this.tableTNPC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("TRIGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableTRIG.HOLE_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SPEC_DPTHColumn,
                        this.tableTRIG.SPEC_REFColumn});
            this.tableTRIG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("TRIXTRIG", new System.Data.DataColumn[] {
                        this.tableTRIG.HOLE_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SPEC_DPTHColumn,
                        this.tableTRIG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableTRIX.HOLE_IDColumn,
                        this.tableTRIX.SAMP_TOPColumn,
                        this.tableTRIX.SAMP_REFColumn,
                        this.tableTRIX.SAMP_TYPEColumn,
                        this.tableTRIX.SPEC_DPTHColumn,
                        this.tableTRIX.SPEC_REFColumn});
            this.tableTRIX.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("WETHHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWETH.HOLE_IDColumn});
            this.tableWETH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("WSTKHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWSTK.HOLE_IDColumn});
            this.tableWSTK.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            this.relationCBRGCLSS = new System.Data.DataRelation("CBRGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCBRG.HOLE_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SPEC_DPTHColumn,
                        this.tableCBRG.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationCBRGCLSS);
            this.relationCBRTCBRG = new System.Data.DataRelation("CBRTCBRG", new System.Data.DataColumn[] {
                        this.tableCBRG.HOLE_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SPEC_DPTHColumn,
                        this.tableCBRG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCBRT.HOLE_IDColumn,
                        this.tableCBRT.SAMP_TOPColumn,
                        this.tableCBRT.SAMP_REFColumn,
                        this.tableCBRT.SAMP_TYPEColumn,
                        this.tableCBRT.SPEC_DPTHColumn,
                        this.tableCBRT.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationCBRTCBRG);
            this.relationCDIAHOLE = new System.Data.DataRelation("CDIAHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCDIA.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationCDIAHOLE);
            this.relationCLSSSAMP = new System.Data.DataRelation("CLSSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.HOLE_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn}, new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn}, false);
            this.Relations.Add(this.relationCLSSSAMP);
            this.relationCMPGCLSS = new System.Data.DataRelation("CMPGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCMPG.HOLE_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationCMPGCLSS);
            this.relationCMPTCMPG = new System.Data.DataRelation("CMPTCMPG", new System.Data.DataColumn[] {
                        this.tableCMPG.HOLE_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCMPT.HOLE_IDColumn,
                        this.tableCMPT.SAMP_TOPColumn,
                        this.tableCMPT.SAMP_REFColumn,
                        this.tableCMPT.SAMP_TYPEColumn,
                        this.tableCMPT.SPEC_DPTHColumn,
                        this.tableCMPT.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationCMPTCMPG);
            this.relationCNMTCLSS = new System.Data.DataRelation("CNMTCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCNMT.HOLE_IDColumn,
                        this.tableCNMT.SAMP_TOPColumn,
                        this.tableCNMT.SAMP_REFColumn,
                        this.tableCNMT.SAMP_TYPEColumn,
                        this.tableCNMT.SPEC_DPTHColumn,
                        this.tableCNMT.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationCNMTCLSS);
            this.relationCONGCLSS = new System.Data.DataRelation("CONGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCONG.HOLE_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SPEC_DPTHColumn,
                        this.tableCONG.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationCONGCLSS);
            this.relationCONSCONG = new System.Data.DataRelation("CONSCONG", new System.Data.DataColumn[] {
                        this.tableCONG.HOLE_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SPEC_DPTHColumn,
                        this.tableCONG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableCONS.HOLE_IDColumn,
                        this.tableCONS.SAMP_TOPColumn,
                        this.tableCONS.SAMP_REFColumn,
                        this.tableCONS.SAMP_TYPEColumn,
                        this.tableCONS.SPEC_DPTHColumn,
                        this.tableCONS.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationCONSCONG);
            this.relationCOREHOLE = new System.Data.DataRelation("COREHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCORE.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationCOREHOLE);
            this.relationDETLHOLE = new System.Data.DataRelation("DETLHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDETL.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationDETLHOLE);
            this.relationDISCHOLE = new System.Data.DataRelation("DISCHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDISC.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationDISCHOLE);
            this.relationDPRBDPRG = new System.Data.DataRelation("DPRBDPRG", new System.Data.DataColumn[] {
                        this.tableDPRG.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDPRB.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationDPRBDPRG);
            this.relationDPRGHOLE = new System.Data.DataRelation("DPRGHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDPRG.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationDPRGHOLE);
            this.relationDREMHOLE = new System.Data.DataRelation("DREMHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDREM.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationDREMHOLE);
            this.relationFLSHHOLE = new System.Data.DataRelation("FLSHHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFLSH.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationFLSHHOLE);
            this.relationFRACHOLE = new System.Data.DataRelation("FRACHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFRAC.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationFRACHOLE);
            this.relationGEOLHOLE = new System.Data.DataRelation("GEOLHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGEOL.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationGEOLHOLE);
            this.relationHDIAHOLE = new System.Data.DataRelation("HDIAHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHDIA.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationHDIAHOLE);
            this.relationICBRHOLE = new System.Data.DataRelation("ICBRHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableICBR.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationICBRHOLE);
            this.relationIDENHOLE = new System.Data.DataRelation("IDENHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIDEN.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationIDENHOLE);
            this.relationIPRMHOLE = new System.Data.DataRelation("IPRMHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPRM.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationIPRMHOLE);
            this.relationIRDXHOLE = new System.Data.DataRelation("IRDXHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRDX.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationIRDXHOLE);
            this.relationIRESHOLE = new System.Data.DataRelation("IRESHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRES.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationIRESHOLE);
            this.relationISPTHOLE = new System.Data.DataRelation("ISPTHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableISPT.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationISPTHOLE);
            this.relationIVANHOLE = new System.Data.DataRelation("IVANHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIVAN.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationIVANHOLE);
            this.relationMCVGCLSS = new System.Data.DataRelation("MCVGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableMCVG.HOLE_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SPEC_DPTHColumn,
                        this.tableMCVG.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationMCVGCLSS);
            this.relationMCVTMCVG = new System.Data.DataRelation("MCVTMCVG", new System.Data.DataColumn[] {
                        this.tableMCVG.HOLE_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SPEC_DPTHColumn,
                        this.tableMCVG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableMCVT.HOLE_IDColumn,
                        this.tableMCVT.SAMP_TOPColumn,
                        this.tableMCVT.SAMP_REFColumn,
                        this.tableMCVT.SAMP_TYPEColumn,
                        this.tableMCVT.SPEC_DPTHColumn,
                        this.tableMCVT.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationMCVTMCVG);
            this.relationPTIMHOLE = new System.Data.DataRelation("PTIMHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePTIM.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationPTIMHOLE);
            this.relationPTSTCLSS = new System.Data.DataRelation("PTSTCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tablePTST.HOLE_IDColumn,
                        this.tablePTST.SAMP_TOPColumn,
                        this.tablePTST.SAMP_REFColumn,
                        this.tablePTST.SAMP_TYPEColumn,
                        this.tablePTST.SPEC_DPTHColumn,
                        this.tablePTST.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationPTSTCLSS);
            this.relationPUMPHOLE = new System.Data.DataRelation("PUMPHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePUMP.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationPUMPHOLE);
            this.relationRELDCLSS = new System.Data.DataRelation("RELDCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableRELD.HOLE_IDColumn,
                        this.tableRELD.SAMP_TOPColumn,
                        this.tableRELD.SAMP_REFColumn,
                        this.tableRELD.SAMP_TYPEColumn,
                        this.tableRELD.SPEC_DPTHColumn,
                        this.tableRELD.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationRELDCLSS);
            this.relationROCKCLSS = new System.Data.DataRelation("ROCKCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableROCK.HOLE_IDColumn,
                        this.tableROCK.SAMP_TOPColumn,
                        this.tableROCK.SAMP_REFColumn,
                        this.tableROCK.SAMP_TYPEColumn,
                        this.tableROCK.SPEC_DPTHColumn,
                        this.tableROCK.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationROCKCLSS);
            this.relationSAMPHOLE = new System.Data.DataRelation("SAMPHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSAMP.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationSAMPHOLE);
            this.relationSHBGCLSS = new System.Data.DataRelation("SHBGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableSHBG.HOLE_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SPEC_DPTHColumn,
                        this.tableSHBG.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationSHBGCLSS);
            this.relationSHBTSHBG = new System.Data.DataRelation("SHBTSHBG", new System.Data.DataColumn[] {
                        this.tableSHBG.HOLE_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SPEC_DPTHColumn,
                        this.tableSHBG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableSHBT.HOLE_IDColumn,
                        this.tableSHBT.SAMP_TOPColumn,
                        this.tableSHBT.SAMP_REFColumn,
                        this.tableSHBT.SAMP_TYPEColumn,
                        this.tableSHBT.SPEC_DPTHColumn,
                        this.tableSHBT.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationSHBTSHBG);
            this.relationSUCTCLSS = new System.Data.DataRelation("SUCTCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableSUCT.HOLE_IDColumn,
                        this.tableSUCT.SAMP_TOPColumn,
                        this.tableSUCT.SAMP_REFColumn,
                        this.tableSUCT.SAMP_TYPEColumn,
                        this.tableSUCT.SPEC_DPTHColumn,
                        this.tableSUCT.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationSUCTCLSS);
            this.relationTNPCCLSS = new System.Data.DataRelation("TNPCCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableTNPC.HOLE_IDColumn,
                        this.tableTNPC.SAMP_TOPColumn,
                        this.tableTNPC.SAMP_REFColumn,
                        this.tableTNPC.SAMP_TYPEColumn,
                        this.tableTNPC.SPEC_DPTHColumn,
                        this.tableTNPC.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationTNPCCLSS);
            this.relationTRIGCLSS = new System.Data.DataRelation("TRIGCLSS", new System.Data.DataColumn[] {
                        this.tableCLSS.HOLE_IDColumn,
                        this.tableCLSS.SAMP_TOPColumn,
                        this.tableCLSS.SAMP_REFColumn,
                        this.tableCLSS.SAMP_TYPEColumn,
                        this.tableCLSS.SPEC_DPTHColumn,
                        this.tableCLSS.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableTRIG.HOLE_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SPEC_DPTHColumn,
                        this.tableTRIG.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationTRIGCLSS);
            this.relationTRIXTRIG = new System.Data.DataRelation("TRIXTRIG", new System.Data.DataColumn[] {
                        this.tableTRIG.HOLE_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SPEC_DPTHColumn,
                        this.tableTRIG.SPEC_REFColumn}, new System.Data.DataColumn[] {
                        this.tableTRIX.HOLE_IDColumn,
                        this.tableTRIX.SAMP_TOPColumn,
                        this.tableTRIX.SAMP_REFColumn,
                        this.tableTRIX.SAMP_TYPEColumn,
                        this.tableTRIX.SPEC_DPTHColumn,
                        this.tableTRIX.SPEC_REFColumn}, false);
            this.Relations.Add(this.relationTRIXTRIG);
            this.relationWETHHOLE = new System.Data.DataRelation("WETHHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWETH.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationWETHHOLE);
            this.relationWSTKHOLE = new System.Data.DataRelation("WSTKHOLE", new System.Data.DataColumn[] {
                        this.tableHOLE.HOLE_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWSTK.HOLE_IDColumn}, false);
            this.Relations.Add(this.relationWSTKHOLE);
        }
    }
}

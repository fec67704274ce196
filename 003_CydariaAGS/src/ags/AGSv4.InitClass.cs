namespace Cydaria.AGS.ags {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AGSv4 : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "AGSv4";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/AGSv4.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableUNIT_STORE = new UNIT_STOREDataTable();
            base.Tables.Add(this.tableUNIT_STORE);
            this.tableAAVT = new AAVTDataTable();
            base.Tables.Add(this.tableAAVT);
            this.tableABBR = new ABBRDataTable();
            base.Tables.Add(this.tableABBR);
            this.tableACVT = new ACVTDataTable();
            base.Tables.Add(this.tableACVT);
            this.tableAELO = new AELODataTable();
            base.Tables.Add(this.tableAELO);
            this.tableAFLK = new AFLKDataTable();
            base.Tables.Add(this.tableAFLK);
            this.tableAIVT = new AIVTDataTable();
            base.Tables.Add(this.tableAIVT);
            this.tableALOS = new ALOSDataTable();
            base.Tables.Add(this.tableALOS);
            this.tableAPSV = new APSVDataTable();
            base.Tables.Add(this.tableAPSV);
            this.tableARTW = new ARTWDataTable();
            base.Tables.Add(this.tableARTW);
            this.tableASDI = new ASDIDataTable();
            base.Tables.Add(this.tableASDI);
            this.tableASNS = new ASNSDataTable();
            base.Tables.Add(this.tableASNS);
            this.tableAWAD = new AWADDataTable();
            base.Tables.Add(this.tableAWAD);
            this.tableBKFL = new BKFLDataTable();
            base.Tables.Add(this.tableBKFL);
            this.tableCBRG = new CBRGDataTable();
            base.Tables.Add(this.tableCBRG);
            this.tableCBRT = new CBRTDataTable();
            base.Tables.Add(this.tableCBRT);
            this.tableCDIA = new CDIADataTable();
            base.Tables.Add(this.tableCDIA);
            this.tableCHIS = new CHISDataTable();
            base.Tables.Add(this.tableCHIS);
            this.tableCHOC = new CHOCDataTable();
            base.Tables.Add(this.tableCHOC);
            this.tableCMPG = new CMPGDataTable();
            base.Tables.Add(this.tableCMPG);
            this.tableCMPT = new CMPTDataTable();
            base.Tables.Add(this.tableCMPT);
            this.tableCONG = new CONGDataTable();
            base.Tables.Add(this.tableCONG);
            this.tableCONS = new CONSDataTable();
            base.Tables.Add(this.tableCONS);
            this.tableCORE = new COREDataTable();
            base.Tables.Add(this.tableCORE);
            this.tableDCPG = new DCPGDataTable();
            base.Tables.Add(this.tableDCPG);
            this.tableDCPT = new DCPTDataTable();
            base.Tables.Add(this.tableDCPT);
            this.tableDETL = new DETLDataTable();
            base.Tables.Add(this.tableDETL);
            this.tableDICT = new DICTDataTable();
            base.Tables.Add(this.tableDICT);
            this.tableDISC = new DISCDataTable();
            base.Tables.Add(this.tableDISC);
            this.tableDOBS = new DOBSDataTable();
            base.Tables.Add(this.tableDOBS);
            this.tableDPRB = new DPRBDataTable();
            base.Tables.Add(this.tableDPRB);
            this.tableDPRG = new DPRGDataTable();
            base.Tables.Add(this.tableDPRG);
            this.tableDREM = new DREMDataTable();
            base.Tables.Add(this.tableDREM);
            this.tableERES = new ERESDataTable();
            base.Tables.Add(this.tableERES);
            this.tableESCG = new ESCGDataTable();
            base.Tables.Add(this.tableESCG);
            this.tableESCT = new ESCTDataTable();
            base.Tables.Add(this.tableESCT);
            this.tableFILE = new FILEDataTable();
            base.Tables.Add(this.tableFILE);
            this.tableFLSH = new FLSHDataTable();
            base.Tables.Add(this.tableFLSH);
            this.tableFRAC = new FRACDataTable();
            base.Tables.Add(this.tableFRAC);
            this.tableFRST = new FRSTDataTable();
            base.Tables.Add(this.tableFRST);
            this.tableGCHM = new GCHMDataTable();
            base.Tables.Add(this.tableGCHM);
            this.tableGEOL = new GEOLDataTable();
            base.Tables.Add(this.tableGEOL);
            this.tableGRAG = new GRAGDataTable();
            base.Tables.Add(this.tableGRAG);
            this.tableGRAT = new GRATDataTable();
            base.Tables.Add(this.tableGRAT);
            this.tableHDIA = new HDIADataTable();
            base.Tables.Add(this.tableHDIA);
            this.tableHDPH = new HDPHDataTable();
            base.Tables.Add(this.tableHDPH);
            this.tableICBR = new ICBRDataTable();
            base.Tables.Add(this.tableICBR);
            this.tableIDEN = new IDENDataTable();
            base.Tables.Add(this.tableIDEN);
            this.tableIFID = new IFIDDataTable();
            base.Tables.Add(this.tableIFID);
            this.tableIPEN = new IPENDataTable();
            base.Tables.Add(this.tableIPEN);
            this.tableIPID = new IPIDDataTable();
            base.Tables.Add(this.tableIPID);
            this.tableIPRG = new IPRGDataTable();
            base.Tables.Add(this.tableIPRG);
            this.tableIPRT = new IPRTDataTable();
            base.Tables.Add(this.tableIPRT);
            this.tableIRDX = new IRDXDataTable();
            base.Tables.Add(this.tableIRDX);
            this.tableIRES = new IRESDataTable();
            base.Tables.Add(this.tableIRES);
            this.tableISAG = new ISAGDataTable();
            base.Tables.Add(this.tableISAG);
            this.tableISAT = new ISATDataTable();
            base.Tables.Add(this.tableISAT);
            this.tableISPT = new ISPTDataTable();
            base.Tables.Add(this.tableISPT);
            this.tableIVAN = new IVANDataTable();
            base.Tables.Add(this.tableIVAN);
            this.tableLBSG = new LBSGDataTable();
            base.Tables.Add(this.tableLBSG);
            this.tableLBST = new LBSTDataTable();
            base.Tables.Add(this.tableLBST);
            this.tableLDEN = new LDENDataTable();
            base.Tables.Add(this.tableLDEN);
            this.tableLLIN = new LLINDataTable();
            base.Tables.Add(this.tableLLIN);
            this.tableLLPL = new LLPLDataTable();
            base.Tables.Add(this.tableLLPL);
            this.tableLNMC = new LNMCDataTable();
            base.Tables.Add(this.tableLNMC);
            this.tableLOCA = new LOCADataTable();
            base.Tables.Add(this.tableLOCA);
            this.tableLPDN = new LPDNDataTable();
            base.Tables.Add(this.tableLPDN);
            this.tableLPEN = new LPENDataTable();
            base.Tables.Add(this.tableLPEN);
            this.tableLRES = new LRESDataTable();
            base.Tables.Add(this.tableLRES);
            this.tableLSLT = new LSLTDataTable();
            base.Tables.Add(this.tableLSLT);
            this.tableLSTG = new LSTGDataTable();
            base.Tables.Add(this.tableLSTG);
            this.tableLSTT = new LSTTDataTable();
            base.Tables.Add(this.tableLSTT);
            this.tableLVAN = new LVANDataTable();
            base.Tables.Add(this.tableLVAN);
            this.tableMCVG = new MCVGDataTable();
            base.Tables.Add(this.tableMCVG);
            this.tableMCVT = new MCVTDataTable();
            base.Tables.Add(this.tableMCVT);
            this.tableMOND = new MONDDataTable();
            base.Tables.Add(this.tableMOND);
            this.tableMONG = new MONGDataTable();
            base.Tables.Add(this.tableMONG);
            this.tablePIPE = new PIPEDataTable();
            base.Tables.Add(this.tablePIPE);
            this.tablePLTG = new PLTGDataTable();
            base.Tables.Add(this.tablePLTG);
            this.tablePLTT = new PLTTDataTable();
            base.Tables.Add(this.tablePLTT);
            this.tablePMTD = new PMTDDataTable();
            base.Tables.Add(this.tablePMTD);
            this.tablePMTG = new PMTGDataTable();
            base.Tables.Add(this.tablePMTG);
            this.tablePMTL = new PMTLDataTable();
            base.Tables.Add(this.tablePMTL);
            this.tablePREM = new PREMDataTable();
            base.Tables.Add(this.tablePREM);
            this.tablePROJ = new PROJDataTable();
            base.Tables.Add(this.tablePROJ);
            this.tablePTIM = new PTIMDataTable();
            base.Tables.Add(this.tablePTIM);
            this.tablePTST = new PTSTDataTable();
            base.Tables.Add(this.tablePTST);
            this.tablePUMG = new PUMGDataTable();
            base.Tables.Add(this.tablePUMG);
            this.tablePUMT = new PUMTDataTable();
            base.Tables.Add(this.tablePUMT);
            this.tableRCCV = new RCCVDataTable();
            base.Tables.Add(this.tableRCCV);
            this.tableRDEN = new RDENDataTable();
            base.Tables.Add(this.tableRDEN);
            this.tableRDYN = new RDYNDataTable();
            base.Tables.Add(this.tableRDYN);
            this.tableRELD = new RELDDataTable();
            base.Tables.Add(this.tableRELD);
            this.tableRPLT = new RPLTDataTable();
            base.Tables.Add(this.tableRPLT);
            this.tableRSCH = new RSCHDataTable();
            base.Tables.Add(this.tableRSCH);
            this.tableRSHR = new RSHRDataTable();
            base.Tables.Add(this.tableRSHR);
            this.tableRSWL = new RSWLDataTable();
            base.Tables.Add(this.tableRSWL);
            this.tableRTEN = new RTENDataTable();
            base.Tables.Add(this.tableRTEN);
            this.tableRUCS = new RUCSDataTable();
            base.Tables.Add(this.tableRUCS);
            this.tableRWCO = new RWCODataTable();
            base.Tables.Add(this.tableRWCO);
            this.tableSAMP = new SAMPDataTable();
            base.Tables.Add(this.tableSAMP);
            this.tableSCDG = new SCDGDataTable();
            base.Tables.Add(this.tableSCDG);
            this.tableSCDT = new SCDTDataTable();
            base.Tables.Add(this.tableSCDT);
            this.tableSCPG = new SCPGDataTable();
            base.Tables.Add(this.tableSCPG);
            this.tableSCPP = new SCPPDataTable();
            base.Tables.Add(this.tableSCPP);
            this.tableSCPT = new SCPTDataTable();
            base.Tables.Add(this.tableSCPT);
            this.tableSHBG = new SHBGDataTable();
            base.Tables.Add(this.tableSHBG);
            this.tableSHBT = new SHBTDataTable();
            base.Tables.Add(this.tableSHBT);
            this.tableSTND = new STNDDataTable();
            base.Tables.Add(this.tableSTND);
            this.tableSUCT = new SUCTDataTable();
            base.Tables.Add(this.tableSUCT);
            this.tableTNPC = new TNPCDataTable();
            base.Tables.Add(this.tableTNPC);
            this.tableTRAN = new TRANDataTable();
            base.Tables.Add(this.tableTRAN);
            this.tableTREG = new TREGDataTable();
            base.Tables.Add(this.tableTREG);
            this.tableTREM = new TREMDataTable();
            base.Tables.Add(this.tableTREM);
            this.tableTRET = new TRETDataTable();
            base.Tables.Add(this.tableTRET);
            this.tableTRIG = new TRIGDataTable();
            base.Tables.Add(this.tableTRIG);
            this.tableTRIT = new TRITDataTable();
            base.Tables.Add(this.tableTRIT);
            this.tableTYPE = new TYPEDataTable();
            base.Tables.Add(this.tableTYPE);
            this.tableUNIT = new UNITDataTable();
            base.Tables.Add(this.tableUNIT);
            this.tableWADD = new WADDDataTable();
            base.Tables.Add(this.tableWADD);
            this.tableWETH = new WETHDataTable();
            base.Tables.Add(this.tableWETH);
            this.tableWINS = new WINSDataTable();
            base.Tables.Add(this.tableWINS);
            this.tableWSTD = new WSTDDataTable();
            base.Tables.Add(this.tableWSTD);
            this.tableWSTG = new WSTGDataTable();
            base.Tables.Add(this.tableWSTG);
            this.tableLINE_REFERENCE = new LINE_REFERENCEDataTable();
            base.Tables.Add(this.tableLINE_REFERENCE);
            this.tableEXTRA_UNITS = new EXTRA_UNITSDataTable();
            base.Tables.Add(this.tableEXTRA_UNITS);
            this.tableNO_UNITS = new NO_UNITSDataTable();
            base.Tables.Add(this.tableNO_UNITS);
            this.tableGROUP_ORDER = new GROUP_ORDERDataTable();
            base.Tables.Add(this.tableGROUP_ORDER);
            this.tableABBR_PICKLIST = new ABBR_PICKLISTDataTable();
            base.Tables.Add(this.tableABBR_PICKLIST);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("AAVTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAAVT.LOCA_IDColumn,
                        this.tableAAVT.SAMP_TOPColumn,
                        this.tableAAVT.SAMP_REFColumn,
                        this.tableAAVT.SAMP_TYPEColumn,
                        this.tableAAVT.SAMP_IDColumn});
            this.tableAAVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ACVTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableACVT.LOCA_IDColumn,
                        this.tableACVT.SAMP_TOPColumn,
                        this.tableACVT.SAMP_REFColumn,
                        this.tableACVT.SAMP_TYPEColumn,
                        this.tableACVT.SAMP_IDColumn});
            this.tableACVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("AELOSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAELO.LOCA_IDColumn,
                        this.tableAELO.SAMP_TOPColumn,
                        this.tableAELO.SAMP_REFColumn,
                        this.tableAELO.SAMP_TYPEColumn,
                        this.tableAELO.SAMP_IDColumn});
            this.tableAELO.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("AFLKSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAFLK.LOCA_IDColumn,
                        this.tableAFLK.SAMP_TOPColumn,
                        this.tableAFLK.SAMP_REFColumn,
                        this.tableAFLK.SAMP_TYPEColumn,
                        this.tableAFLK.SAMP_IDColumn});
            this.tableAFLK.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("AIVTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAIVT.LOCA_IDColumn,
                        this.tableAIVT.SAMP_TOPColumn,
                        this.tableAIVT.SAMP_REFColumn,
                        this.tableAIVT.SAMP_TYPEColumn,
                        this.tableAIVT.SAMP_IDColumn});
            this.tableAIVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ALOSSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableALOS.LOCA_IDColumn,
                        this.tableALOS.SAMP_TOPColumn,
                        this.tableALOS.SAMP_REFColumn,
                        this.tableALOS.SAMP_TYPEColumn,
                        this.tableALOS.SAMP_IDColumn});
            this.tableALOS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("APSVSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAPSV.LOCA_IDColumn,
                        this.tableAPSV.SAMP_TOPColumn,
                        this.tableAPSV.SAMP_REFColumn,
                        this.tableAPSV.SAMP_TYPEColumn,
                        this.tableAPSV.SAMP_IDColumn});
            this.tableAPSV.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ARTWSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableARTW.LOCA_IDColumn,
                        this.tableARTW.SAMP_TOPColumn,
                        this.tableARTW.SAMP_REFColumn,
                        this.tableARTW.SAMP_TYPEColumn,
                        this.tableARTW.SAMP_IDColumn});
            this.tableARTW.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ASDISAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableASDI.LOCA_IDColumn,
                        this.tableASDI.SAMP_TOPColumn,
                        this.tableASDI.SAMP_REFColumn,
                        this.tableASDI.SAMP_TYPEColumn,
                        this.tableASDI.SAMP_IDColumn});
            this.tableASDI.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ASNSSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableASNS.LOCA_IDColumn,
                        this.tableASNS.SAMP_TOPColumn,
                        this.tableASNS.SAMP_REFColumn,
                        this.tableASNS.SAMP_TYPEColumn,
                        this.tableASNS.SAMP_IDColumn});
            this.tableASNS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("AWADSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAWAD.LOCA_IDColumn,
                        this.tableAWAD.SAMP_TOPColumn,
                        this.tableAWAD.SAMP_REFColumn,
                        this.tableAWAD.SAMP_TYPEColumn,
                        this.tableAWAD.SAMP_IDColumn});
            this.tableAWAD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("BKFLLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBKFL.LOCA_IDColumn});
            this.tableBKFL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CBRGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn});
            this.tableCBRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CBRTCBRG", new global::System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn,
                        this.tableCBRG.SPEC_REFColumn,
                        this.tableCBRG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableCBRT.LOCA_IDColumn,
                        this.tableCBRT.SAMP_TOPColumn,
                        this.tableCBRT.SAMP_REFColumn,
                        this.tableCBRT.SAMP_TYPEColumn,
                        this.tableCBRT.SAMP_IDColumn,
                        this.tableCBRT.SPEC_REFColumn,
                        this.tableCBRT.SPEC_DPTHColumn});
            this.tableCBRT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CDIALOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCDIA.LOCA_IDColumn});
            this.tableCDIA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CHISLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCHIS.LOCA_IDColumn});
            this.tableCHIS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CHOCSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCHOC.LOCA_IDColumn,
                        this.tableCHOC.SAMP_TOPColumn,
                        this.tableCHOC.SAMP_REFColumn,
                        this.tableCHOC.SAMP_TYPEColumn,
                        this.tableCHOC.SAMP_IDColumn});
            this.tableCHOC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CMPGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn});
            this.tableCMPG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CMPTCMPG", new global::System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn,
                        this.tableCMPG.SPEC_REFColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.CMPG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableCMPT.LOCA_IDColumn,
                        this.tableCMPT.SAMP_TOPColumn,
                        this.tableCMPT.SAMP_REFColumn,
                        this.tableCMPT.SAMP_TYPEColumn,
                        this.tableCMPT.SAMP_IDColumn,
                        this.tableCMPT.SPEC_REFColumn,
                        this.tableCMPT.SPEC_DPTHColumn,
                        this.tableCMPT.CMPG_TESNColumn});
            this.tableCMPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CONGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn});
            this.tableCONG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CONSCONG", new global::System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn,
                        this.tableCONG.SPEC_REFColumn,
                        this.tableCONG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableCONS.LOCA_IDColumn,
                        this.tableCONS.SAMP_TOPColumn,
                        this.tableCONS.SAMP_REFColumn,
                        this.tableCONS.SAMP_TYPEColumn,
                        this.tableCONS.SAMP_IDColumn,
                        this.tableCONS.SPEC_REFColumn,
                        this.tableCONS.SPEC_DPTHColumn});
            this.tableCONS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("CORELOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCORE.LOCA_IDColumn});
            this.tableCORE.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DCPGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn});
            this.tableDCPG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DCPTDCPG", new global::System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn,
                        this.tableDCPG.DCPG_DATEColumn,
                        this.tableDCPG.DCPG_TESNColumn,
                        this.tableDCPG.DCPG_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableDCPT.LOCA_IDColumn,
                        this.tableDCPT.DCPG_DATEColumn,
                        this.tableDCPT.DCPG_TESNColumn,
                        this.tableDCPT.DCPG_DPTHColumn});
            this.tableDCPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DETLLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDETL.LOCA_IDColumn});
            this.tableDETL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DOBSLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDOBS.LOCA_IDColumn});
            this.tableDOBS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DPRBDPRG", new global::System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn,
                        this.tableDPRG.DPRG_DATEColumn,
                        this.tableDPRG.DPRG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableDPRB.LOCA_IDColumn,
                        this.tableDPRB.DPRG_DATEColumn,
                        this.tableDPRB.DPRG_TESNColumn});
            this.tableDPRB.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DPRGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn});
            this.tableDPRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DREMLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDREM.LOCA_IDColumn});
            this.tableDREM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ERESSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableERES.LOCA_IDColumn,
                        this.tableERES.SAMP_TOPColumn,
                        this.tableERES.SAMP_REFColumn,
                        this.tableERES.SAMP_TYPEColumn,
                        this.tableERES.SAMP_IDColumn});
            this.tableERES.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ESCGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn});
            this.tableESCG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ESCTESCG", new global::System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn,
                        this.tableESCG.SPEC_REFColumn,
                        this.tableESCG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableESCT.LOCA_IDColumn,
                        this.tableESCT.SAMP_TOPColumn,
                        this.tableESCT.SAMP_REFColumn,
                        this.tableESCT.SAMP_TYPEColumn,
                        this.tableESCT.SAMP_IDColumn,
                        this.tableESCT.SPEC_REFColumn,
                        this.tableESCT.SPEC_DPTHColumn});
            this.tableESCT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FLSHLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFLSH.LOCA_IDColumn});
            this.tableFLSH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FRACLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFRAC.LOCA_IDColumn});
            this.tableFRAC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FRSTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFRST.LOCA_IDColumn,
                        this.tableFRST.SAMP_TOPColumn,
                        this.tableFRST.SAMP_REFColumn,
                        this.tableFRST.SAMP_TYPEColumn,
                        this.tableFRST.SAMP_IDColumn});
            this.tableFRST.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("GCHMSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGCHM.LOCA_IDColumn,
                        this.tableGCHM.SAMP_TOPColumn,
                        this.tableGCHM.SAMP_REFColumn,
                        this.tableGCHM.SAMP_TYPEColumn,
                        this.tableGCHM.SAMP_IDColumn});
            this.tableGCHM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("GEOLLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGEOL.LOCA_IDColumn});
            this.tableGEOL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("GRAGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn});
            this.tableGRAG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("GRATGRAG", new global::System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn,
                        this.tableGRAG.SPEC_REFColumn,
                        this.tableGRAG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableGRAT.LOCA_IDColumn,
                        this.tableGRAT.SAMP_TOPColumn,
                        this.tableGRAT.SAMP_REFColumn,
                        this.tableGRAT.SAMP_TYPEColumn,
                        this.tableGRAT.SAMP_IDColumn,
                        this.tableGRAT.SPEC_REFColumn,
                        this.tableGRAT.SPEC_DPTHColumn});
            this.tableGRAT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("HDIALOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableHDIA.LOCA_IDColumn});
            this.tableHDIA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("HDPHLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableHDPH.LOCA_IDColumn});
            this.tableHDPH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ICBRLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableICBR.LOCA_IDColumn});
            this.tableICBR.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IDENLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIDEN.LOCA_IDColumn});
            this.tableIDEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IFIDLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIFID.LOCA_IDColumn});
            this.tableIFID.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IPENLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIPEN.LOCA_IDColumn});
            this.tableIPEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IPIDLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIPID.LOCA_IDColumn});
            this.tableIPID.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IPRGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIPRG.LOCA_IDColumn});
            this.tableIPRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IRDXLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRDX.LOCA_IDColumn});
            this.tableIRDX.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IRESLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRES.LOCA_IDColumn});
            this.tableIRES.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ISAGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn});
            this.tableISAG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ISATISAG", new global::System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn,
                        this.tableISAG.ISAG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableISAT.LOCA_IDColumn,
                        this.tableISAT.ISAG_TESNColumn});
            this.tableISAT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ISPTLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableISPT.LOCA_IDColumn});
            this.tableISPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("IVANLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIVAN.LOCA_IDColumn});
            this.tableIVAN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LDENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLDEN.LOCA_IDColumn,
                        this.tableLDEN.SAMP_TOPColumn,
                        this.tableLDEN.SAMP_REFColumn,
                        this.tableLDEN.SAMP_TYPEColumn,
                        this.tableLDEN.SAMP_IDColumn});
            this.tableLDEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LLINSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLLIN.LOCA_IDColumn,
                        this.tableLLIN.SAMP_TOPColumn,
                        this.tableLLIN.SAMP_REFColumn,
                        this.tableLLIN.SAMP_TYPEColumn,
                        this.tableLLIN.SAMP_IDColumn});
            this.tableLLIN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LLPLSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLLPL.LOCA_IDColumn,
                        this.tableLLPL.SAMP_TOPColumn,
                        this.tableLLPL.SAMP_REFColumn,
                        this.tableLLPL.SAMP_TYPEColumn,
                        this.tableLLPL.SAMP_IDColumn});
            this.tableLLPL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LNMCSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLNMC.LOCA_IDColumn,
                        this.tableLNMC.SAMP_TOPColumn,
                        this.tableLNMC.SAMP_REFColumn,
                        this.tableLNMC.SAMP_TYPEColumn,
                        this.tableLNMC.SAMP_IDColumn});
            this.tableLNMC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LPDNSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLPDN.LOCA_IDColumn,
                        this.tableLPDN.SAMP_TOPColumn,
                        this.tableLPDN.SAMP_REFColumn,
                        this.tableLPDN.SAMP_TYPEColumn,
                        this.tableLPDN.SAMP_IDColumn});
            this.tableLPDN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LPENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLPEN.LOCA_IDColumn,
                        this.tableLPEN.SAMP_TOPColumn,
                        this.tableLPEN.SAMP_REFColumn,
                        this.tableLPEN.SAMP_TYPEColumn,
                        this.tableLPEN.SAMP_IDColumn});
            this.tableLPEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LRESSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLRES.LOCA_IDColumn,
                        this.tableLRES.SAMP_TOPColumn,
                        this.tableLRES.SAMP_REFColumn,
                        this.tableLRES.SAMP_TYPEColumn,
                        this.tableLRES.SAMP_IDColumn});
            this.tableLRES.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LSLTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLSLT.LOCA_IDColumn,
                        this.tableLSLT.SAMP_TOPColumn,
                        this.tableLSLT.SAMP_REFColumn,
                        this.tableLSLT.SAMP_TYPEColumn,
                        this.tableLSLT.SAMP_IDColumn});
            this.tableLSLT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LSTGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn});
            this.tableLSTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LSTTLSTG", new global::System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn,
                        this.tableLSTG.SPEC_REFColumn,
                        this.tableLSTG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableLSTT.LOCA_IDColumn,
                        this.tableLSTT.SAMP_TOPColumn,
                        this.tableLSTT.SAMP_REFColumn,
                        this.tableLSTT.SAMP_TYPEColumn,
                        this.tableLSTT.SAMP_IDColumn,
                        this.tableLSTT.SPEC_REFColumn,
                        this.tableLSTT.SPEC_DPTHColumn});
            this.tableLSTT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("LVANSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLVAN.LOCA_IDColumn,
                        this.tableLVAN.SAMP_TOPColumn,
                        this.tableLVAN.SAMP_REFColumn,
                        this.tableLVAN.SAMP_TYPEColumn,
                        this.tableLVAN.SAMP_IDColumn});
            this.tableLVAN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("MCVGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn});
            this.tableMCVG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("MCVTMCVG", new global::System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn,
                        this.tableMCVG.SPEC_REFColumn,
                        this.tableMCVG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableMCVT.LOCA_IDColumn,
                        this.tableMCVT.SAMP_TOPColumn,
                        this.tableMCVT.SAMP_REFColumn,
                        this.tableMCVT.SAMP_TYPEColumn,
                        this.tableMCVT.SAMP_IDColumn,
                        this.tableMCVT.SPEC_REFColumn,
                        this.tableMCVT.SPEC_DPTHColumn});
            this.tableMCVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("MONDMONG", new global::System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn,
                        this.tableMONG.MONG_IDColumn,
                        this.tableMONG.MONG_DISColumn}, new global::System.Data.DataColumn[] {
                        this.tableMOND.LOCA_IDColumn,
                        this.tableMOND.MONG_IDColumn,
                        this.tableMOND.MONG_DISColumn});
            this.tableMOND.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("MONGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn});
            this.tableMONG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PIPELOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePIPE.LOCA_IDColumn});
            this.tablePIPE.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PLTGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn});
            this.tablePLTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PLTTPLTG", new global::System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn,
                        this.tablePLTG.PLTG_DPTHColumn,
                        this.tablePLTG.PLTG_TESNColumn,
                        this.tablePLTG.PLTG_CYCColumn}, new global::System.Data.DataColumn[] {
                        this.tablePLTT.LOCA_IDColumn,
                        this.tablePLTT.PLTG_DPTHColumn,
                        this.tablePLTT.PLTG_TESNColumn,
                        this.tablePLTT.PLTG_CYCColumn});
            this.tablePLTT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PMTDPMTG", new global::System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn,
                        this.tablePMTG.PMTG_DPTHColumn,
                        this.tablePMTG.PMTG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tablePMTD.LOCA_IDColumn,
                        this.tablePMTD.PMTG_DPTHColumn,
                        this.tablePMTD.PMTG_TESNColumn});
            this.tablePMTD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PMTGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn});
            this.tablePMTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PTIMLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePTIM.LOCA_IDColumn});
            this.tablePTIM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PTSTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePTST.LOCA_IDColumn,
                        this.tablePTST.SAMP_TOPColumn,
                        this.tablePTST.SAMP_REFColumn,
                        this.tablePTST.SAMP_TYPEColumn,
                        this.tablePTST.SAMP_IDColumn});
            this.tablePTST.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PUMGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn});
            this.tablePUMG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("PUMTPUMG", new global::System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn,
                        this.tablePUMG.PUMG_TESTColumn}, new global::System.Data.DataColumn[] {
                        this.tablePUMT.LOCA_IDColumn,
                        this.tablePUMT.PUMG_TESTColumn});
            this.tablePUMT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RCCVSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRCCV.LOCA_IDColumn,
                        this.tableRCCV.SAMP_TOPColumn,
                        this.tableRCCV.SAMP_REFColumn,
                        this.tableRCCV.SAMP_TYPEColumn,
                        this.tableRCCV.SAMP_IDColumn});
            this.tableRCCV.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RDENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRDEN.LOCA_IDColumn,
                        this.tableRDEN.SAMP_TOPColumn,
                        this.tableRDEN.SAMP_REFColumn,
                        this.tableRDEN.SAMP_TYPEColumn,
                        this.tableRDEN.SAMP_IDColumn});
            this.tableRDEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RDYNSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRDYN.LOCA_IDColumn,
                        this.tableRDYN.SAMP_TOPColumn,
                        this.tableRDYN.SAMP_REFColumn,
                        this.tableRDYN.SAMP_TYPEColumn,
                        this.tableRDYN.SAMP_IDColumn});
            this.tableRDYN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RELDSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRELD.LOCA_IDColumn,
                        this.tableRELD.SAMP_TOPColumn,
                        this.tableRELD.SAMP_REFColumn,
                        this.tableRELD.SAMP_TYPEColumn,
                        this.tableRELD.SAMP_IDColumn});
            this.tableRELD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RPLTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRPLT.LOCA_IDColumn,
                        this.tableRPLT.SAMP_TOPColumn,
                        this.tableRPLT.SAMP_REFColumn,
                        this.tableRPLT.SAMP_TYPEColumn,
                        this.tableRPLT.SAMP_IDColumn});
            this.tableRPLT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RSCHSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRSCH.LOCA_IDColumn,
                        this.tableRSCH.SAMP_TOPColumn,
                        this.tableRSCH.SAMP_REFColumn,
                        this.tableRSCH.SAMP_TYPEColumn,
                        this.tableRSCH.SAMP_IDColumn});
            this.tableRSCH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RSHRSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRSHR.LOCA_IDColumn,
                        this.tableRSHR.SAMP_TOPColumn,
                        this.tableRSHR.SAMP_REFColumn,
                        this.tableRSHR.SAMP_TYPEColumn,
                        this.tableRSHR.SAMP_IDColumn});
            this.tableRSHR.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RSWLSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRSWL.LOCA_IDColumn,
                        this.tableRSWL.SAMP_TOPColumn,
                        this.tableRSWL.SAMP_REFColumn,
                        this.tableRSWL.SAMP_TYPEColumn,
                        this.tableRSWL.SAMP_IDColumn});
            this.tableRSWL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RTENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRTEN.LOCA_IDColumn,
                        this.tableRTEN.SAMP_TOPColumn,
                        this.tableRTEN.SAMP_REFColumn,
                        this.tableRTEN.SAMP_TYPEColumn,
                        this.tableRTEN.SAMP_IDColumn});
            this.tableRTEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RUCSSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRUCS.LOCA_IDColumn,
                        this.tableRUCS.SAMP_TOPColumn,
                        this.tableRUCS.SAMP_REFColumn,
                        this.tableRUCS.SAMP_TYPEColumn,
                        this.tableRUCS.SAMP_IDColumn});
            this.tableRUCS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("RWCOSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRWCO.LOCA_IDColumn,
                        this.tableRWCO.SAMP_TOPColumn,
                        this.tableRWCO.SAMP_REFColumn,
                        this.tableRWCO.SAMP_TYPEColumn,
                        this.tableRWCO.SAMP_IDColumn});
            this.tableRWCO.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SAMPLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn});
            this.tableSAMP.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SCDGSCPG", new global::System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn});
            this.tableSCDG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SCDTSCDG", new global::System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn,
                        this.tableSCDG.SCDG_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCDT.LOCA_IDColumn,
                        this.tableSCDT.SCPG_TESNColumn,
                        this.tableSCDT.SCDG_DPTHColumn});
            this.tableSCDT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SCPGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn});
            this.tableSCPG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SCPTSCPG", new global::System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCPT.LOCA_IDColumn,
                        this.tableSCPT.SCPG_TESNColumn});
            this.tableSCPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SHBGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSHBG.LOCA_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SAMP_IDColumn});
            this.tableSHBG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SUCTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSUCT.LOCA_IDColumn,
                        this.tableSUCT.SAMP_TOPColumn,
                        this.tableSUCT.SAMP_REFColumn,
                        this.tableSUCT.SAMP_TYPEColumn,
                        this.tableSUCT.SAMP_IDColumn});
            this.tableSUCT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("TNPCSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTNPC.LOCA_IDColumn,
                        this.tableTNPC.SAMP_TOPColumn,
                        this.tableTNPC.SAMP_REFColumn,
                        this.tableTNPC.SAMP_TYPEColumn,
                        this.tableTNPC.SAMP_IDColumn});
            this.tableTNPC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("TREGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn});
            this.tableTREG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("TREMLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTREM.LOCA_IDColumn});
            this.tableTREM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("TRETTREG", new global::System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn,
                        this.tableTREG.SPEC_REFColumn,
                        this.tableTREG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableTRET.LOCA_IDColumn,
                        this.tableTRET.SAMP_TOPColumn,
                        this.tableTRET.SAMP_REFColumn,
                        this.tableTRET.SAMP_TYPEColumn,
                        this.tableTRET.SAMP_IDColumn,
                        this.tableTRET.SPEC_REFColumn,
                        this.tableTRET.SPEC_DPTHColumn});
            this.tableTRET.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("TRIGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn});
            this.tableTRIG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("TRITTRIG", new global::System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn,
                        this.tableTRIG.SPEC_REFColumn,
                        this.tableTRIG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableTRIT.LOCA_IDColumn,
                        this.tableTRIT.SAMP_TOPColumn,
                        this.tableTRIT.SAMP_REFColumn,
                        this.tableTRIT.SAMP_TYPEColumn,
                        this.tableTRIT.SAMP_IDColumn,
                        this.tableTRIT.SPEC_REFColumn,
                        this.tableTRIT.SPEC_DPTHColumn});
            this.tableTRIT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("WADDLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWADD.LOCA_IDColumn});
            this.tableWADD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("WETHLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWETH.LOCA_IDColumn});
            this.tableWETH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("WINSLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWINS.LOCA_IDColumn});
            this.tableWINS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("WSTDWSTG", new global::System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn,
                        this.tableWSTG.WSTG_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableWSTD.LOCA_IDColumn,
                        this.tableWSTD.WSTG_DPTHColumn});
            this.tableWSTD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("WSTGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn});
            this.tableWSTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationAAVTSAMP = new global::System.Data.DataRelation("AAVTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAAVT.LOCA_IDColumn,
                        this.tableAAVT.SAMP_TOPColumn,
                        this.tableAAVT.SAMP_REFColumn,
                        this.tableAAVT.SAMP_TYPEColumn,
                        this.tableAAVT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAAVTSAMP);
            this.relationACVTSAMP = new global::System.Data.DataRelation("ACVTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableACVT.LOCA_IDColumn,
                        this.tableACVT.SAMP_TOPColumn,
                        this.tableACVT.SAMP_REFColumn,
                        this.tableACVT.SAMP_TYPEColumn,
                        this.tableACVT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationACVTSAMP);
            this.relationAELOSAMP = new global::System.Data.DataRelation("AELOSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAELO.LOCA_IDColumn,
                        this.tableAELO.SAMP_TOPColumn,
                        this.tableAELO.SAMP_REFColumn,
                        this.tableAELO.SAMP_TYPEColumn,
                        this.tableAELO.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAELOSAMP);
            this.relationAFLKSAMP = new global::System.Data.DataRelation("AFLKSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAFLK.LOCA_IDColumn,
                        this.tableAFLK.SAMP_TOPColumn,
                        this.tableAFLK.SAMP_REFColumn,
                        this.tableAFLK.SAMP_TYPEColumn,
                        this.tableAFLK.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAFLKSAMP);
            this.relationAIVTSAMP = new global::System.Data.DataRelation("AIVTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAIVT.LOCA_IDColumn,
                        this.tableAIVT.SAMP_TOPColumn,
                        this.tableAIVT.SAMP_REFColumn,
                        this.tableAIVT.SAMP_TYPEColumn,
                        this.tableAIVT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAIVTSAMP);
            this.relationALOSSAMP = new global::System.Data.DataRelation("ALOSSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableALOS.LOCA_IDColumn,
                        this.tableALOS.SAMP_TOPColumn,
                        this.tableALOS.SAMP_REFColumn,
                        this.tableALOS.SAMP_TYPEColumn,
                        this.tableALOS.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationALOSSAMP);
            this.relationAPSVSAMP = new global::System.Data.DataRelation("APSVSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAPSV.LOCA_IDColumn,
                        this.tableAPSV.SAMP_TOPColumn,
                        this.tableAPSV.SAMP_REFColumn,
                        this.tableAPSV.SAMP_TYPEColumn,
                        this.tableAPSV.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAPSVSAMP);
            this.relationARTWSAMP = new global::System.Data.DataRelation("ARTWSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableARTW.LOCA_IDColumn,
                        this.tableARTW.SAMP_TOPColumn,
                        this.tableARTW.SAMP_REFColumn,
                        this.tableARTW.SAMP_TYPEColumn,
                        this.tableARTW.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationARTWSAMP);
            this.relationASDISAMP = new global::System.Data.DataRelation("ASDISAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableASDI.LOCA_IDColumn,
                        this.tableASDI.SAMP_TOPColumn,
                        this.tableASDI.SAMP_REFColumn,
                        this.tableASDI.SAMP_TYPEColumn,
                        this.tableASDI.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationASDISAMP);
            this.relationASNSSAMP = new global::System.Data.DataRelation("ASNSSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableASNS.LOCA_IDColumn,
                        this.tableASNS.SAMP_TOPColumn,
                        this.tableASNS.SAMP_REFColumn,
                        this.tableASNS.SAMP_TYPEColumn,
                        this.tableASNS.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationASNSSAMP);
            this.relationAWADSAMP = new global::System.Data.DataRelation("AWADSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAWAD.LOCA_IDColumn,
                        this.tableAWAD.SAMP_TOPColumn,
                        this.tableAWAD.SAMP_REFColumn,
                        this.tableAWAD.SAMP_TYPEColumn,
                        this.tableAWAD.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAWADSAMP);
            this.relationBKFLLOCA = new global::System.Data.DataRelation("BKFLLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBKFL.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationBKFLLOCA);
            this.relationCBRGSAMP = new global::System.Data.DataRelation("CBRGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCBRGSAMP);
            this.relationCBRTCBRG = new global::System.Data.DataRelation("CBRTCBRG", new global::System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn,
                        this.tableCBRG.SPEC_REFColumn,
                        this.tableCBRG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableCBRT.LOCA_IDColumn,
                        this.tableCBRT.SAMP_TOPColumn,
                        this.tableCBRT.SAMP_REFColumn,
                        this.tableCBRT.SAMP_TYPEColumn,
                        this.tableCBRT.SAMP_IDColumn,
                        this.tableCBRT.SPEC_REFColumn,
                        this.tableCBRT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationCBRTCBRG);
            this.relationCDIALOCA = new global::System.Data.DataRelation("CDIALOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCDIA.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationCDIALOCA);
            this.relationCHISLOCA = new global::System.Data.DataRelation("CHISLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCHIS.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationCHISLOCA);
            this.relationCHOCSAMP = new global::System.Data.DataRelation("CHOCSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCHOC.LOCA_IDColumn,
                        this.tableCHOC.SAMP_TOPColumn,
                        this.tableCHOC.SAMP_REFColumn,
                        this.tableCHOC.SAMP_TYPEColumn,
                        this.tableCHOC.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCHOCSAMP);
            this.relationCMPGSAMP = new global::System.Data.DataRelation("CMPGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCMPGSAMP);
            this.relationCMPTCMPG = new global::System.Data.DataRelation("CMPTCMPG", new global::System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn,
                        this.tableCMPG.SPEC_REFColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.CMPG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableCMPT.LOCA_IDColumn,
                        this.tableCMPT.SAMP_TOPColumn,
                        this.tableCMPT.SAMP_REFColumn,
                        this.tableCMPT.SAMP_TYPEColumn,
                        this.tableCMPT.SAMP_IDColumn,
                        this.tableCMPT.SPEC_REFColumn,
                        this.tableCMPT.SPEC_DPTHColumn,
                        this.tableCMPT.CMPG_TESNColumn}, false);
            this.Relations.Add(this.relationCMPTCMPG);
            this.relationCONGSAMP = new global::System.Data.DataRelation("CONGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCONGSAMP);
            this.relationCONSCONG = new global::System.Data.DataRelation("CONSCONG", new global::System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn,
                        this.tableCONG.SPEC_REFColumn,
                        this.tableCONG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableCONS.LOCA_IDColumn,
                        this.tableCONS.SAMP_TOPColumn,
                        this.tableCONS.SAMP_REFColumn,
                        this.tableCONS.SAMP_TYPEColumn,
                        this.tableCONS.SAMP_IDColumn,
                        this.tableCONS.SPEC_REFColumn,
                        this.tableCONS.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationCONSCONG);
            this.relationCORELOCA = new global::System.Data.DataRelation("CORELOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCORE.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationCORELOCA);
            this.relationDCPGLOCA = new global::System.Data.DataRelation("DCPGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDCPGLOCA);
            this.relationDCPTDCPG = new global::System.Data.DataRelation("DCPTDCPG", new global::System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn,
                        this.tableDCPG.DCPG_DATEColumn,
                        this.tableDCPG.DCPG_TESNColumn,
                        this.tableDCPG.DCPG_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableDCPT.LOCA_IDColumn,
                        this.tableDCPT.DCPG_DATEColumn,
                        this.tableDCPT.DCPG_TESNColumn,
                        this.tableDCPT.DCPG_DPTHColumn}, false);
            this.Relations.Add(this.relationDCPTDCPG);
            this.relationDETLLOCA = new global::System.Data.DataRelation("DETLLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDETL.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDETLLOCA);
            this.relationDOBSLOCA = new global::System.Data.DataRelation("DOBSLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDOBS.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDOBSLOCA);
            this.relationDPRBDPRG = new global::System.Data.DataRelation("DPRBDPRG", new global::System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn,
                        this.tableDPRG.DPRG_DATEColumn,
                        this.tableDPRG.DPRG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableDPRB.LOCA_IDColumn,
                        this.tableDPRB.DPRG_DATEColumn,
                        this.tableDPRB.DPRG_TESNColumn}, false);
            this.Relations.Add(this.relationDPRBDPRG);
            this.relationDPRGLOCA = new global::System.Data.DataRelation("DPRGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDPRGLOCA);
            this.relationDREMLOCA = new global::System.Data.DataRelation("DREMLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDREM.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDREMLOCA);
            this.relationERESSAMP = new global::System.Data.DataRelation("ERESSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableERES.LOCA_IDColumn,
                        this.tableERES.SAMP_TOPColumn,
                        this.tableERES.SAMP_REFColumn,
                        this.tableERES.SAMP_TYPEColumn,
                        this.tableERES.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationERESSAMP);
            this.relationESCGSAMP = new global::System.Data.DataRelation("ESCGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationESCGSAMP);
            this.relationESCTESCG = new global::System.Data.DataRelation("ESCTESCG", new global::System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn,
                        this.tableESCG.SPEC_REFColumn,
                        this.tableESCG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableESCT.LOCA_IDColumn,
                        this.tableESCT.SAMP_TOPColumn,
                        this.tableESCT.SAMP_REFColumn,
                        this.tableESCT.SAMP_TYPEColumn,
                        this.tableESCT.SAMP_IDColumn,
                        this.tableESCT.SPEC_REFColumn,
                        this.tableESCT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationESCTESCG);
            this.relationFLSHLOCA = new global::System.Data.DataRelation("FLSHLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFLSH.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationFLSHLOCA);
            this.relationFRACLOCA = new global::System.Data.DataRelation("FRACLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFRAC.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationFRACLOCA);
            this.relationFRSTSAMP = new global::System.Data.DataRelation("FRSTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableFRST.LOCA_IDColumn,
                        this.tableFRST.SAMP_TOPColumn,
                        this.tableFRST.SAMP_REFColumn,
                        this.tableFRST.SAMP_TYPEColumn,
                        this.tableFRST.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationFRSTSAMP);
            this.relationGCHMSAMP = new global::System.Data.DataRelation("GCHMSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGCHM.LOCA_IDColumn,
                        this.tableGCHM.SAMP_TOPColumn,
                        this.tableGCHM.SAMP_REFColumn,
                        this.tableGCHM.SAMP_TYPEColumn,
                        this.tableGCHM.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationGCHMSAMP);
            this.relationGEOLLOCA = new global::System.Data.DataRelation("GEOLLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGEOL.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationGEOLLOCA);
            this.relationGRAGSAMP = new global::System.Data.DataRelation("GRAGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationGRAGSAMP);
            this.relationGRATGRAG = new global::System.Data.DataRelation("GRATGRAG", new global::System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn,
                        this.tableGRAG.SPEC_REFColumn,
                        this.tableGRAG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableGRAT.LOCA_IDColumn,
                        this.tableGRAT.SAMP_TOPColumn,
                        this.tableGRAT.SAMP_REFColumn,
                        this.tableGRAT.SAMP_TYPEColumn,
                        this.tableGRAT.SAMP_IDColumn,
                        this.tableGRAT.SPEC_REFColumn,
                        this.tableGRAT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationGRATGRAG);
            this.relationHDIALOCA = new global::System.Data.DataRelation("HDIALOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableHDIA.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationHDIALOCA);
            this.relationHDPHLOCA = new global::System.Data.DataRelation("HDPHLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableHDPH.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationHDPHLOCA);
            this.relationICBRLOCA = new global::System.Data.DataRelation("ICBRLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableICBR.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationICBRLOCA);
            this.relationIDENLOCA = new global::System.Data.DataRelation("IDENLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIDEN.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIDENLOCA);
            this.relationIFIDLOCA = new global::System.Data.DataRelation("IFIDLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIFID.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIFIDLOCA);
            this.relationIPENLOCA = new global::System.Data.DataRelation("IPENLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIPEN.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIPENLOCA);
            this.relationIPIDLOCA = new global::System.Data.DataRelation("IPIDLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIPID.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIPIDLOCA);
            this.relationIPRGLOCA = new global::System.Data.DataRelation("IPRGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIPRG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIPRGLOCA);
            this.relationIRDXLOCA = new global::System.Data.DataRelation("IRDXLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRDX.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIRDXLOCA);
            this.relationIRESLOCA = new global::System.Data.DataRelation("IRESLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRES.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIRESLOCA);
            this.relationISAGLOCA = new global::System.Data.DataRelation("ISAGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationISAGLOCA);
            this.relationISATISAG = new global::System.Data.DataRelation("ISATISAG", new global::System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn,
                        this.tableISAG.ISAG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableISAT.LOCA_IDColumn,
                        this.tableISAT.ISAG_TESNColumn}, false);
            this.Relations.Add(this.relationISATISAG);
            this.relationISPTLOCA = new global::System.Data.DataRelation("ISPTLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableISPT.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationISPTLOCA);
            this.relationIVANLOCA = new global::System.Data.DataRelation("IVANLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIVAN.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIVANLOCA);
            this.relationLDENSAMP = new global::System.Data.DataRelation("LDENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLDEN.LOCA_IDColumn,
                        this.tableLDEN.SAMP_TOPColumn,
                        this.tableLDEN.SAMP_REFColumn,
                        this.tableLDEN.SAMP_TYPEColumn,
                        this.tableLDEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLDENSAMP);
            this.relationLLINSAMP = new global::System.Data.DataRelation("LLINSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLLIN.LOCA_IDColumn,
                        this.tableLLIN.SAMP_TOPColumn,
                        this.tableLLIN.SAMP_REFColumn,
                        this.tableLLIN.SAMP_TYPEColumn,
                        this.tableLLIN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLLINSAMP);
            this.relationLLPLSAMP = new global::System.Data.DataRelation("LLPLSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLLPL.LOCA_IDColumn,
                        this.tableLLPL.SAMP_TOPColumn,
                        this.tableLLPL.SAMP_REFColumn,
                        this.tableLLPL.SAMP_TYPEColumn,
                        this.tableLLPL.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLLPLSAMP);
            this.relationLNMCSAMP = new global::System.Data.DataRelation("LNMCSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLNMC.LOCA_IDColumn,
                        this.tableLNMC.SAMP_TOPColumn,
                        this.tableLNMC.SAMP_REFColumn,
                        this.tableLNMC.SAMP_TYPEColumn,
                        this.tableLNMC.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLNMCSAMP);
            this.relationLPDNSAMP = new global::System.Data.DataRelation("LPDNSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLPDN.LOCA_IDColumn,
                        this.tableLPDN.SAMP_TOPColumn,
                        this.tableLPDN.SAMP_REFColumn,
                        this.tableLPDN.SAMP_TYPEColumn,
                        this.tableLPDN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLPDNSAMP);
            this.relationLPENSAMP = new global::System.Data.DataRelation("LPENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLPEN.LOCA_IDColumn,
                        this.tableLPEN.SAMP_TOPColumn,
                        this.tableLPEN.SAMP_REFColumn,
                        this.tableLPEN.SAMP_TYPEColumn,
                        this.tableLPEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLPENSAMP);
            this.relationLRESSAMP = new global::System.Data.DataRelation("LRESSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLRES.LOCA_IDColumn,
                        this.tableLRES.SAMP_TOPColumn,
                        this.tableLRES.SAMP_REFColumn,
                        this.tableLRES.SAMP_TYPEColumn,
                        this.tableLRES.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLRESSAMP);
            this.relationLSLTSAMP = new global::System.Data.DataRelation("LSLTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLSLT.LOCA_IDColumn,
                        this.tableLSLT.SAMP_TOPColumn,
                        this.tableLSLT.SAMP_REFColumn,
                        this.tableLSLT.SAMP_TYPEColumn,
                        this.tableLSLT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLSLTSAMP);
            this.relationLSTGSAMP = new global::System.Data.DataRelation("LSTGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLSTGSAMP);
            this.relationLSTTLSTG = new global::System.Data.DataRelation("LSTTLSTG", new global::System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn,
                        this.tableLSTG.SPEC_REFColumn,
                        this.tableLSTG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableLSTT.LOCA_IDColumn,
                        this.tableLSTT.SAMP_TOPColumn,
                        this.tableLSTT.SAMP_REFColumn,
                        this.tableLSTT.SAMP_TYPEColumn,
                        this.tableLSTT.SAMP_IDColumn,
                        this.tableLSTT.SPEC_REFColumn,
                        this.tableLSTT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationLSTTLSTG);
            this.relationLVANSAMP = new global::System.Data.DataRelation("LVANSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLVAN.LOCA_IDColumn,
                        this.tableLVAN.SAMP_TOPColumn,
                        this.tableLVAN.SAMP_REFColumn,
                        this.tableLVAN.SAMP_TYPEColumn,
                        this.tableLVAN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLVANSAMP);
            this.relationMCVGSAMP = new global::System.Data.DataRelation("MCVGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationMCVGSAMP);
            this.relationMCVTMCVG = new global::System.Data.DataRelation("MCVTMCVG", new global::System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn,
                        this.tableMCVG.SPEC_REFColumn,
                        this.tableMCVG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableMCVT.LOCA_IDColumn,
                        this.tableMCVT.SAMP_TOPColumn,
                        this.tableMCVT.SAMP_REFColumn,
                        this.tableMCVT.SAMP_TYPEColumn,
                        this.tableMCVT.SAMP_IDColumn,
                        this.tableMCVT.SPEC_REFColumn,
                        this.tableMCVT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationMCVTMCVG);
            this.relationMONDMONG = new global::System.Data.DataRelation("MONDMONG", new global::System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn,
                        this.tableMONG.MONG_IDColumn,
                        this.tableMONG.MONG_DISColumn}, new global::System.Data.DataColumn[] {
                        this.tableMOND.LOCA_IDColumn,
                        this.tableMOND.MONG_IDColumn,
                        this.tableMOND.MONG_DISColumn}, false);
            this.Relations.Add(this.relationMONDMONG);
            this.relationMONGLOCA = new global::System.Data.DataRelation("MONGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationMONGLOCA);
            this.relationPIPELOCA = new global::System.Data.DataRelation("PIPELOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePIPE.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPIPELOCA);
            this.relationPLTGLOCA = new global::System.Data.DataRelation("PLTGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPLTGLOCA);
            this.relationPLTTPLTG = new global::System.Data.DataRelation("PLTTPLTG", new global::System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn,
                        this.tablePLTG.PLTG_DPTHColumn,
                        this.tablePLTG.PLTG_TESNColumn,
                        this.tablePLTG.PLTG_CYCColumn}, new global::System.Data.DataColumn[] {
                        this.tablePLTT.LOCA_IDColumn,
                        this.tablePLTT.PLTG_DPTHColumn,
                        this.tablePLTT.PLTG_TESNColumn,
                        this.tablePLTT.PLTG_CYCColumn}, false);
            this.Relations.Add(this.relationPLTTPLTG);
            this.relationPMTDPMTG = new global::System.Data.DataRelation("PMTDPMTG", new global::System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn,
                        this.tablePMTG.PMTG_DPTHColumn,
                        this.tablePMTG.PMTG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tablePMTD.LOCA_IDColumn,
                        this.tablePMTD.PMTG_DPTHColumn,
                        this.tablePMTD.PMTG_TESNColumn}, false);
            this.Relations.Add(this.relationPMTDPMTG);
            this.relationPMTGLOCA = new global::System.Data.DataRelation("PMTGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPMTGLOCA);
            this.relationPTIMLOCA = new global::System.Data.DataRelation("PTIMLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePTIM.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPTIMLOCA);
            this.relationPTSTSAMP = new global::System.Data.DataRelation("PTSTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePTST.LOCA_IDColumn,
                        this.tablePTST.SAMP_TOPColumn,
                        this.tablePTST.SAMP_REFColumn,
                        this.tablePTST.SAMP_TYPEColumn,
                        this.tablePTST.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationPTSTSAMP);
            this.relationPUMGLOCA = new global::System.Data.DataRelation("PUMGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPUMGLOCA);
            this.relationPUMTPUMG = new global::System.Data.DataRelation("PUMTPUMG", new global::System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn,
                        this.tablePUMG.PUMG_TESTColumn}, new global::System.Data.DataColumn[] {
                        this.tablePUMT.LOCA_IDColumn,
                        this.tablePUMT.PUMG_TESTColumn}, false);
            this.Relations.Add(this.relationPUMTPUMG);
            this.relationRCCVSAMP = new global::System.Data.DataRelation("RCCVSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRCCV.LOCA_IDColumn,
                        this.tableRCCV.SAMP_TOPColumn,
                        this.tableRCCV.SAMP_REFColumn,
                        this.tableRCCV.SAMP_TYPEColumn,
                        this.tableRCCV.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRCCVSAMP);
            this.relationRDENSAMP = new global::System.Data.DataRelation("RDENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRDEN.LOCA_IDColumn,
                        this.tableRDEN.SAMP_TOPColumn,
                        this.tableRDEN.SAMP_REFColumn,
                        this.tableRDEN.SAMP_TYPEColumn,
                        this.tableRDEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRDENSAMP);
            this.relationRDYNSAMP = new global::System.Data.DataRelation("RDYNSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRDYN.LOCA_IDColumn,
                        this.tableRDYN.SAMP_TOPColumn,
                        this.tableRDYN.SAMP_REFColumn,
                        this.tableRDYN.SAMP_TYPEColumn,
                        this.tableRDYN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRDYNSAMP);
            this.relationRELDSAMP = new global::System.Data.DataRelation("RELDSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRELD.LOCA_IDColumn,
                        this.tableRELD.SAMP_TOPColumn,
                        this.tableRELD.SAMP_REFColumn,
                        this.tableRELD.SAMP_TYPEColumn,
                        this.tableRELD.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRELDSAMP);
            this.relationRPLTSAMP = new global::System.Data.DataRelation("RPLTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRPLT.LOCA_IDColumn,
                        this.tableRPLT.SAMP_TOPColumn,
                        this.tableRPLT.SAMP_REFColumn,
                        this.tableRPLT.SAMP_TYPEColumn,
                        this.tableRPLT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRPLTSAMP);
            this.relationRSCHSAMP = new global::System.Data.DataRelation("RSCHSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRSCH.LOCA_IDColumn,
                        this.tableRSCH.SAMP_TOPColumn,
                        this.tableRSCH.SAMP_REFColumn,
                        this.tableRSCH.SAMP_TYPEColumn,
                        this.tableRSCH.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRSCHSAMP);
            this.relationRSHRSAMP = new global::System.Data.DataRelation("RSHRSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRSHR.LOCA_IDColumn,
                        this.tableRSHR.SAMP_TOPColumn,
                        this.tableRSHR.SAMP_REFColumn,
                        this.tableRSHR.SAMP_TYPEColumn,
                        this.tableRSHR.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRSHRSAMP);
            this.relationRSWLSAMP = new global::System.Data.DataRelation("RSWLSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRSWL.LOCA_IDColumn,
                        this.tableRSWL.SAMP_TOPColumn,
                        this.tableRSWL.SAMP_REFColumn,
                        this.tableRSWL.SAMP_TYPEColumn,
                        this.tableRSWL.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRSWLSAMP);
            this.relationRTENSAMP = new global::System.Data.DataRelation("RTENSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRTEN.LOCA_IDColumn,
                        this.tableRTEN.SAMP_TOPColumn,
                        this.tableRTEN.SAMP_REFColumn,
                        this.tableRTEN.SAMP_TYPEColumn,
                        this.tableRTEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRTENSAMP);
            this.relationRUCSSAMP = new global::System.Data.DataRelation("RUCSSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRUCS.LOCA_IDColumn,
                        this.tableRUCS.SAMP_TOPColumn,
                        this.tableRUCS.SAMP_REFColumn,
                        this.tableRUCS.SAMP_TYPEColumn,
                        this.tableRUCS.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRUCSSAMP);
            this.relationRWCOSAMP = new global::System.Data.DataRelation("RWCOSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRWCO.LOCA_IDColumn,
                        this.tableRWCO.SAMP_TOPColumn,
                        this.tableRWCO.SAMP_REFColumn,
                        this.tableRWCO.SAMP_TYPEColumn,
                        this.tableRWCO.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRWCOSAMP);
            this.relationSAMPLOCA = new global::System.Data.DataRelation("SAMPLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationSAMPLOCA);
            this.relationSCDGSCPG = new global::System.Data.DataRelation("SCDGSCPG", new global::System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn}, false);
            this.Relations.Add(this.relationSCDGSCPG);
            this.relationSCDTSCDG = new global::System.Data.DataRelation("SCDTSCDG", new global::System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn,
                        this.tableSCDG.SCDG_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCDT.LOCA_IDColumn,
                        this.tableSCDT.SCPG_TESNColumn,
                        this.tableSCDT.SCDG_DPTHColumn}, false);
            this.Relations.Add(this.relationSCDTSCDG);
            this.relationSCPGLOCA = new global::System.Data.DataRelation("SCPGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationSCPGLOCA);
            this.relationSCPTSCPG = new global::System.Data.DataRelation("SCPTSCPG", new global::System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new global::System.Data.DataColumn[] {
                        this.tableSCPT.LOCA_IDColumn,
                        this.tableSCPT.SCPG_TESNColumn}, false);
            this.Relations.Add(this.relationSCPTSCPG);
            this.relationSHBGSAMP = new global::System.Data.DataRelation("SHBGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSHBG.LOCA_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationSHBGSAMP);
            this.relationSUCTSAMP = new global::System.Data.DataRelation("SUCTSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSUCT.LOCA_IDColumn,
                        this.tableSUCT.SAMP_TOPColumn,
                        this.tableSUCT.SAMP_REFColumn,
                        this.tableSUCT.SAMP_TYPEColumn,
                        this.tableSUCT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationSUCTSAMP);
            this.relationTNPCSAMP = new global::System.Data.DataRelation("TNPCSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTNPC.LOCA_IDColumn,
                        this.tableTNPC.SAMP_TOPColumn,
                        this.tableTNPC.SAMP_REFColumn,
                        this.tableTNPC.SAMP_TYPEColumn,
                        this.tableTNPC.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationTNPCSAMP);
            this.relationTREGSAMP = new global::System.Data.DataRelation("TREGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationTREGSAMP);
            this.relationTREMLOCA = new global::System.Data.DataRelation("TREMLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTREM.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationTREMLOCA);
            this.relationTRETTREG = new global::System.Data.DataRelation("TRETTREG", new global::System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn,
                        this.tableTREG.SPEC_REFColumn,
                        this.tableTREG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableTRET.LOCA_IDColumn,
                        this.tableTRET.SAMP_TOPColumn,
                        this.tableTRET.SAMP_REFColumn,
                        this.tableTRET.SAMP_TYPEColumn,
                        this.tableTRET.SAMP_IDColumn,
                        this.tableTRET.SPEC_REFColumn,
                        this.tableTRET.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationTRETTREG);
            this.relationTRIGSAMP = new global::System.Data.DataRelation("TRIGSAMP", new global::System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationTRIGSAMP);
            this.relationTRITTRIG = new global::System.Data.DataRelation("TRITTRIG", new global::System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn,
                        this.tableTRIG.SPEC_REFColumn,
                        this.tableTRIG.SPEC_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableTRIT.LOCA_IDColumn,
                        this.tableTRIT.SAMP_TOPColumn,
                        this.tableTRIT.SAMP_REFColumn,
                        this.tableTRIT.SAMP_TYPEColumn,
                        this.tableTRIT.SAMP_IDColumn,
                        this.tableTRIT.SPEC_REFColumn,
                        this.tableTRIT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationTRITTRIG);
            this.relationWADDLOCA = new global::System.Data.DataRelation("WADDLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWADD.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationWADDLOCA);
            this.relationWETHLOCA = new global::System.Data.DataRelation("WETHLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWETH.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationWETHLOCA);
            this.relationWINSLOCA = new global::System.Data.DataRelation("WINSLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWINS.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationWINSLOCA);
            this.relationWSTDWSTG = new global::System.Data.DataRelation("WSTDWSTG", new global::System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn,
                        this.tableWSTG.WSTG_DPTHColumn}, new global::System.Data.DataColumn[] {
                        this.tableWSTD.LOCA_IDColumn,
                        this.tableWSTD.WSTG_DPTHColumn}, false);
            this.Relations.Add(this.relationWSTDWSTG);
            this.relationWSTGLOCA = new global::System.Data.DataRelation("WSTGLOCA", new global::System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationWSTGLOCA);
        }
    }
}

#pragma warning restore 1591

namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4_NZ : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableUNITS_STORE = ((UNITS_STOREDataTable)(base.Tables["UNITS_STORE"]));
            if ((initTable == true)) {
                if ((this.tableUNITS_STORE != null)) {
                    this.tableUNITS_STORE.InitVars();
                }
            }
            this.tablePROJ = ((PROJDataTable)(base.Tables["PROJ"]));
            if ((initTable == true)) {
                if ((this.tablePROJ != null)) {
                    this.tablePROJ.InitVars();
                }
            }
            this.tableABBR = ((ABBRDataTable)(base.Tables["ABBR"]));
            if ((initTable == true)) {
                if ((this.tableABBR != null)) {
                    this.tableABBR.InitVars();
                }
            }
            this.tableDICT = ((DICTDataTable)(base.Tables["DICT"]));
            if ((initTable == true)) {
                if ((this.tableDICT != null)) {
                    this.tableDICT.InitVars();
                }
            }
            this.tableFILE = ((FILEDataTable)(base.Tables["FILE"]));
            if ((initTable == true)) {
                if ((this.tableFILE != null)) {
                    this.tableFILE.InitVars();
                }
            }
            this.tableTRAN = ((TRANDataTable)(base.Tables["TRAN"]));
            if ((initTable == true)) {
                if ((this.tableTRAN != null)) {
                    this.tableTRAN.InitVars();
                }
            }
            this.tableTYPE = ((TYPEDataTable)(base.Tables["TYPE"]));
            if ((initTable == true)) {
                if ((this.tableTYPE != null)) {
                    this.tableTYPE.InitVars();
                }
            }
            this.tableUNIT = ((UNITDataTable)(base.Tables["UNIT"]));
            if ((initTable == true)) {
                if ((this.tableUNIT != null)) {
                    this.tableUNIT.InitVars();
                }
            }
            this.tableAAVT = ((AAVTDataTable)(base.Tables["AAVT"]));
            if ((initTable == true)) {
                if ((this.tableAAVT != null)) {
                    this.tableAAVT.InitVars();
                }
            }
            this.tableACVT = ((ACVTDataTable)(base.Tables["ACVT"]));
            if ((initTable == true)) {
                if ((this.tableACVT != null)) {
                    this.tableACVT.InitVars();
                }
            }
            this.tableAELO = ((AELODataTable)(base.Tables["AELO"]));
            if ((initTable == true)) {
                if ((this.tableAELO != null)) {
                    this.tableAELO.InitVars();
                }
            }
            this.tableAFLK = ((AFLKDataTable)(base.Tables["AFLK"]));
            if ((initTable == true)) {
                if ((this.tableAFLK != null)) {
                    this.tableAFLK.InitVars();
                }
            }
            this.tableAIVT = ((AIVTDataTable)(base.Tables["AIVT"]));
            if ((initTable == true)) {
                if ((this.tableAIVT != null)) {
                    this.tableAIVT.InitVars();
                }
            }
            this.tableALOS = ((ALOSDataTable)(base.Tables["ALOS"]));
            if ((initTable == true)) {
                if ((this.tableALOS != null)) {
                    this.tableALOS.InitVars();
                }
            }
            this.tableAPSV = ((APSVDataTable)(base.Tables["APSV"]));
            if ((initTable == true)) {
                if ((this.tableAPSV != null)) {
                    this.tableAPSV.InitVars();
                }
            }
            this.tableARTW = ((ARTWDataTable)(base.Tables["ARTW"]));
            if ((initTable == true)) {
                if ((this.tableARTW != null)) {
                    this.tableARTW.InitVars();
                }
            }
            this.tableASDI = ((ASDIDataTable)(base.Tables["ASDI"]));
            if ((initTable == true)) {
                if ((this.tableASDI != null)) {
                    this.tableASDI.InitVars();
                }
            }
            this.tableASNS = ((ASNSDataTable)(base.Tables["ASNS"]));
            if ((initTable == true)) {
                if ((this.tableASNS != null)) {
                    this.tableASNS.InitVars();
                }
            }
            this.tableAWAD = ((AWADDataTable)(base.Tables["AWAD"]));
            if ((initTable == true)) {
                if ((this.tableAWAD != null)) {
                    this.tableAWAD.InitVars();
                }
            }
            this.tableBKFL = ((BKFLDataTable)(base.Tables["BKFL"]));
            if ((initTable == true)) {
                if ((this.tableBKFL != null)) {
                    this.tableBKFL.InitVars();
                }
            }
            this.tableCBRG = ((CBRGDataTable)(base.Tables["CBRG"]));
            if ((initTable == true)) {
                if ((this.tableCBRG != null)) {
                    this.tableCBRG.InitVars();
                }
            }
            this.tableCBRT = ((CBRTDataTable)(base.Tables["CBRT"]));
            if ((initTable == true)) {
                if ((this.tableCBRT != null)) {
                    this.tableCBRT.InitVars();
                }
            }
            this.tableCDIA = ((CDIADataTable)(base.Tables["CDIA"]));
            if ((initTable == true)) {
                if ((this.tableCDIA != null)) {
                    this.tableCDIA.InitVars();
                }
            }
            this.tableCHIS = ((CHISDataTable)(base.Tables["CHIS"]));
            if ((initTable == true)) {
                if ((this.tableCHIS != null)) {
                    this.tableCHIS.InitVars();
                }
            }
            this.tableCHOC = ((CHOCDataTable)(base.Tables["CHOC"]));
            if ((initTable == true)) {
                if ((this.tableCHOC != null)) {
                    this.tableCHOC.InitVars();
                }
            }
            this.tableCMPG = ((CMPGDataTable)(base.Tables["CMPG"]));
            if ((initTable == true)) {
                if ((this.tableCMPG != null)) {
                    this.tableCMPG.InitVars();
                }
            }
            this.tableCMPT = ((CMPTDataTable)(base.Tables["CMPT"]));
            if ((initTable == true)) {
                if ((this.tableCMPT != null)) {
                    this.tableCMPT.InitVars();
                }
            }
            this.tableCONG = ((CONGDataTable)(base.Tables["CONG"]));
            if ((initTable == true)) {
                if ((this.tableCONG != null)) {
                    this.tableCONG.InitVars();
                }
            }
            this.tableCONS = ((CONSDataTable)(base.Tables["CONS"]));
            if ((initTable == true)) {
                if ((this.tableCONS != null)) {
                    this.tableCONS.InitVars();
                }
            }
            this.tableCORE = ((COREDataTable)(base.Tables["CORE"]));
            if ((initTable == true)) {
                if ((this.tableCORE != null)) {
                    this.tableCORE.InitVars();
                }
            }
            this.tableDCPG = ((DCPGDataTable)(base.Tables["DCPG"]));
            if ((initTable == true)) {
                if ((this.tableDCPG != null)) {
                    this.tableDCPG.InitVars();
                }
            }
            this.tableDCPT = ((DCPTDataTable)(base.Tables["DCPT"]));
            if ((initTable == true)) {
                if ((this.tableDCPT != null)) {
                    this.tableDCPT.InitVars();
                }
            }
            this.tableDETL = ((DETLDataTable)(base.Tables["DETL"]));
            if ((initTable == true)) {
                if ((this.tableDETL != null)) {
                    this.tableDETL.InitVars();
                }
            }
            this.tableDISC = ((DISCDataTable)(base.Tables["DISC"]));
            if ((initTable == true)) {
                if ((this.tableDISC != null)) {
                    this.tableDISC.InitVars();
                }
            }
            this.tableDOBS = ((DOBSDataTable)(base.Tables["DOBS"]));
            if ((initTable == true)) {
                if ((this.tableDOBS != null)) {
                    this.tableDOBS.InitVars();
                }
            }
            this.tableDPRB = ((DPRBDataTable)(base.Tables["DPRB"]));
            if ((initTable == true)) {
                if ((this.tableDPRB != null)) {
                    this.tableDPRB.InitVars();
                }
            }
            this.tableDPRG = ((DPRGDataTable)(base.Tables["DPRG"]));
            if ((initTable == true)) {
                if ((this.tableDPRG != null)) {
                    this.tableDPRG.InitVars();
                }
            }
            this.tableDREM = ((DREMDataTable)(base.Tables["DREM"]));
            if ((initTable == true)) {
                if ((this.tableDREM != null)) {
                    this.tableDREM.InitVars();
                }
            }
            this.tableERES = ((ERESDataTable)(base.Tables["ERES"]));
            if ((initTable == true)) {
                if ((this.tableERES != null)) {
                    this.tableERES.InitVars();
                }
            }
            this.tableESCG = ((ESCGDataTable)(base.Tables["ESCG"]));
            if ((initTable == true)) {
                if ((this.tableESCG != null)) {
                    this.tableESCG.InitVars();
                }
            }
            this.tableESCT = ((ESCTDataTable)(base.Tables["ESCT"]));
            if ((initTable == true)) {
                if ((this.tableESCT != null)) {
                    this.tableESCT.InitVars();
                }
            }
            this.tableFLSH = ((FLSHDataTable)(base.Tables["FLSH"]));
            if ((initTable == true)) {
                if ((this.tableFLSH != null)) {
                    this.tableFLSH.InitVars();
                }
            }
            this.tableFRAC = ((FRACDataTable)(base.Tables["FRAC"]));
            if ((initTable == true)) {
                if ((this.tableFRAC != null)) {
                    this.tableFRAC.InitVars();
                }
            }
            this.tableFRST = ((FRSTDataTable)(base.Tables["FRST"]));
            if ((initTable == true)) {
                if ((this.tableFRST != null)) {
                    this.tableFRST.InitVars();
                }
            }
            this.tableGCHM = ((GCHMDataTable)(base.Tables["GCHM"]));
            if ((initTable == true)) {
                if ((this.tableGCHM != null)) {
                    this.tableGCHM.InitVars();
                }
            }
            this.tableGEOL = ((GEOLDataTable)(base.Tables["GEOL"]));
            if ((initTable == true)) {
                if ((this.tableGEOL != null)) {
                    this.tableGEOL.InitVars();
                }
            }
            this.tableGRAG = ((GRAGDataTable)(base.Tables["GRAG"]));
            if ((initTable == true)) {
                if ((this.tableGRAG != null)) {
                    this.tableGRAG.InitVars();
                }
            }
            this.tableGRAT = ((GRATDataTable)(base.Tables["GRAT"]));
            if ((initTable == true)) {
                if ((this.tableGRAT != null)) {
                    this.tableGRAT.InitVars();
                }
            }
            this.tableHDIA = ((HDIADataTable)(base.Tables["HDIA"]));
            if ((initTable == true)) {
                if ((this.tableHDIA != null)) {
                    this.tableHDIA.InitVars();
                }
            }
            this.tableHDPH = ((HDPHDataTable)(base.Tables["HDPH"]));
            if ((initTable == true)) {
                if ((this.tableHDPH != null)) {
                    this.tableHDPH.InitVars();
                }
            }
            this.tableHORN = ((HORNDataTable)(base.Tables["HORN"]));
            if ((initTable == true)) {
                if ((this.tableHORN != null)) {
                    this.tableHORN.InitVars();
                }
            }
            this.tableICBR = ((ICBRDataTable)(base.Tables["ICBR"]));
            if ((initTable == true)) {
                if ((this.tableICBR != null)) {
                    this.tableICBR.InitVars();
                }
            }
            this.tableIDEN = ((IDENDataTable)(base.Tables["IDEN"]));
            if ((initTable == true)) {
                if ((this.tableIDEN != null)) {
                    this.tableIDEN.InitVars();
                }
            }
            this.tableIFID = ((IFIDDataTable)(base.Tables["IFID"]));
            if ((initTable == true)) {
                if ((this.tableIFID != null)) {
                    this.tableIFID.InitVars();
                }
            }
            this.tableIPEN = ((IPENDataTable)(base.Tables["IPEN"]));
            if ((initTable == true)) {
                if ((this.tableIPEN != null)) {
                    this.tableIPEN.InitVars();
                }
            }
            this.tableIPID = ((IPIDDataTable)(base.Tables["IPID"]));
            if ((initTable == true)) {
                if ((this.tableIPID != null)) {
                    this.tableIPID.InitVars();
                }
            }
            this.tableIPRG = ((IPRGDataTable)(base.Tables["IPRG"]));
            if ((initTable == true)) {
                if ((this.tableIPRG != null)) {
                    this.tableIPRG.InitVars();
                }
            }
            this.tableIPRT = ((IPRTDataTable)(base.Tables["IPRT"]));
            if ((initTable == true)) {
                if ((this.tableIPRT != null)) {
                    this.tableIPRT.InitVars();
                }
            }
            this.tableIRDX = ((IRDXDataTable)(base.Tables["IRDX"]));
            if ((initTable == true)) {
                if ((this.tableIRDX != null)) {
                    this.tableIRDX.InitVars();
                }
            }
            this.tableIRES = ((IRESDataTable)(base.Tables["IRES"]));
            if ((initTable == true)) {
                if ((this.tableIRES != null)) {
                    this.tableIRES.InitVars();
                }
            }
            this.tableISAG = ((ISAGDataTable)(base.Tables["ISAG"]));
            if ((initTable == true)) {
                if ((this.tableISAG != null)) {
                    this.tableISAG.InitVars();
                }
            }
            this.tableISAT = ((ISATDataTable)(base.Tables["ISAT"]));
            if ((initTable == true)) {
                if ((this.tableISAT != null)) {
                    this.tableISAT.InitVars();
                }
            }
            this.tableISPT = ((ISPTDataTable)(base.Tables["ISPT"]));
            if ((initTable == true)) {
                if ((this.tableISPT != null)) {
                    this.tableISPT.InitVars();
                }
            }
            this.tableIVAN = ((IVANDataTable)(base.Tables["IVAN"]));
            if ((initTable == true)) {
                if ((this.tableIVAN != null)) {
                    this.tableIVAN.InitVars();
                }
            }
            this.tableLBSG = ((LBSGDataTable)(base.Tables["LBSG"]));
            if ((initTable == true)) {
                if ((this.tableLBSG != null)) {
                    this.tableLBSG.InitVars();
                }
            }
            this.tableLBST = ((LBSTDataTable)(base.Tables["LBST"]));
            if ((initTable == true)) {
                if ((this.tableLBST != null)) {
                    this.tableLBST.InitVars();
                }
            }
            this.tableLDEN = ((LDENDataTable)(base.Tables["LDEN"]));
            if ((initTable == true)) {
                if ((this.tableLDEN != null)) {
                    this.tableLDEN.InitVars();
                }
            }
            this.tableLLIN = ((LLINDataTable)(base.Tables["LLIN"]));
            if ((initTable == true)) {
                if ((this.tableLLIN != null)) {
                    this.tableLLIN.InitVars();
                }
            }
            this.tableLLPL = ((LLPLDataTable)(base.Tables["LLPL"]));
            if ((initTable == true)) {
                if ((this.tableLLPL != null)) {
                    this.tableLLPL.InitVars();
                }
            }
            this.tableLNMC = ((LNMCDataTable)(base.Tables["LNMC"]));
            if ((initTable == true)) {
                if ((this.tableLNMC != null)) {
                    this.tableLNMC.InitVars();
                }
            }
            this.tableLOCA = ((LOCADataTable)(base.Tables["LOCA"]));
            if ((initTable == true)) {
                if ((this.tableLOCA != null)) {
                    this.tableLOCA.InitVars();
                }
            }
            this.tableLPDN = ((LPDNDataTable)(base.Tables["LPDN"]));
            if ((initTable == true)) {
                if ((this.tableLPDN != null)) {
                    this.tableLPDN.InitVars();
                }
            }
            this.tableLPEN = ((LPENDataTable)(base.Tables["LPEN"]));
            if ((initTable == true)) {
                if ((this.tableLPEN != null)) {
                    this.tableLPEN.InitVars();
                }
            }
            this.tableLRES = ((LRESDataTable)(base.Tables["LRES"]));
            if ((initTable == true)) {
                if ((this.tableLRES != null)) {
                    this.tableLRES.InitVars();
                }
            }
            this.tableLSLT = ((LSLTDataTable)(base.Tables["LSLT"]));
            if ((initTable == true)) {
                if ((this.tableLSLT != null)) {
                    this.tableLSLT.InitVars();
                }
            }
            this.tableLSTG = ((LSTGDataTable)(base.Tables["LSTG"]));
            if ((initTable == true)) {
                if ((this.tableLSTG != null)) {
                    this.tableLSTG.InitVars();
                }
            }
            this.tableLSTT = ((LSTTDataTable)(base.Tables["LSTT"]));
            if ((initTable == true)) {
                if ((this.tableLSTT != null)) {
                    this.tableLSTT.InitVars();
                }
            }
            this.tableLVAN = ((LVANDataTable)(base.Tables["LVAN"]));
            if ((initTable == true)) {
                if ((this.tableLVAN != null)) {
                    this.tableLVAN.InitVars();
                }
            }
            this.tableMCVG = ((MCVGDataTable)(base.Tables["MCVG"]));
            if ((initTable == true)) {
                if ((this.tableMCVG != null)) {
                    this.tableMCVG.InitVars();
                }
            }
            this.tableMCVT = ((MCVTDataTable)(base.Tables["MCVT"]));
            if ((initTable == true)) {
                if ((this.tableMCVT != null)) {
                    this.tableMCVT.InitVars();
                }
            }
            this.tableMOND = ((MONDDataTable)(base.Tables["MOND"]));
            if ((initTable == true)) {
                if ((this.tableMOND != null)) {
                    this.tableMOND.InitVars();
                }
            }
            this.tableMONG = ((MONGDataTable)(base.Tables["MONG"]));
            if ((initTable == true)) {
                if ((this.tableMONG != null)) {
                    this.tableMONG.InitVars();
                }
            }
            this.tablePIPE = ((PIPEDataTable)(base.Tables["PIPE"]));
            if ((initTable == true)) {
                if ((this.tablePIPE != null)) {
                    this.tablePIPE.InitVars();
                }
            }
            this.tablePLTG = ((PLTGDataTable)(base.Tables["PLTG"]));
            if ((initTable == true)) {
                if ((this.tablePLTG != null)) {
                    this.tablePLTG.InitVars();
                }
            }
            this.tablePLTT = ((PLTTDataTable)(base.Tables["PLTT"]));
            if ((initTable == true)) {
                if ((this.tablePLTT != null)) {
                    this.tablePLTT.InitVars();
                }
            }
            this.tablePMTD = ((PMTDDataTable)(base.Tables["PMTD"]));
            if ((initTable == true)) {
                if ((this.tablePMTD != null)) {
                    this.tablePMTD.InitVars();
                }
            }
            this.tablePMTG = ((PMTGDataTable)(base.Tables["PMTG"]));
            if ((initTable == true)) {
                if ((this.tablePMTG != null)) {
                    this.tablePMTG.InitVars();
                }
            }
            this.tablePMTL = ((PMTLDataTable)(base.Tables["PMTL"]));
            if ((initTable == true)) {
                if ((this.tablePMTL != null)) {
                    this.tablePMTL.InitVars();
                }
            }
            this.tablePREM = ((PREMDataTable)(base.Tables["PREM"]));
            if ((initTable == true)) {
                if ((this.tablePREM != null)) {
                    this.tablePREM.InitVars();
                }
            }
            this.tablePTIM = ((PTIMDataTable)(base.Tables["PTIM"]));
            if ((initTable == true)) {
                if ((this.tablePTIM != null)) {
                    this.tablePTIM.InitVars();
                }
            }
            this.tablePTST = ((PTSTDataTable)(base.Tables["PTST"]));
            if ((initTable == true)) {
                if ((this.tablePTST != null)) {
                    this.tablePTST.InitVars();
                }
            }
            this.tablePUMG = ((PUMGDataTable)(base.Tables["PUMG"]));
            if ((initTable == true)) {
                if ((this.tablePUMG != null)) {
                    this.tablePUMG.InitVars();
                }
            }
            this.tablePUMT = ((PUMTDataTable)(base.Tables["PUMT"]));
            if ((initTable == true)) {
                if ((this.tablePUMT != null)) {
                    this.tablePUMT.InitVars();
                }
            }
            this.tableRCCV = ((RCCVDataTable)(base.Tables["RCCV"]));
            if ((initTable == true)) {
                if ((this.tableRCCV != null)) {
                    this.tableRCCV.InitVars();
                }
            }
            this.tableRDEN = ((RDENDataTable)(base.Tables["RDEN"]));
            if ((initTable == true)) {
                if ((this.tableRDEN != null)) {
                    this.tableRDEN.InitVars();
                }
            }
            this.tableLDYN = ((LDYNDataTable)(base.Tables["LDYN"]));
            if ((initTable == true)) {
                if ((this.tableLDYN != null)) {
                    this.tableLDYN.InitVars();
                }
            }
            this.tableRELD = ((RELDDataTable)(base.Tables["RELD"]));
            if ((initTable == true)) {
                if ((this.tableRELD != null)) {
                    this.tableRELD.InitVars();
                }
            }
            this.tableRPLT = ((RPLTDataTable)(base.Tables["RPLT"]));
            if ((initTable == true)) {
                if ((this.tableRPLT != null)) {
                    this.tableRPLT.InitVars();
                }
            }
            this.tableRSCH = ((RSCHDataTable)(base.Tables["RSCH"]));
            if ((initTable == true)) {
                if ((this.tableRSCH != null)) {
                    this.tableRSCH.InitVars();
                }
            }
            this.tableRSHR = ((RSHRDataTable)(base.Tables["RSHR"]));
            if ((initTable == true)) {
                if ((this.tableRSHR != null)) {
                    this.tableRSHR.InitVars();
                }
            }
            this.tableLSWL = ((LSWLDataTable)(base.Tables["LSWL"]));
            if ((initTable == true)) {
                if ((this.tableLSWL != null)) {
                    this.tableLSWL.InitVars();
                }
            }
            this.tableRTEN = ((RTENDataTable)(base.Tables["RTEN"]));
            if ((initTable == true)) {
                if ((this.tableRTEN != null)) {
                    this.tableRTEN.InitVars();
                }
            }
            this.tableRUCS = ((RUCSDataTable)(base.Tables["RUCS"]));
            if ((initTable == true)) {
                if ((this.tableRUCS != null)) {
                    this.tableRUCS.InitVars();
                }
            }
            this.tableRWCO = ((RWCODataTable)(base.Tables["RWCO"]));
            if ((initTable == true)) {
                if ((this.tableRWCO != null)) {
                    this.tableRWCO.InitVars();
                }
            }
            this.tableSAMP = ((SAMPDataTable)(base.Tables["SAMP"]));
            if ((initTable == true)) {
                if ((this.tableSAMP != null)) {
                    this.tableSAMP.InitVars();
                }
            }
            this.tableSCDG = ((SCDGDataTable)(base.Tables["SCDG"]));
            if ((initTable == true)) {
                if ((this.tableSCDG != null)) {
                    this.tableSCDG.InitVars();
                }
            }
            this.tableSCDT = ((SCDTDataTable)(base.Tables["SCDT"]));
            if ((initTable == true)) {
                if ((this.tableSCDT != null)) {
                    this.tableSCDT.InitVars();
                }
            }
            this.tableSCPG = ((SCPGDataTable)(base.Tables["SCPG"]));
            if ((initTable == true)) {
                if ((this.tableSCPG != null)) {
                    this.tableSCPG.InitVars();
                }
            }
            this.tableSCPP = ((SCPPDataTable)(base.Tables["SCPP"]));
            if ((initTable == true)) {
                if ((this.tableSCPP != null)) {
                    this.tableSCPP.InitVars();
                }
            }
            this.tableSCPT = ((SCPTDataTable)(base.Tables["SCPT"]));
            if ((initTable == true)) {
                if ((this.tableSCPT != null)) {
                    this.tableSCPT.InitVars();
                }
            }
            this.tableSHBG = ((SHBGDataTable)(base.Tables["SHBG"]));
            if ((initTable == true)) {
                if ((this.tableSHBG != null)) {
                    this.tableSHBG.InitVars();
                }
            }
            this.tableSHBT = ((SHBTDataTable)(base.Tables["SHBT"]));
            if ((initTable == true)) {
                if ((this.tableSHBT != null)) {
                    this.tableSHBT.InitVars();
                }
            }
            this.tableSTND = ((STNDDataTable)(base.Tables["STND"]));
            if ((initTable == true)) {
                if ((this.tableSTND != null)) {
                    this.tableSTND.InitVars();
                }
            }
            this.tableSUCT = ((SUCTDataTable)(base.Tables["SUCT"]));
            if ((initTable == true)) {
                if ((this.tableSUCT != null)) {
                    this.tableSUCT.InitVars();
                }
            }
            this.tableTNPC = ((TNPCDataTable)(base.Tables["TNPC"]));
            if ((initTable == true)) {
                if ((this.tableTNPC != null)) {
                    this.tableTNPC.InitVars();
                }
            }
            this.tableTREG = ((TREGDataTable)(base.Tables["TREG"]));
            if ((initTable == true)) {
                if ((this.tableTREG != null)) {
                    this.tableTREG.InitVars();
                }
            }
            this.tableTREM = ((TREMDataTable)(base.Tables["TREM"]));
            if ((initTable == true)) {
                if ((this.tableTREM != null)) {
                    this.tableTREM.InitVars();
                }
            }
            this.tableTRET = ((TRETDataTable)(base.Tables["TRET"]));
            if ((initTable == true)) {
                if ((this.tableTRET != null)) {
                    this.tableTRET.InitVars();
                }
            }
            this.tableTRIG = ((TRIGDataTable)(base.Tables["TRIG"]));
            if ((initTable == true)) {
                if ((this.tableTRIG != null)) {
                    this.tableTRIG.InitVars();
                }
            }
            this.tableTRIT = ((TRITDataTable)(base.Tables["TRIT"]));
            if ((initTable == true)) {
                if ((this.tableTRIT != null)) {
                    this.tableTRIT.InitVars();
                }
            }
            this.tableWADD = ((WADDDataTable)(base.Tables["WADD"]));
            if ((initTable == true)) {
                if ((this.tableWADD != null)) {
                    this.tableWADD.InitVars();
                }
            }
            this.tableWETH = ((WETHDataTable)(base.Tables["WETH"]));
            if ((initTable == true)) {
                if ((this.tableWETH != null)) {
                    this.tableWETH.InitVars();
                }
            }
            this.tableWINS = ((WINSDataTable)(base.Tables["WINS"]));
            if ((initTable == true)) {
                if ((this.tableWINS != null)) {
                    this.tableWINS.InitVars();
                }
            }
            this.tableWSTD = ((WSTDDataTable)(base.Tables["WSTD"]));
            if ((initTable == true)) {
                if ((this.tableWSTD != null)) {
                    this.tableWSTD.InitVars();
                }
            }
            this.tableWSTG = ((WSTGDataTable)(base.Tables["WSTG"]));
            if ((initTable == true)) {
                if ((this.tableWSTG != null)) {
                    this.tableWSTG.InitVars();
                }
            }
            this.tableLINE_REFERENCE = ((LINE_REFERENCEDataTable)(base.Tables["LINE_REFERENCE"]));
            if ((initTable == true)) {
                if ((this.tableLINE_REFERENCE != null)) {
                    this.tableLINE_REFERENCE.InitVars();
                }
            }
            this.tableEXTRA_UNITS = ((EXTRA_UNITSDataTable)(base.Tables["EXTRA_UNITS"]));
            if ((initTable == true)) {
                if ((this.tableEXTRA_UNITS != null)) {
                    this.tableEXTRA_UNITS.InitVars();
                }
            }
            this.tableNO_UNITS = ((NO_UNITSDataTable)(base.Tables["NO_UNITS"]));
            if ((initTable == true)) {
                if ((this.tableNO_UNITS != null)) {
                    this.tableNO_UNITS.InitVars();
                }
            }
            this.tableGROUP_ORDER = ((GROUP_ORDERDataTable)(base.Tables["GROUP_ORDER"]));
            if ((initTable == true)) {
                if ((this.tableGROUP_ORDER != null)) {
                    this.tableGROUP_ORDER.InitVars();
                }
            }
            this.tableABBR_PICKLIST = ((ABBR_PICKLISTDataTable)(base.Tables["ABBR_PICKLIST"]));
            if ((initTable == true)) {
                if ((this.tableABBR_PICKLIST != null)) {
                    this.tableABBR_PICKLIST.InitVars();
                }
            }
            this.tableTYPES_STORE = ((TYPES_STOREDataTable)(base.Tables["TYPES_STORE"]));
            if ((initTable == true)) {
                if ((this.tableTYPES_STORE != null)) {
                    this.tableTYPES_STORE.InitVars();
                }
            }
            this.tableREQUIRED_FIELDS = ((REQUIRED_FIELDSDataTable)(base.Tables["REQUIRED_FIELDS"]));
            if ((initTable == true)) {
                if ((this.tableREQUIRED_FIELDS != null)) {
                    this.tableREQUIRED_FIELDS.InitVars();
                }
            }
            this.tableALLO = ((ALLODataTable)(base.Tables["ALLO"]));
            if ((initTable == true)) {
                if ((this.tableALLO != null)) {
                    this.tableALLO.InitVars();
                }
            }
            this.tableDMDG = ((DMDGDataTable)(base.Tables["DMDG"]));
            if ((initTable == true)) {
                if ((this.tableDMDG != null)) {
                    this.tableDMDG.InitVars();
                }
            }
            this.tableDMDT = ((DMDTDataTable)(base.Tables["DMDT"]));
            if ((initTable == true)) {
                if ((this.tableDMDT != null)) {
                    this.tableDMDT.InitVars();
                }
            }
            this.tableDMTG = ((DMTGDataTable)(base.Tables["DMTG"]));
            if ((initTable == true)) {
                if ((this.tableDMTG != null)) {
                    this.tableDMTG.InitVars();
                }
            }
            this.tableDMTP = ((DMTPDataTable)(base.Tables["DMTP"]));
            if ((initTable == true)) {
                if ((this.tableDMTP != null)) {
                    this.tableDMTP.InitVars();
                }
            }
            this.tableDMTT = ((DMTTDataTable)(base.Tables["DMTT"]));
            if ((initTable == true)) {
                if ((this.tableDMTT != null)) {
                    this.tableDMTT.InitVars();
                }
            }
            this.tableORGC = ((ORGCDataTable)(base.Tables["ORGC"]));
            if ((initTable == true)) {
                if ((this.tableORGC != null)) {
                    this.tableORGC.InitVars();
                }
            }
            this.tablePHDC = ((PHDCDataTable)(base.Tables["PHDC"]));
            if ((initTable == true)) {
                if ((this.tablePHDC != null)) {
                    this.tablePHDC.InitVars();
                }
            }
            this.tableRSHD = ((RSHDDataTable)(base.Tables["RSHD"]));
            if ((initTable == true)) {
                if ((this.tableRSHD != null)) {
                    this.tableRSHD.InitVars();
                }
            }
            this.tableRSHG = ((RSHGDataTable)(base.Tables["RSHG"]));
            if ((initTable == true)) {
                if ((this.tableRSHG != null)) {
                    this.tableRSHG.InitVars();
                }
            }
            this.tableSHSW = ((SHSWDataTable)(base.Tables["SHSW"]));
            if ((initTable == true)) {
                if ((this.tableSHSW != null)) {
                    this.tableSHSW.InitVars();
                }
            }
            this.relationAAVTSAMP = base.Relations["AAVTSAMP"];
            this.relationACVTSAMP = base.Relations["ACVTSAMP"];
            this.relationAELOSAMP = base.Relations["AELOSAMP"];
            this.relationAFLKSAMP = base.Relations["AFLKSAMP"];
            this.relationAIVTSAMP = base.Relations["AIVTSAMP"];
            this.relationALOSSAMP = base.Relations["ALOSSAMP"];
            this.relationAPSVSAMP = base.Relations["APSVSAMP"];
            this.relationARTWSAMP = base.Relations["ARTWSAMP"];
            this.relationASDISAMP = base.Relations["ASDISAMP"];
            this.relationASNSSAMP = base.Relations["ASNSSAMP"];
            this.relationAWADSAMP = base.Relations["AWADSAMP"];
            this.relationBKFLLOCA = base.Relations["BKFLLOCA"];
            this.relationCBRGSAMP = base.Relations["CBRGSAMP"];
            this.relationCBRTCBRG = base.Relations["CBRTCBRG"];
            this.relationCDIALOCA = base.Relations["CDIALOCA"];
            this.relationCHISLOCA = base.Relations["CHISLOCA"];
            this.relationCHOCSAMP = base.Relations["CHOCSAMP"];
            this.relationCMPGSAMP = base.Relations["CMPGSAMP"];
            this.relationCMPTCMPG = base.Relations["CMPTCMPG"];
            this.relationCONGSAMP = base.Relations["CONGSAMP"];
            this.relationCONSCONG = base.Relations["CONSCONG"];
            this.relationCORELOCA = base.Relations["CORELOCA"];
            this.relationDCPGLOCA = base.Relations["DCPGLOCA"];
            this.relationDCPTDCPG = base.Relations["DCPTDCPG"];
            this.relationDETLLOCA = base.Relations["DETLLOCA"];
            this.relationDISCLOCA = base.Relations["DISCLOCA"];
            this.relationDOBSLOCA = base.Relations["DOBSLOCA"];
            this.relationDPRBDPRG = base.Relations["DPRBDPRG"];
            this.relationDPRGLOCA = base.Relations["DPRGLOCA"];
            this.relationDREMLOCA = base.Relations["DREMLOCA"];
            this.relationERESSAMP = base.Relations["ERESSAMP"];
            this.relationESCGSAMP = base.Relations["ESCGSAMP"];
            this.relationESCTESCG = base.Relations["ESCTESCG"];
            this.relationFLSHLOCA = base.Relations["FLSHLOCA"];
            this.relationFRACLOCA = base.Relations["FRACLOCA"];
            this.relationFRSTSAMP = base.Relations["FRSTSAMP"];
            this.relationGCHMSAMP = base.Relations["GCHMSAMP"];
            this.relationGEOLLOCA = base.Relations["GEOLLOCA"];
            this.relationGRAGSAMP = base.Relations["GRAGSAMP"];
            this.relationGRATGRAG = base.Relations["GRATGRAG"];
            this.relationHDIALOCA = base.Relations["HDIALOCA"];
            this.relationHDPHLOCA = base.Relations["HDPHLOCA"];
            this.relationHORNLOCA = base.Relations["HORNLOCA"];
            this.relationICBRLOCA = base.Relations["ICBRLOCA"];
            this.relationIDENLOCA = base.Relations["IDENLOCA"];
            this.relationIFIDLOCA = base.Relations["IFIDLOCA"];
            this.relationIPENLOCA = base.Relations["IPENLOCA"];
            this.relationIPIDLOCA = base.Relations["IPIDLOCA"];
            this.relationIPRGLOCA = base.Relations["IPRGLOCA"];
            this.relationIPRTIPRG = base.Relations["IPRTIPRG"];
            this.relationIRDXLOCA = base.Relations["IRDXLOCA"];
            this.relationIRESLOCA = base.Relations["IRESLOCA"];
            this.relationISAGLOCA = base.Relations["ISAGLOCA"];
            this.relationISATISAG = base.Relations["ISATISAG"];
            this.relationISPTLOCA = base.Relations["ISPTLOCA"];
            this.relationIVANLOCA = base.Relations["IVANLOCA"];
            this.relationLBSTLBSG = base.Relations["LBSTLBSG"];
            this.relationLDENSAMP = base.Relations["LDENSAMP"];
            this.relationLLINSAMP = base.Relations["LLINSAMP"];
            this.relationLLPLSAMP = base.Relations["LLPLSAMP"];
            this.relationLNMCSAMP = base.Relations["LNMCSAMP"];
            this.relationLPDNSAMP = base.Relations["LPDNSAMP"];
            this.relationLPENSAMP = base.Relations["LPENSAMP"];
            this.relationLRESSAMP = base.Relations["LRESSAMP"];
            this.relationLSLTSAMP = base.Relations["LSLTSAMP"];
            this.relationLSTGSAMP = base.Relations["LSTGSAMP"];
            this.relationLSTTLSTG = base.Relations["LSTTLSTG"];
            this.relationLVANSAMP = base.Relations["LVANSAMP"];
            this.relationMCVGSAMP = base.Relations["MCVGSAMP"];
            this.relationMCVTMCVG = base.Relations["MCVTMCVG"];
            this.relationMONDMONG = base.Relations["MONDMONG"];
            this.relationMONGLOCA = base.Relations["MONGLOCA"];
            this.relationPIPELOCA = base.Relations["PIPELOCA"];
            this.relationPLTGLOCA = base.Relations["PLTGLOCA"];
            this.relationPLTTPLTG = base.Relations["PLTTPLTG"];
            this.relationPMTDPMTG = base.Relations["PMTDPMTG"];
            this.relationPMTGLOCA = base.Relations["PMTGLOCA"];
            this.relationPMTLPMTD = base.Relations["PMTLPMTD"];
            this.relationPTIMLOCA = base.Relations["PTIMLOCA"];
            this.relationPTSTSAMP = base.Relations["PTSTSAMP"];
            this.relationPUMGLOCA = base.Relations["PUMGLOCA"];
            this.relationPUMTPUMG = base.Relations["PUMTPUMG"];
            this.relationRCCVSAMP = base.Relations["RCCVSAMP"];
            this.relationRDENSAMP = base.Relations["RDENSAMP"];
            this.relationLDYNSAMP = base.Relations["LDYNSAMP"];
            this.relationRELDSAMP = base.Relations["RELDSAMP"];
            this.relationRPLTSAMP = base.Relations["RPLTSAMP"];
            this.relationRSCHSAMP = base.Relations["RSCHSAMP"];
            this.relationRSHRSAMP = base.Relations["RSHRSAMP"];
            this.relationLSWLSAMP = base.Relations["LSWLSAMP"];
            this.relationRTENSAMP = base.Relations["RTENSAMP"];
            this.relationRUCSSAMP = base.Relations["RUCSSAMP"];
            this.relationRWCOSAMP = base.Relations["RWCOSAMP"];
            this.relationSAMPLOCA = base.Relations["SAMPLOCA"];
            this.relationSCDGSCPG = base.Relations["SCDGSCPG"];
            this.relationSCDTSCDG = base.Relations["SCDTSCDG"];
            this.relationSCPGLOCA = base.Relations["SCPGLOCA"];
            this.relationSCPPSCPG = base.Relations["SCPPSCPG"];
            this.relationSCPTSCPG = base.Relations["SCPTSCPG"];
            this.relationSHBGSAMP = base.Relations["SHBGSAMP"];
            this.relationSHBTSHBG = base.Relations["SHBTSHBG"];
            this.relationSUCTSAMP = base.Relations["SUCTSAMP"];
            this.relationTNPCSAMP = base.Relations["TNPCSAMP"];
            this.relationTREGSAMP = base.Relations["TREGSAMP"];
            this.relationTREMLOCA = base.Relations["TREMLOCA"];
            this.relationTRETTREG = base.Relations["TRETTREG"];
            this.relationTRIGSAMP = base.Relations["TRIGSAMP"];
            this.relationTRITTRIG = base.Relations["TRITTRIG"];
            this.relationWADDLOCA = base.Relations["WADDLOCA"];
            this.relationWETHLOCA = base.Relations["WETHLOCA"];
            this.relationWINSLOCA = base.Relations["WINSLOCA"];
            this.relationWSTDWSTG = base.Relations["WSTDWSTG"];
            this.relationWSTGLOCA = base.Relations["WSTGLOCA"];
        }
    }
}

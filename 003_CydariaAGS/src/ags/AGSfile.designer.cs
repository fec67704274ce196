#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    public partial class AGSfile : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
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
            this.tableCLSS = ((CLSSDataTable)(base.Tables["CLSS"]));
            if ((initTable == true)) {
                if ((this.tableCLSS != null)) {
                    this.tableCLSS.InitVars();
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
            this.tableCNMT = ((CNMTDataTable)(base.Tables["CNMT"]));
            if ((initTable == true)) {
                if ((this.tableCNMT != null)) {
                    this.tableCNMT.InitVars();
                }
            }
            this.tableCODE = ((CODEDataTable)(base.Tables["CODE"]));
            if ((initTable == true)) {
                if ((this.tableCODE != null)) {
                    this.tableCODE.InitVars();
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
            this.tableDETL = ((DETLDataTable)(base.Tables["DETL"]));
            if ((initTable == true)) {
                if ((this.tableDETL != null)) {
                    this.tableDETL.InitVars();
                }
            }
            this.tableDICT = ((DICTDataTable)(base.Tables["DICT"]));
            if ((initTable == true)) {
                if ((this.tableDICT != null)) {
                    this.tableDICT.InitVars();
                }
            }
            this.tableDISC = ((DISCDataTable)(base.Tables["DISC"]));
            if ((initTable == true)) {
                if ((this.tableDISC != null)) {
                    this.tableDISC.InitVars();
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
            this.tableFILE = ((FILEDataTable)(base.Tables["FILE"]));
            if ((initTable == true)) {
                if ((this.tableFILE != null)) {
                    this.tableFILE.InitVars();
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
            this.tableGEOL = ((GEOLDataTable)(base.Tables["GEOL"]));
            if ((initTable == true)) {
                if ((this.tableGEOL != null)) {
                    this.tableGEOL.InitVars();
                }
            }
            this.tableHDIA = ((HDIADataTable)(base.Tables["HDIA"]));
            if ((initTable == true)) {
                if ((this.tableHDIA != null)) {
                    this.tableHDIA.InitVars();
                }
            }
            this.tableHOLE = ((HOLEDataTable)(base.Tables["HOLE"]));
            if ((initTable == true)) {
                if ((this.tableHOLE != null)) {
                    this.tableHOLE.InitVars();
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
            this.tableIPRM = ((IPRMDataTable)(base.Tables["IPRM"]));
            if ((initTable == true)) {
                if ((this.tableIPRM != null)) {
                    this.tableIPRM.InitVars();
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
            this.tablePUMP = ((PUMPDataTable)(base.Tables["PUMP"]));
            if ((initTable == true)) {
                if ((this.tablePUMP != null)) {
                    this.tablePUMP.InitVars();
                }
            }
            this.tableRELD = ((RELDDataTable)(base.Tables["RELD"]));
            if ((initTable == true)) {
                if ((this.tableRELD != null)) {
                    this.tableRELD.InitVars();
                }
            }
            this.tableROCK = ((ROCKDataTable)(base.Tables["ROCK"]));
            if ((initTable == true)) {
                if ((this.tableROCK != null)) {
                    this.tableROCK.InitVars();
                }
            }
            this.tableSAMP = ((SAMPDataTable)(base.Tables["SAMP"]));
            if ((initTable == true)) {
                if ((this.tableSAMP != null)) {
                    this.tableSAMP.InitVars();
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
            this.tableTRIG = ((TRIGDataTable)(base.Tables["TRIG"]));
            if ((initTable == true)) {
                if ((this.tableTRIG != null)) {
                    this.tableTRIG.InitVars();
                }
            }
            this.tableTRIX = ((TRIXDataTable)(base.Tables["TRIX"]));
            if ((initTable == true)) {
                if ((this.tableTRIX != null)) {
                    this.tableTRIX.InitVars();
                }
            }
            this.tableUNIT = ((UNITDataTable)(base.Tables["UNIT"]));
            if ((initTable == true)) {
                if ((this.tableUNIT != null)) {
                    this.tableUNIT.InitVars();
                }
            }
            this.tableWETH = ((WETHDataTable)(base.Tables["WETH"]));
            if ((initTable == true)) {
                if ((this.tableWETH != null)) {
                    this.tableWETH.InitVars();
                }
            }
            this.tableWSTK = ((WSTKDataTable)(base.Tables["WSTK"]));
            if ((initTable == true)) {
                if ((this.tableWSTK != null)) {
                    this.tableWSTK.InitVars();
                }
            }
            this.tableUNITS_STORE = ((UNITS_STOREDataTable)(base.Tables["UNITS_STORE"]));
            if ((initTable == true)) {
                if ((this.tableUNITS_STORE != null)) {
                    this.tableUNITS_STORE.InitVars();
                }
            }
            this.tableLINE_REFERENCE = ((LINE_REFERENCEDataTable)(base.Tables["LINE_REFERENCE"]));
            if ((initTable == true)) {
                if ((this.tableLINE_REFERENCE != null)) {
                    this.tableLINE_REFERENCE.InitVars();
                }
            }
            this.tableABBR_PICKLIST = ((ABBR_PICKLISTDataTable)(base.Tables["ABBR_PICKLIST"]));
            if ((initTable == true)) {
                if ((this.tableABBR_PICKLIST != null)) {
                    this.tableABBR_PICKLIST.InitVars();
                }
            }
            this.tableCODE_PICKLIST = ((CODE_PICKLISTDataTable)(base.Tables["CODE_PICKLIST"]));
            if ((initTable == true)) {
                if ((this.tableCODE_PICKLIST != null)) {
                    this.tableCODE_PICKLIST.InitVars();
                }
            }
            this.tableGROUP_ORDER = ((GROUP_ORDERDataTable)(base.Tables["GROUP_ORDER"]));
            if ((initTable == true)) {
                if ((this.tableGROUP_ORDER != null)) {
                    this.tableGROUP_ORDER.InitVars();
                }
            }
            this.tableNO_UNITS = ((NO_UNITSDataTable)(base.Tables["NO_UNITS"]));
            if ((initTable == true)) {
                if ((this.tableNO_UNITS != null)) {
                    this.tableNO_UNITS.InitVars();
                }
            }
            this.tableEXTRA_UNITS = ((EXTRA_UNITSDataTable)(base.Tables["EXTRA_UNITS"]));
            if ((initTable == true)) {
                if ((this.tableEXTRA_UNITS != null)) {
                    this.tableEXTRA_UNITS.InitVars();
                }
            }
            this.relationCBRGCLSS = this.Relations["CBRGCLSS"];
            this.relationCBRTCBRG = this.Relations["CBRTCBRG"];
            this.relationCDIAHOLE = this.Relations["CDIAHOLE"];
            this.relationCLSSSAMP = this.Relations["CLSSSAMP"];
            this.relationCMPGCLSS = this.Relations["CMPGCLSS"];
            this.relationCMPTCMPG = this.Relations["CMPTCMPG"];
            this.relationCNMTCLSS = this.Relations["CNMTCLSS"];
            this.relationCONGCLSS = this.Relations["CONGCLSS"];
            this.relationCONSCONG = this.Relations["CONSCONG"];
            this.relationCOREHOLE = this.Relations["COREHOLE"];
            this.relationDETLHOLE = this.Relations["DETLHOLE"];
            this.relationDISCHOLE = this.Relations["DISCHOLE"];
            this.relationDPRBDPRG = this.Relations["DPRBDPRG"];
            this.relationDPRGHOLE = this.Relations["DPRGHOLE"];
            this.relationDREMHOLE = this.Relations["DREMHOLE"];
            this.relationFLSHHOLE = this.Relations["FLSHHOLE"];
            this.relationFRACHOLE = this.Relations["FRACHOLE"];
            this.relationGEOLHOLE = this.Relations["GEOLHOLE"];
            this.relationHDIAHOLE = this.Relations["HDIAHOLE"];
            this.relationICBRHOLE = this.Relations["ICBRHOLE"];
            this.relationIDENHOLE = this.Relations["IDENHOLE"];
            this.relationIPRMHOLE = this.Relations["IPRMHOLE"];
            this.relationIRDXHOLE = this.Relations["IRDXHOLE"];
            this.relationIRESHOLE = this.Relations["IRESHOLE"];
            this.relationISPTHOLE = this.Relations["ISPTHOLE"];
            this.relationIVANHOLE = this.Relations["IVANHOLE"];
            this.relationMCVGCLSS = this.Relations["MCVGCLSS"];
            this.relationMCVTMCVG = this.Relations["MCVTMCVG"];
            this.relationPTIMHOLE = this.Relations["PTIMHOLE"];
            this.relationPTSTCLSS = this.Relations["PTSTCLSS"];
            this.relationPUMPHOLE = this.Relations["PUMPHOLE"];
            this.relationRELDCLSS = this.Relations["RELDCLSS"];
            this.relationROCKCLSS = this.Relations["ROCKCLSS"];
            this.relationSAMPHOLE = this.Relations["SAMPHOLE"];
            this.relationSHBGCLSS = this.Relations["SHBGCLSS"];
            this.relationSHBTSHBG = this.Relations["SHBTSHBG"];
            this.relationSUCTCLSS = this.Relations["SUCTCLSS"];
            this.relationTNPCCLSS = this.Relations["TNPCCLSS"];
            this.relationTRIGCLSS = this.Relations["TRIGCLSS"];
            this.relationTRIXTRIG = this.Relations["TRIXTRIG"];
            this.relationWETHHOLE = this.Relations["WETHHOLE"];
            this.relationWSTKHOLE = this.Relations["WSTKHOLE"];
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4_NZ")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AGSv4_NZ : global::System.Data.DataSet {
        private UNITS_STOREDataTable tableUNITS_STORE;
        
        private PROJDataTable tablePROJ;
        
        private ABBRDataTable tableABBR;
        
        private DICTDataTable tableDICT;
        
        private FILEDataTable tableFILE;
        
        private TRANDataTable tableTRAN;
        
        private TYPEDataTable tableTYPE;
        
        private UNITDataTable tableUNIT;
        
        private AAVTDataTable tableAAVT;

        private ACVTDataTable tableACVT;

        private AELODataTable tableAELO;

        private AFLKDataTable tableAFLK;

        private AIVTDataTable tableAIVT;

        private ALOSDataTable tableALOS;

        private APSVDataTable tableAPSV;

        private ARTWDataTable tableARTW;

        private ASDIDataTable tableASDI;

        private ASNSDataTable tableASNS;

        private AWADDataTable tableAWAD;

        private BKFLDataTable tableBKFL;

        private CBRGDataTable tableCBRG;

        private CBRTDataTable tableCBRT;

        private CDIADataTable tableCDIA;

        private CHISDataTable tableCHIS;

        private CHOCDataTable tableCHOC;

        private CMPGDataTable tableCMPG;

        private CMPTDataTable tableCMPT;

        private CONGDataTable tableCONG;

        private CONSDataTable tableCONS;

        private COREDataTable tableCORE;

        private DCPGDataTable tableDCPG;

        private DCPTDataTable tableDCPT;

        private DETLDataTable tableDETL;

        private DISCDataTable tableDISC;

        private DOBSDataTable tableDOBS;

        private DPRBDataTable tableDPRB;

        private DPRGDataTable tableDPRG;

        private DREMDataTable tableDREM;

        private ERESDataTable tableERES;

        private ESCGDataTable tableESCG;

        private ESCTDataTable tableESCT;

        private FLSHDataTable tableFLSH;

        private FRACDataTable tableFRAC;

        private FRSTDataTable tableFRST;

        private GCHMDataTable tableGCHM;

        private GEOLDataTable tableGEOL;

        private GRAGDataTable tableGRAG;

        private GRATDataTable tableGRAT;

        private HDIADataTable tableHDIA;

        private HDPHDataTable tableHDPH;

        private HORNDataTable tableHORN;

        private ICBRDataTable tableICBR;

        private IDENDataTable tableIDEN;

        private IFIDDataTable tableIFID;

        private IPENDataTable tableIPEN;

        private IPIDDataTable tableIPID;

        private IPRGDataTable tableIPRG;

        private IPRTDataTable tableIPRT;

        private IRDXDataTable tableIRDX;

        private IRESDataTable tableIRES;

        private ISAGDataTable tableISAG;

        private ISATDataTable tableISAT;

        private ISPTDataTable tableISPT;

        private IVANDataTable tableIVAN;

        private LBSGDataTable tableLBSG;

        private LBSTDataTable tableLBST;

        private LDENDataTable tableLDEN;

        private LLINDataTable tableLLIN;

        private LLPLDataTable tableLLPL;

        private LNMCDataTable tableLNMC;

        private LOCADataTable tableLOCA;

        private LPDNDataTable tableLPDN;

        private LPENDataTable tableLPEN;

        private LRESDataTable tableLRES;

        private LSLTDataTable tableLSLT;

        private LSTGDataTable tableLSTG;

        private LSTTDataTable tableLSTT;

        private LVANDataTable tableLVAN;

        private MCVGDataTable tableMCVG;

        private MCVTDataTable tableMCVT;

        private MONDDataTable tableMOND;

        private MONGDataTable tableMONG;

        private PIPEDataTable tablePIPE;

        private PLTGDataTable tablePLTG;

        private PLTTDataTable tablePLTT;

        private PMTDDataTable tablePMTD;

        private PMTGDataTable tablePMTG;

        private PMTLDataTable tablePMTL;

        private PREMDataTable tablePREM;

        private PTIMDataTable tablePTIM;

        private PTSTDataTable tablePTST;

        private PUMGDataTable tablePUMG;

        private PUMTDataTable tablePUMT;

        private RCCVDataTable tableRCCV;

        private RDENDataTable tableRDEN;

        private LDYNDataTable tableLDYN;

        private RELDDataTable tableRELD;

        private RPLTDataTable tableRPLT;

        private RSCHDataTable tableRSCH;

        private RSHRDataTable tableRSHR;

        private LSWLDataTable tableLSWL;

        private RTENDataTable tableRTEN;

        private RUCSDataTable tableRUCS;

        private RWCODataTable tableRWCO;

        private SAMPDataTable tableSAMP;

        private SCDGDataTable tableSCDG;

        private SCDTDataTable tableSCDT;

        private SCPGDataTable tableSCPG;

        private SCPPDataTable tableSCPP;

        private SCPTDataTable tableSCPT;

        private SHBGDataTable tableSHBG;

        private SHBTDataTable tableSHBT;

        private STNDDataTable tableSTND;

        private SUCTDataTable tableSUCT;

        private TNPCDataTable tableTNPC;

        private TREGDataTable tableTREG;

        private TREMDataTable tableTREM;

        private TRETDataTable tableTRET;

        private TRIGDataTable tableTRIG;

        private TRITDataTable tableTRIT;

        private WADDDataTable tableWADD;

        private WETHDataTable tableWETH;

        private WINSDataTable tableWINS;

        private WSTDDataTable tableWSTD;

        private WSTGDataTable tableWSTG;

        private LINE_REFERENCEDataTable tableLINE_REFERENCE;
        
        private EXTRA_UNITSDataTable tableEXTRA_UNITS;
        
        private NO_UNITSDataTable tableNO_UNITS;
        
        private GROUP_ORDERDataTable tableGROUP_ORDER;
        
        private ABBR_PICKLISTDataTable tableABBR_PICKLIST;

        private TYPES_STOREDataTable tableTYPES_STORE;

        private REQUIRED_FIELDSDataTable tableREQUIRED_FIELDS;

        private ALLODataTable tableALLO;

        private DMDGDataTable tableDMDG;

        private DMDTDataTable tableDMDT;

        private DMTGDataTable tableDMTG;

        private DMTPDataTable tableDMTP;

        private DMTTDataTable tableDMTT;

        private ORGCDataTable tableORGC;

        private PHDCDataTable tablePHDC;

        private RSHDDataTable tableRSHD;

        private RSHGDataTable tableRSHG;

        private SHSWDataTable tableSHSW;
        
        private global::System.Data.DataRelation relationAAVTSAMP;
        
        private global::System.Data.DataRelation relationACVTSAMP;
        
        private global::System.Data.DataRelation relationAELOSAMP;
        
        private global::System.Data.DataRelation relationAFLKSAMP;
        
        private global::System.Data.DataRelation relationAIVTSAMP;
        
        private global::System.Data.DataRelation relationALOSSAMP;
        
        private global::System.Data.DataRelation relationAPSVSAMP;
        
        private global::System.Data.DataRelation relationARTWSAMP;
        
        private global::System.Data.DataRelation relationASDISAMP;
        
        private global::System.Data.DataRelation relationASNSSAMP;
        
        private global::System.Data.DataRelation relationAWADSAMP;
        
        private global::System.Data.DataRelation relationBKFLLOCA;
        
        private global::System.Data.DataRelation relationCBRGSAMP;
        
        private global::System.Data.DataRelation relationCBRTCBRG;
        
        private global::System.Data.DataRelation relationCDIALOCA;
        
        private global::System.Data.DataRelation relationCHISLOCA;
        
        private global::System.Data.DataRelation relationCHOCSAMP;
        
        private global::System.Data.DataRelation relationCMPGSAMP;
        
        private global::System.Data.DataRelation relationCMPTCMPG;
        
        private global::System.Data.DataRelation relationCONGSAMP;
        
        private global::System.Data.DataRelation relationCONSCONG;
        
        private global::System.Data.DataRelation relationCORELOCA;
        
        private global::System.Data.DataRelation relationDCPGLOCA;
        
        private global::System.Data.DataRelation relationDCPTDCPG;
        
        private global::System.Data.DataRelation relationDETLLOCA;
        
        private global::System.Data.DataRelation relationDISCLOCA;
        
        private global::System.Data.DataRelation relationDOBSLOCA;
        
        private global::System.Data.DataRelation relationDPRBDPRG;
        
        private global::System.Data.DataRelation relationDPRGLOCA;
        
        private global::System.Data.DataRelation relationDREMLOCA;
        
        private global::System.Data.DataRelation relationERESSAMP;
        
        private global::System.Data.DataRelation relationESCGSAMP;
        
        private global::System.Data.DataRelation relationESCTESCG;
        
        private global::System.Data.DataRelation relationFLSHLOCA;
        
        private global::System.Data.DataRelation relationFRACLOCA;
        
        private global::System.Data.DataRelation relationFRSTSAMP;
        
        private global::System.Data.DataRelation relationGCHMSAMP;
        
        private global::System.Data.DataRelation relationGEOLLOCA;
        
        private global::System.Data.DataRelation relationGRAGSAMP;
        
        private global::System.Data.DataRelation relationGRATGRAG;
        
        private global::System.Data.DataRelation relationHDIALOCA;
        
        private global::System.Data.DataRelation relationHDPHLOCA;
        
        private global::System.Data.DataRelation relationHORNLOCA;
        
        private global::System.Data.DataRelation relationICBRLOCA;
        
        private global::System.Data.DataRelation relationIDENLOCA;
        
        private global::System.Data.DataRelation relationIFIDLOCA;
        
        private global::System.Data.DataRelation relationIPENLOCA;
        
        private global::System.Data.DataRelation relationIPIDLOCA;
        
        private global::System.Data.DataRelation relationIPRGLOCA;
        
        private global::System.Data.DataRelation relationIPRTIPRG;
        
        private global::System.Data.DataRelation relationIRDXLOCA;
        
        private global::System.Data.DataRelation relationIRESLOCA;
        
        private global::System.Data.DataRelation relationISAGLOCA;
        
        private global::System.Data.DataRelation relationISATISAG;
        
        private global::System.Data.DataRelation relationISPTLOCA;
        
        private global::System.Data.DataRelation relationIVANLOCA;
        
        private global::System.Data.DataRelation relationLBSTLBSG;
        
        private global::System.Data.DataRelation relationLDENSAMP;
        
        private global::System.Data.DataRelation relationLLINSAMP;
        
        private global::System.Data.DataRelation relationLLPLSAMP;
        
        private global::System.Data.DataRelation relationLNMCSAMP;
        
        private global::System.Data.DataRelation relationLPDNSAMP;
        
        private global::System.Data.DataRelation relationLPENSAMP;
        
        private global::System.Data.DataRelation relationLRESSAMP;
        
        private global::System.Data.DataRelation relationLSLTSAMP;
        
        private global::System.Data.DataRelation relationLSTGSAMP;
        
        private global::System.Data.DataRelation relationLSTTLSTG;
        
        private global::System.Data.DataRelation relationLVANSAMP;
        
        private global::System.Data.DataRelation relationMCVGSAMP;
        
        private global::System.Data.DataRelation relationMCVTMCVG;
        
        private global::System.Data.DataRelation relationMONDMONG;
        
        private global::System.Data.DataRelation relationMONGLOCA;
        
        private global::System.Data.DataRelation relationPIPELOCA;
        
        private global::System.Data.DataRelation relationPLTGLOCA;
        
        private global::System.Data.DataRelation relationPLTTPLTG;
        
        private global::System.Data.DataRelation relationPMTDPMTG;
        
        private global::System.Data.DataRelation relationPMTGLOCA;
        
        private global::System.Data.DataRelation relationPMTLPMTD;
        
        private global::System.Data.DataRelation relationPTIMLOCA;
        
        private global::System.Data.DataRelation relationPTSTSAMP;
        
        private global::System.Data.DataRelation relationPUMGLOCA;
        
        private global::System.Data.DataRelation relationPUMTPUMG;
        
        private global::System.Data.DataRelation relationRCCVSAMP;
        
        private global::System.Data.DataRelation relationRDENSAMP;
        
        private global::System.Data.DataRelation relationLDYNSAMP;
        
        private global::System.Data.DataRelation relationRELDSAMP;
        
        private global::System.Data.DataRelation relationRPLTSAMP;
        
        private global::System.Data.DataRelation relationRSCHSAMP;
        
        private global::System.Data.DataRelation relationRSHRSAMP;
        
        private global::System.Data.DataRelation relationLSWLSAMP;
        
        private global::System.Data.DataRelation relationRTENSAMP;
        
        private global::System.Data.DataRelation relationRUCSSAMP;
        
        private global::System.Data.DataRelation relationRWCOSAMP;
        
        private global::System.Data.DataRelation relationSAMPLOCA;
        
        private global::System.Data.DataRelation relationSCDGSCPG;
        
        private global::System.Data.DataRelation relationSCDTSCDG;
        
        private global::System.Data.DataRelation relationSCPGLOCA;
        
        private global::System.Data.DataRelation relationSCPPSCPG;
        
        private global::System.Data.DataRelation relationSCPTSCPG;
        
        private global::System.Data.DataRelation relationSHBGSAMP;
        
        private global::System.Data.DataRelation relationSHBTSHBG;
        
        private global::System.Data.DataRelation relationSUCTSAMP;
        
        private global::System.Data.DataRelation relationTNPCSAMP;
        
        private global::System.Data.DataRelation relationTREGSAMP;
        
        private global::System.Data.DataRelation relationTREMLOCA;
        
        private global::System.Data.DataRelation relationTRETTREG;
        
        private global::System.Data.DataRelation relationTRIGSAMP;
        
        private global::System.Data.DataRelation relationTRITTRIG;
        
        private global::System.Data.DataRelation relationWADDLOCA;
        
        private global::System.Data.DataRelation relationWETHLOCA;
        
        private global::System.Data.DataRelation relationWINSLOCA;
        
        private global::System.Data.DataRelation relationWSTDWSTG;
        
        private global::System.Data.DataRelation relationWSTGLOCA;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public AGSv4_NZ() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
    }
}

#pragma warning restore 1591

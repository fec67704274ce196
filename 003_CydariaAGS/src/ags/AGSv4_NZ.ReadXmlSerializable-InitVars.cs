namespace Cydaria.AGS.ags {
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4_NZ")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AGSv4_NZ : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["UNITS_STORE"] != null)) {
                    base.Tables.Add(new UNITS_STOREDataTable(ds.Tables["UNITS_STORE"]));
                }
                if ((ds.Tables["PROJ"] != null)) {
                    base.Tables.Add(new PROJDataTable(ds.Tables["PROJ"]));
                }
                if ((ds.Tables["ABBR"] != null)) {
                    base.Tables.Add(new ABBRDataTable(ds.Tables["ABBR"]));
                }
                if ((ds.Tables["DICT"] != null)) {
                    base.Tables.Add(new DICTDataTable(ds.Tables["DICT"]));
                }
                if ((ds.Tables["FILE"] != null)) {
                    base.Tables.Add(new FILEDataTable(ds.Tables["FILE"]));
                }
                if ((ds.Tables["TRAN"] != null)) {
                    base.Tables.Add(new TRANDataTable(ds.Tables["TRAN"]));
                }
                if ((ds.Tables["TYPE"] != null)) {
                    base.Tables.Add(new TYPEDataTable(ds.Tables["TYPE"]));
                }
                if ((ds.Tables["UNIT"] != null)) {
                    base.Tables.Add(new UNITDataTable(ds.Tables["UNIT"]));
                }
                if ((ds.Tables["AAVT"] != null)) {
                    base.Tables.Add(new AAVTDataTable(ds.Tables["AAVT"]));
                }
                if ((ds.Tables["ACVT"] != null)) {
                    base.Tables.Add(new ACVTDataTable(ds.Tables["ACVT"]));
                }
                if ((ds.Tables["AELO"] != null)) {
                    base.Tables.Add(new AELODataTable(ds.Tables["AELO"]));
                }
                if ((ds.Tables["AFLK"] != null)) {
                    base.Tables.Add(new AFLKDataTable(ds.Tables["AFLK"]));
                }
                if ((ds.Tables["AIVT"] != null)) {
                    base.Tables.Add(new AIVTDataTable(ds.Tables["AIVT"]));
                }
                if ((ds.Tables["ALOS"] != null)) {
                    base.Tables.Add(new ALOSDataTable(ds.Tables["ALOS"]));
                }
                if ((ds.Tables["APSV"] != null)) {
                    base.Tables.Add(new APSVDataTable(ds.Tables["APSV"]));
                }
                if ((ds.Tables["ARTW"] != null)) {
                    base.Tables.Add(new ARTWDataTable(ds.Tables["ARTW"]));
                }
                if ((ds.Tables["ASDI"] != null)) {
                    base.Tables.Add(new ASDIDataTable(ds.Tables["ASDI"]));
                }
                if ((ds.Tables["ASNS"] != null)) {
                    base.Tables.Add(new ASNSDataTable(ds.Tables["ASNS"]));
                }
                if ((ds.Tables["AWAD"] != null)) {
                    base.Tables.Add(new AWADDataTable(ds.Tables["AWAD"]));
                }
                if ((ds.Tables["BKFL"] != null)) {
                    base.Tables.Add(new BKFLDataTable(ds.Tables["BKFL"]));
                }
                if ((ds.Tables["CBRG"] != null)) {
                    base.Tables.Add(new CBRGDataTable(ds.Tables["CBRG"]));
                }
                if ((ds.Tables["CBRT"] != null)) {
                    base.Tables.Add(new CBRTDataTable(ds.Tables["CBRT"]));
                }
                if ((ds.Tables["CDIA"] != null)) {
                    base.Tables.Add(new CDIADataTable(ds.Tables["CDIA"]));
                }
                if ((ds.Tables["CHIS"] != null)) {
                    base.Tables.Add(new CHISDataTable(ds.Tables["CHIS"]));
                }
                if ((ds.Tables["CHOC"] != null)) {
                    base.Tables.Add(new CHOCDataTable(ds.Tables["CHOC"]));
                }
                if ((ds.Tables["CMPG"] != null)) {
                    base.Tables.Add(new CMPGDataTable(ds.Tables["CMPG"]));
                }
                if ((ds.Tables["CMPT"] != null)) {
                    base.Tables.Add(new CMPTDataTable(ds.Tables["CMPT"]));
                }
                if ((ds.Tables["CONG"] != null)) {
                    base.Tables.Add(new CONGDataTable(ds.Tables["CONG"]));
                }
                if ((ds.Tables["CONS"] != null)) {
                    base.Tables.Add(new CONSDataTable(ds.Tables["CONS"]));
                }
                if ((ds.Tables["CORE"] != null)) {
                    base.Tables.Add(new COREDataTable(ds.Tables["CORE"]));
                }
                if ((ds.Tables["DCPG"] != null)) {
                    base.Tables.Add(new DCPGDataTable(ds.Tables["DCPG"]));
                }
                if ((ds.Tables["DCPT"] != null)) {
                    base.Tables.Add(new DCPTDataTable(ds.Tables["DCPT"]));
                }
                if ((ds.Tables["DETL"] != null)) {
                    base.Tables.Add(new DETLDataTable(ds.Tables["DETL"]));
                }
                if ((ds.Tables["DISC"] != null)) {
                    base.Tables.Add(new DISCDataTable(ds.Tables["DISC"]));
                }
                if ((ds.Tables["DOBS"] != null)) {
                    base.Tables.Add(new DOBSDataTable(ds.Tables["DOBS"]));
                }
                if ((ds.Tables["DPRB"] != null)) {
                    base.Tables.Add(new DPRBDataTable(ds.Tables["DPRB"]));
                }
                if ((ds.Tables["DPRG"] != null)) {
                    base.Tables.Add(new DPRGDataTable(ds.Tables["DPRG"]));
                }
                if ((ds.Tables["DREM"] != null)) {
                    base.Tables.Add(new DREMDataTable(ds.Tables["DREM"]));
                }
                if ((ds.Tables["ERES"] != null)) {
                    base.Tables.Add(new ERESDataTable(ds.Tables["ERES"]));
                }
                if ((ds.Tables["ESCG"] != null)) {
                    base.Tables.Add(new ESCGDataTable(ds.Tables["ESCG"]));
                }
                if ((ds.Tables["ESCT"] != null)) {
                    base.Tables.Add(new ESCTDataTable(ds.Tables["ESCT"]));
                }
                if ((ds.Tables["FLSH"] != null)) {
                    base.Tables.Add(new FLSHDataTable(ds.Tables["FLSH"]));
                }
                if ((ds.Tables["FRAC"] != null)) {
                    base.Tables.Add(new FRACDataTable(ds.Tables["FRAC"]));
                }
                if ((ds.Tables["FRST"] != null)) {
                    base.Tables.Add(new FRSTDataTable(ds.Tables["FRST"]));
                }
                if ((ds.Tables["GCHM"] != null)) {
                    base.Tables.Add(new GCHMDataTable(ds.Tables["GCHM"]));
                }
                if ((ds.Tables["GEOL"] != null)) {
                    base.Tables.Add(new GEOLDataTable(ds.Tables["GEOL"]));
                }
                if ((ds.Tables["GRAG"] != null)) {
                    base.Tables.Add(new GRAGDataTable(ds.Tables["GRAG"]));
                }
                if ((ds.Tables["GRAT"] != null)) {
                    base.Tables.Add(new GRATDataTable(ds.Tables["GRAT"]));
                }
                if ((ds.Tables["HDIA"] != null)) {
                    base.Tables.Add(new HDIADataTable(ds.Tables["HDIA"]));
                }
                if ((ds.Tables["HDPH"] != null)) {
                    base.Tables.Add(new HDPHDataTable(ds.Tables["HDPH"]));
                }
                if ((ds.Tables["HORN"] != null)) {
                    base.Tables.Add(new HORNDataTable(ds.Tables["HORN"]));
                }
                if ((ds.Tables["ICBR"] != null)) {
                    base.Tables.Add(new ICBRDataTable(ds.Tables["ICBR"]));
                }
                if ((ds.Tables["IDEN"] != null)) {
                    base.Tables.Add(new IDENDataTable(ds.Tables["IDEN"]));
                }
                if ((ds.Tables["IFID"] != null)) {
                    base.Tables.Add(new IFIDDataTable(ds.Tables["IFID"]));
                }
                if ((ds.Tables["IPEN"] != null)) {
                    base.Tables.Add(new IPENDataTable(ds.Tables["IPEN"]));
                }
                if ((ds.Tables["IPID"] != null)) {
                    base.Tables.Add(new IPIDDataTable(ds.Tables["IPID"]));
                }
                if ((ds.Tables["IPRG"] != null)) {
                    base.Tables.Add(new IPRGDataTable(ds.Tables["IPRG"]));
                }
                if ((ds.Tables["IPRT"] != null)) {
                    base.Tables.Add(new IPRTDataTable(ds.Tables["IPRT"]));
                }
                if ((ds.Tables["IRDX"] != null)) {
                    base.Tables.Add(new IRDXDataTable(ds.Tables["IRDX"]));
                }
                if ((ds.Tables["IRES"] != null)) {
                    base.Tables.Add(new IRESDataTable(ds.Tables["IRES"]));
                }
                if ((ds.Tables["ISAG"] != null)) {
                    base.Tables.Add(new ISAGDataTable(ds.Tables["ISAG"]));
                }
                if ((ds.Tables["ISAT"] != null)) {
                    base.Tables.Add(new ISATDataTable(ds.Tables["ISAT"]));
                }
                if ((ds.Tables["ISPT"] != null)) {
                    base.Tables.Add(new ISPTDataTable(ds.Tables["ISPT"]));
                }
                if ((ds.Tables["IVAN"] != null)) {
                    base.Tables.Add(new IVANDataTable(ds.Tables["IVAN"]));
                }
                if ((ds.Tables["LBSG"] != null)) {
                    base.Tables.Add(new LBSGDataTable(ds.Tables["LBSG"]));
                }
                if ((ds.Tables["LBST"] != null)) {
                    base.Tables.Add(new LBSTDataTable(ds.Tables["LBST"]));
                }
                if ((ds.Tables["LDEN"] != null)) {
                    base.Tables.Add(new LDENDataTable(ds.Tables["LDEN"]));
                }
                if ((ds.Tables["LLIN"] != null)) {
                    base.Tables.Add(new LLINDataTable(ds.Tables["LLIN"]));
                }
                if ((ds.Tables["LLPL"] != null)) {
                    base.Tables.Add(new LLPLDataTable(ds.Tables["LLPL"]));
                }
                if ((ds.Tables["LNMC"] != null)) {
                    base.Tables.Add(new LNMCDataTable(ds.Tables["LNMC"]));
                }
                if ((ds.Tables["LOCA"] != null)) {
                    base.Tables.Add(new LOCADataTable(ds.Tables["LOCA"]));
                }
                if ((ds.Tables["LPDN"] != null)) {
                    base.Tables.Add(new LPDNDataTable(ds.Tables["LPDN"]));
                }
                if ((ds.Tables["LPEN"] != null)) {
                    base.Tables.Add(new LPENDataTable(ds.Tables["LPEN"]));
                }
                if ((ds.Tables["LRES"] != null)) {
                    base.Tables.Add(new LRESDataTable(ds.Tables["LRES"]));
                }
                if ((ds.Tables["LSLT"] != null)) {
                    base.Tables.Add(new LSLTDataTable(ds.Tables["LSLT"]));
                }
                if ((ds.Tables["LSTG"] != null)) {
                    base.Tables.Add(new LSTGDataTable(ds.Tables["LSTG"]));
                }
                if ((ds.Tables["LSTT"] != null)) {
                    base.Tables.Add(new LSTTDataTable(ds.Tables["LSTT"]));
                }
                if ((ds.Tables["LVAN"] != null)) {
                    base.Tables.Add(new LVANDataTable(ds.Tables["LVAN"]));
                }
                if ((ds.Tables["MCVG"] != null)) {
                    base.Tables.Add(new MCVGDataTable(ds.Tables["MCVG"]));
                }
                if ((ds.Tables["MCVT"] != null)) {
                    base.Tables.Add(new MCVTDataTable(ds.Tables["MCVT"]));
                }
                if ((ds.Tables["MOND"] != null)) {
                    base.Tables.Add(new MONDDataTable(ds.Tables["MOND"]));
                }
                if ((ds.Tables["MONG"] != null)) {
                    base.Tables.Add(new MONGDataTable(ds.Tables["MONG"]));
                }
                if ((ds.Tables["PIPE"] != null)) {
                    base.Tables.Add(new PIPEDataTable(ds.Tables["PIPE"]));
                }
                if ((ds.Tables["PLTG"] != null)) {
                    base.Tables.Add(new PLTGDataTable(ds.Tables["PLTG"]));
                }
                if ((ds.Tables["PLTT"] != null)) {
                    base.Tables.Add(new PLTTDataTable(ds.Tables["PLTT"]));
                }
                if ((ds.Tables["PMTD"] != null)) {
                    base.Tables.Add(new PMTDDataTable(ds.Tables["PMTD"]));
                }
                if ((ds.Tables["PMTG"] != null)) {
                    base.Tables.Add(new PMTGDataTable(ds.Tables["PMTG"]));
                }
                if ((ds.Tables["PMTL"] != null)) {
                    base.Tables.Add(new PMTLDataTable(ds.Tables["PMTL"]));
                }
                if ((ds.Tables["PREM"] != null)) {
                    base.Tables.Add(new PREMDataTable(ds.Tables["PREM"]));
                }
                if ((ds.Tables["PTIM"] != null)) {
                    base.Tables.Add(new PTIMDataTable(ds.Tables["PTIM"]));
                }
                if ((ds.Tables["PTST"] != null)) {
                    base.Tables.Add(new PTSTDataTable(ds.Tables["PTST"]));
                }
                if ((ds.Tables["PUMG"] != null)) {
                    base.Tables.Add(new PUMGDataTable(ds.Tables["PUMG"]));
                }
                if ((ds.Tables["PUMT"] != null)) {
                    base.Tables.Add(new PUMTDataTable(ds.Tables["PUMT"]));
                }
                if ((ds.Tables["RCCV"] != null)) {
                    base.Tables.Add(new RCCVDataTable(ds.Tables["RCCV"]));
                }
                if ((ds.Tables["RDEN"] != null)) {
                    base.Tables.Add(new RDENDataTable(ds.Tables["RDEN"]));
                }
                if ((ds.Tables["LDYN"] != null)) {
                    base.Tables.Add(new LDYNDataTable(ds.Tables["LDYN"]));
                }
                if ((ds.Tables["RELD"] != null)) {
                    base.Tables.Add(new RELDDataTable(ds.Tables["RELD"]));
                }
                if ((ds.Tables["RPLT"] != null)) {
                    base.Tables.Add(new RPLTDataTable(ds.Tables["RPLT"]));
                }
                if ((ds.Tables["RSCH"] != null)) {
                    base.Tables.Add(new RSCHDataTable(ds.Tables["RSCH"]));
                }
                if ((ds.Tables["RSHR"] != null)) {
                    base.Tables.Add(new RSHRDataTable(ds.Tables["RSHR"]));
                }
                if ((ds.Tables["LSWL"] != null)) {
                    base.Tables.Add(new LSWLDataTable(ds.Tables["LSWL"]));
                }
                if ((ds.Tables["RTEN"] != null)) {
                    base.Tables.Add(new RTENDataTable(ds.Tables["RTEN"]));
                }
                if ((ds.Tables["RUCS"] != null)) {
                    base.Tables.Add(new RUCSDataTable(ds.Tables["RUCS"]));
                }
                if ((ds.Tables["RWCO"] != null)) {
                    base.Tables.Add(new RWCODataTable(ds.Tables["RWCO"]));
                }
                if ((ds.Tables["SAMP"] != null)) {
                    base.Tables.Add(new SAMPDataTable(ds.Tables["SAMP"]));
                }
                if ((ds.Tables["SCDG"] != null)) {
                    base.Tables.Add(new SCDGDataTable(ds.Tables["SCDG"]));
                }
                if ((ds.Tables["SCDT"] != null)) {
                    base.Tables.Add(new SCDTDataTable(ds.Tables["SCDT"]));
                }
                if ((ds.Tables["SCPG"] != null)) {
                    base.Tables.Add(new SCPGDataTable(ds.Tables["SCPG"]));
                }
                if ((ds.Tables["SCPP"] != null)) {
                    base.Tables.Add(new SCPPDataTable(ds.Tables["SCPP"]));
                }
                if ((ds.Tables["SCPT"] != null)) {
                    base.Tables.Add(new SCPTDataTable(ds.Tables["SCPT"]));
                }
                if ((ds.Tables["SHBG"] != null)) {
                    base.Tables.Add(new SHBGDataTable(ds.Tables["SHBG"]));
                }
                if ((ds.Tables["SHBT"] != null)) {
                    base.Tables.Add(new SHBTDataTable(ds.Tables["SHBT"]));
                }
                if ((ds.Tables["STND"] != null)) {
                    base.Tables.Add(new STNDDataTable(ds.Tables["STND"]));
                }
                if ((ds.Tables["SUCT"] != null)) {
                    base.Tables.Add(new SUCTDataTable(ds.Tables["SUCT"]));
                }
                if ((ds.Tables["TNPC"] != null)) {
                    base.Tables.Add(new TNPCDataTable(ds.Tables["TNPC"]));
                }
                if ((ds.Tables["TREG"] != null)) {
                    base.Tables.Add(new TREGDataTable(ds.Tables["TREG"]));
                }
                if ((ds.Tables["TREM"] != null)) {
                    base.Tables.Add(new TREMDataTable(ds.Tables["TREM"]));
                }
                if ((ds.Tables["TRET"] != null)) {
                    base.Tables.Add(new TRETDataTable(ds.Tables["TRET"]));
                }
                if ((ds.Tables["TRIG"] != null)) {
                    base.Tables.Add(new TRIGDataTable(ds.Tables["TRIG"]));
                }
                if ((ds.Tables["TRIT"] != null)) {
                    base.Tables.Add(new TRITDataTable(ds.Tables["TRIT"]));
                }
                if ((ds.Tables["WADD"] != null)) {
                    base.Tables.Add(new WADDDataTable(ds.Tables["WADD"]));
                }
                if ((ds.Tables["WETH"] != null)) {
                    base.Tables.Add(new WETHDataTable(ds.Tables["WETH"]));
                }
                if ((ds.Tables["WINS"] != null)) {
                    base.Tables.Add(new WINSDataTable(ds.Tables["WINS"]));
                }
                if ((ds.Tables["WSTD"] != null)) {
                    base.Tables.Add(new WSTDDataTable(ds.Tables["WSTD"]));
                }
                if ((ds.Tables["WSTG"] != null)) {
                    base.Tables.Add(new WSTGDataTable(ds.Tables["WSTG"]));
                }
                if ((ds.Tables["LINE_REFERENCE"] != null)) {
                    base.Tables.Add(new LINE_REFERENCEDataTable(ds.Tables["LINE_REFERENCE"]));
                }
                if ((ds.Tables["EXTRA_UNITS"] != null)) {
                    base.Tables.Add(new EXTRA_UNITSDataTable(ds.Tables["EXTRA_UNITS"]));
                }
                if ((ds.Tables["NO_UNITS"] != null)) {
                    base.Tables.Add(new NO_UNITSDataTable(ds.Tables["NO_UNITS"]));
                }
                if ((ds.Tables["GROUP_ORDER"] != null)) {
                    base.Tables.Add(new GROUP_ORDERDataTable(ds.Tables["GROUP_ORDER"]));
                }
                if ((ds.Tables["ABBR_PICKLIST"] != null)) {
                    base.Tables.Add(new ABBR_PICKLISTDataTable(ds.Tables["ABBR_PICKLIST"]));
                }
                if ((ds.Tables["TYPES_STORE"] != null)) {
                    base.Tables.Add(new TYPES_STOREDataTable(ds.Tables["TYPES_STORE"]));
                }
                if ((ds.Tables["REQUIRED_FIELDS"] != null)) {
                    base.Tables.Add(new REQUIRED_FIELDSDataTable(ds.Tables["REQUIRED_FIELDS"]));
                }
                if ((ds.Tables["ALLO"] != null)) {
                    base.Tables.Add(new ALLODataTable(ds.Tables["ALLO"]));
                }
                if ((ds.Tables["DMDG"] != null)) {
                    base.Tables.Add(new DMDGDataTable(ds.Tables["DMDG"]));
                }
                if ((ds.Tables["DMDT"] != null)) {
                    base.Tables.Add(new DMDTDataTable(ds.Tables["DMDT"]));
                }
                if ((ds.Tables["DMTG"] != null)) {
                    base.Tables.Add(new DMTGDataTable(ds.Tables["DMTG"]));
                }
                if ((ds.Tables["DMTP"] != null)) {
                    base.Tables.Add(new DMTPDataTable(ds.Tables["DMTP"]));
                }
                if ((ds.Tables["DMTT"] != null)) {
                    base.Tables.Add(new DMTTDataTable(ds.Tables["DMTT"]));
                }
                if ((ds.Tables["ORGC"] != null)) {
                    base.Tables.Add(new ORGCDataTable(ds.Tables["ORGC"]));
                }
                if ((ds.Tables["PHDC"] != null)) {
                    base.Tables.Add(new PHDCDataTable(ds.Tables["PHDC"]));
                }
                if ((ds.Tables["RSHD"] != null)) {
                    base.Tables.Add(new RSHDDataTable(ds.Tables["RSHD"]));
                }
                if ((ds.Tables["RSHG"] != null)) {
                    base.Tables.Add(new RSHGDataTable(ds.Tables["RSHG"]));
                }
                if ((ds.Tables["SHSW"] != null)) {
                    base.Tables.Add(new SHSWDataTable(ds.Tables["SHSW"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
    }
}
#pragma warning restore 1591

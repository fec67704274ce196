namespace Cydaria.AGS.ags {
    using System.Xml.Serialization;
    using System;
    using System.Data;
    using System.Diagnostics;
    
    public partial class AGSv4 : DataSet {      
        public partial class LOCARow : DataRow {

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_REMNull() {
                return this.IsNull(this.tableLOCA.LOCA_REMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_REMNull() {
                this[this.tableLOCA.LOCA_REMColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_FDEPNull() {
                return this.IsNull(this.tableLOCA.LOCA_FDEPColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_FDEPNull() {
                this[this.tableLOCA.LOCA_FDEPColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_STARNull() {
                return this.IsNull(this.tableLOCA.LOCA_STARColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_STARNull() {
                this[this.tableLOCA.LOCA_STARColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_PURPNull() {
                return this.IsNull(this.tableLOCA.LOCA_PURPColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_PURPNull() {
                this[this.tableLOCA.LOCA_PURPColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_TERMNull() {
                return this.IsNull(this.tableLOCA.LOCA_TERMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_TERMNull() {
                this[this.tableLOCA.LOCA_TERMColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_ENDDNull() {
                return this.IsNull(this.tableLOCA.LOCA_ENDDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_ENDDNull() {
                this[this.tableLOCA.LOCA_ENDDColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LETTNull() {
                return this.IsNull(this.tableLOCA.LOCA_LETTColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LETTNull() {
                this[this.tableLOCA.LOCA_LETTColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LOCXNull() {
                return this.IsNull(this.tableLOCA.LOCA_LOCXColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LOCXNull() {
                this[this.tableLOCA.LOCA_LOCXColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LOCYNull() {
                return this.IsNull(this.tableLOCA.LOCA_LOCYColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LOCYNull() {
                this[this.tableLOCA.LOCA_LOCYColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LOCZNull() {
                return this.IsNull(this.tableLOCA.LOCA_LOCZColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LOCZNull() {
                this[this.tableLOCA.LOCA_LOCZColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LREFNull() {
                return this.IsNull(this.tableLOCA.LOCA_LREFColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LREFNull() {
                this[this.tableLOCA.LOCA_LREFColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_DATMNull() {
                return this.IsNull(this.tableLOCA.LOCA_DATMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_DATMNull() {
                this[this.tableLOCA.LOCA_DATMColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_ETRVNull() {
                return this.IsNull(this.tableLOCA.LOCA_ETRVColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_ETRVNull() {
                this[this.tableLOCA.LOCA_ETRVColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_NTRVNull() {
                return this.IsNull(this.tableLOCA.LOCA_NTRVColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_NTRVNull() {
                this[this.tableLOCA.LOCA_NTRVColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LTRVNull() {
                return this.IsNull(this.tableLOCA.LOCA_LTRVColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LTRVNull() {
                this[this.tableLOCA.LOCA_LTRVColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_XTRLNull() {
                return this.IsNull(this.tableLOCA.LOCA_XTRLColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_XTRLNull() {
                this[this.tableLOCA.LOCA_XTRLColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_YTRLNull() {
                return this.IsNull(this.tableLOCA.LOCA_YTRLColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_YTRLNull() {
                this[this.tableLOCA.LOCA_YTRLColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_ZTRLNull() {
                return this.IsNull(this.tableLOCA.LOCA_ZTRLColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_ZTRLNull() {
                this[this.tableLOCA.LOCA_ZTRLColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LATNull() {
                return this.IsNull(this.tableLOCA.LOCA_LATColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LATNull() {
                this[this.tableLOCA.LOCA_LATColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LONNull() {
                return this.IsNull(this.tableLOCA.LOCA_LONColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LONNull() {
                this[this.tableLOCA.LOCA_LONColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LLZNull() {
                return this.IsNull(this.tableLOCA.LOCA_LLZColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LLZNull() {
                this[this.tableLOCA.LOCA_LLZColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LOCMNull() {
                return this.IsNull(this.tableLOCA.LOCA_LOCMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LOCMNull() {
                this[this.tableLOCA.LOCA_LOCMColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_LOCANull() {
                return this.IsNull(this.tableLOCA.LOCA_LOCAColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_LOCANull() {
                this[this.tableLOCA.LOCA_LOCAColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_CLSTNull() {
                return this.IsNull(this.tableLOCA.LOCA_CLSTColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_CLSTNull() {
                this[this.tableLOCA.LOCA_CLSTColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_ALIDNull() {
                return this.IsNull(this.tableLOCA.LOCA_ALIDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_ALIDNull() {
                this[this.tableLOCA.LOCA_ALIDColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_OFFSNull() {
                return this.IsNull(this.tableLOCA.LOCA_OFFSColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_OFFSNull() {
                this[this.tableLOCA.LOCA_OFFSColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCA_CNGENull() {
                return this.IsNull(this.tableLOCA.LOCA_CNGEColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCA_CNGENull() {
                this[this.tableLOCA.LOCA_CNGEColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableLOCA.FILE_FSETColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableLOCA.FILE_FSETColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WSTGRow[] GetWSTGRows() {
                if ((this.Table.ChildRelations["WSTGLOCA"] == null)) {
                    return new WSTGRow[0];
                }
                else {
                    return ((WSTGRow[])(base.GetChildRows(this.Table.ChildRelations["WSTGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WINSRow[] GetWINSRows() {
                if ((this.Table.ChildRelations["WINSLOCA"] == null)) {
                    return new WINSRow[0];
                }
                else {
                    return ((WINSRow[])(base.GetChildRows(this.Table.ChildRelations["WINSLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WETHRow[] GetWETHRows() {
                if ((this.Table.ChildRelations["WETHLOCA"] == null)) {
                    return new WETHRow[0];
                }
                else {
                    return ((WETHRow[])(base.GetChildRows(this.Table.ChildRelations["WETHLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WADDRow[] GetWADDRows() {
                if ((this.Table.ChildRelations["WADDLOCA"] == null)) {
                    return new WADDRow[0];
                }
                else {
                    return ((WADDRow[])(base.GetChildRows(this.Table.ChildRelations["WADDLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TREMRow[] GetTREMRows() {
                if ((this.Table.ChildRelations["TREMLOCA"] == null)) {
                    return new TREMRow[0];
                }
                else {
                    return ((TREMRow[])(base.GetChildRows(this.Table.ChildRelations["TREMLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SCPGRow[] GetSCPGRows() {
                if ((this.Table.ChildRelations["SCPGLOCA"] == null)) {
                    return new SCPGRow[0];
                }
                else {
                    return ((SCPGRow[])(base.GetChildRows(this.Table.ChildRelations["SCPGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow[] GetSAMPRows() {
                if ((this.Table.ChildRelations["SAMPLOCA"] == null)) {
                    return new SAMPRow[0];
                }
                else {
                    return ((SAMPRow[])(base.GetChildRows(this.Table.ChildRelations["SAMPLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PUMGRow[] GetPUMGRows() {
                if ((this.Table.ChildRelations["PUMGLOCA"] == null)) {
                    return new PUMGRow[0];
                }
                else {
                    return ((PUMGRow[])(base.GetChildRows(this.Table.ChildRelations["PUMGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PTIMRow[] GetPTIMRows() {
                if ((this.Table.ChildRelations["PTIMLOCA"] == null)) {
                    return new PTIMRow[0];
                }
                else {
                    return ((PTIMRow[])(base.GetChildRows(this.Table.ChildRelations["PTIMLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PMTGRow[] GetPMTGRows() {
                if ((this.Table.ChildRelations["PMTGLOCA"] == null)) {
                    return new PMTGRow[0];
                }
                else {
                    return ((PMTGRow[])(base.GetChildRows(this.Table.ChildRelations["PMTGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PLTGRow[] GetPLTGRows() {
                if ((this.Table.ChildRelations["PLTGLOCA"] == null)) {
                    return new PLTGRow[0];
                }
                else {
                    return ((PLTGRow[])(base.GetChildRows(this.Table.ChildRelations["PLTGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PIPERow[] GetPIPERows() {
                if ((this.Table.ChildRelations["PIPELOCA"] == null)) {
                    return new PIPERow[0];
                }
                else {
                    return ((PIPERow[])(base.GetChildRows(this.Table.ChildRelations["PIPELOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MONGRow[] GetMONGRows() {
                if ((this.Table.ChildRelations["MONGLOCA"] == null)) {
                    return new MONGRow[0];
                }
                else {
                    return ((MONGRow[])(base.GetChildRows(this.Table.ChildRelations["MONGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IVANRow[] GetIVANRows() {
                if ((this.Table.ChildRelations["IVANLOCA"] == null)) {
                    return new IVANRow[0];
                }
                else {
                    return ((IVANRow[])(base.GetChildRows(this.Table.ChildRelations["IVANLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISPTRow[] GetISPTRows() {
                if ((this.Table.ChildRelations["ISPTLOCA"] == null)) {
                    return new ISPTRow[0];
                }
                else {
                    return ((ISPTRow[])(base.GetChildRows(this.Table.ChildRelations["ISPTLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ISAGRow[] GetISAGRows() {
                if ((this.Table.ChildRelations["ISAGLOCA"] == null)) {
                    return new ISAGRow[0];
                }
                else {
                    return ((ISAGRow[])(base.GetChildRows(this.Table.ChildRelations["ISAGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRESRow[] GetIRESRows() {
                if ((this.Table.ChildRelations["IRESLOCA"] == null)) {
                    return new IRESRow[0];
                }
                else {
                    return ((IRESRow[])(base.GetChildRows(this.Table.ChildRelations["IRESLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IRDXRow[] GetIRDXRows() {
                if ((this.Table.ChildRelations["IRDXLOCA"] == null)) {
                    return new IRDXRow[0];
                }
                else {
                    return ((IRDXRow[])(base.GetChildRows(this.Table.ChildRelations["IRDXLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPRGRow[] GetIPRGRows() {
                if ((this.Table.ChildRelations["IPRGLOCA"] == null)) {
                    return new IPRGRow[0];
                }
                else {
                    return ((IPRGRow[])(base.GetChildRows(this.Table.ChildRelations["IPRGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPIDRow[] GetIPIDRows() {
                if ((this.Table.ChildRelations["IPIDLOCA"] == null)) {
                    return new IPIDRow[0];
                }
                else {
                    return ((IPIDRow[])(base.GetChildRows(this.Table.ChildRelations["IPIDLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IPENRow[] GetIPENRows() {
                if ((this.Table.ChildRelations["IPENLOCA"] == null)) {
                    return new IPENRow[0];
                }
                else {
                    return ((IPENRow[])(base.GetChildRows(this.Table.ChildRelations["IPENLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IFIDRow[] GetIFIDRows() {
                if ((this.Table.ChildRelations["IFIDLOCA"] == null)) {
                    return new IFIDRow[0];
                }
                else {
                    return ((IFIDRow[])(base.GetChildRows(this.Table.ChildRelations["IFIDLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IDENRow[] GetIDENRows() {
                if ((this.Table.ChildRelations["IDENLOCA"] == null)) {
                    return new IDENRow[0];
                }
                else {
                    return ((IDENRow[])(base.GetChildRows(this.Table.ChildRelations["IDENLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ICBRRow[] GetICBRRows() {
                if ((this.Table.ChildRelations["ICBRLOCA"] == null)) {
                    return new ICBRRow[0];
                }
                else {
                    return ((ICBRRow[])(base.GetChildRows(this.Table.ChildRelations["ICBRLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HDPHRow[] GetHDPHRows() {
                if ((this.Table.ChildRelations["HDPHLOCA"] == null)) {
                    return new HDPHRow[0];
                }
                else {
                    return ((HDPHRow[])(base.GetChildRows(this.Table.ChildRelations["HDPHLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HDIARow[] GetHDIARows() {
                if ((this.Table.ChildRelations["HDIALOCA"] == null)) {
                    return new HDIARow[0];
                }
                else {
                    return ((HDIARow[])(base.GetChildRows(this.Table.ChildRelations["HDIALOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GEOLRow[] GetGEOLRows() {
                if ((this.Table.ChildRelations["GEOLLOCA"] == null)) {
                    return new GEOLRow[0];
                }
                else {
                    return ((GEOLRow[])(base.GetChildRows(this.Table.ChildRelations["GEOLLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FRACRow[] GetFRACRows() {
                if ((this.Table.ChildRelations["FRACLOCA"] == null)) {
                    return new FRACRow[0];
                }
                else {
                    return ((FRACRow[])(base.GetChildRows(this.Table.ChildRelations["FRACLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FLSHRow[] GetFLSHRows() {
                if ((this.Table.ChildRelations["FLSHLOCA"] == null)) {
                    return new FLSHRow[0];
                }
                else {
                    return ((FLSHRow[])(base.GetChildRows(this.Table.ChildRelations["FLSHLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DREMRow[] GetDREMRows() {
                if ((this.Table.ChildRelations["DREMLOCA"] == null)) {
                    return new DREMRow[0];
                }
                else {
                    return ((DREMRow[])(base.GetChildRows(this.Table.ChildRelations["DREMLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DPRGRow[] GetDPRGRows() {
                if ((this.Table.ChildRelations["DPRGLOCA"] == null)) {
                    return new DPRGRow[0];
                }
                else {
                    return ((DPRGRow[])(base.GetChildRows(this.Table.ChildRelations["DPRGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOBSRow[] GetDOBSRows() {
                if ((this.Table.ChildRelations["DOBSLOCA"] == null)) {
                    return new DOBSRow[0];
                }
                else {
                    return ((DOBSRow[])(base.GetChildRows(this.Table.ChildRelations["DOBSLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DETLRow[] GetDETLRows() {
                if ((this.Table.ChildRelations["DETLLOCA"] == null)) {
                    return new DETLRow[0];
                }
                else {
                    return ((DETLRow[])(base.GetChildRows(this.Table.ChildRelations["DETLLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DCPGRow[] GetDCPGRows() {
                if ((this.Table.ChildRelations["DCPGLOCA"] == null)) {
                    return new DCPGRow[0];
                }
                else {
                    return ((DCPGRow[])(base.GetChildRows(this.Table.ChildRelations["DCPGLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CORERow[] GetCORERows() {
                if ((this.Table.ChildRelations["CORELOCA"] == null)) {
                    return new CORERow[0];
                }
                else {
                    return ((CORERow[])(base.GetChildRows(this.Table.ChildRelations["CORELOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CHISRow[] GetCHISRows() {
                if ((this.Table.ChildRelations["CHISLOCA"] == null)) {
                    return new CHISRow[0];
                }
                else {
                    return ((CHISRow[])(base.GetChildRows(this.Table.ChildRelations["CHISLOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CDIARow[] GetCDIARows() {
                if ((this.Table.ChildRelations["CDIALOCA"] == null)) {
                    return new CDIARow[0];
                }
                else {
                    return ((CDIARow[])(base.GetChildRows(this.Table.ChildRelations["CDIALOCA"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BKFLRow[] GetBKFLRows() {
                if ((this.Table.ChildRelations["BKFLLOCA"] == null)) {
                    return new BKFLRow[0];
                }
                else {
                    return ((BKFLRow[])(base.GetChildRows(this.Table.ChildRelations["BKFLLOCA"])));
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LPDNRow : DataRow {
            
            private LPDNDataTable tableLPDN;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LPDNRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableLPDN = ((LPDNDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableLPDN.LOCA_IDColumn]));
                }
                set {
                    this[this.tableLPDN.LOCA_IDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableLPDN.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableLPDN.SAMP_TOPColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableLPDN.SAMP_REFColumn]));
                }
                set {
                    this[this.tableLPDN.SAMP_REFColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableLPDN.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableLPDN.SAMP_TYPEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableLPDN.SAMP_IDColumn]));
                }
                set {
                    this[this.tableLPDN.SAMP_IDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableLPDN.SPEC_REFColumn]));
                }
                set {
                    this[this.tableLPDN.SPEC_REFColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableLPDN.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableLPDN.SPEC_DPTHColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.SPEC_DESCColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.SPEC_DESCColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.SPEC_PREPColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.SPEC_PREPColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LPDN_PDEN {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.LPDN_PDENColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LPDN_PDEN\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.LPDN_PDENColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LPDN_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.LPDN_TYPEColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LPDN_TYPE\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.LPDN_TYPEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LPDN_REM {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.LPDN_REMColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LPDN_REM\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.LPDN_REMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LPDN_METH {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.LPDN_METHColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LPDN_METH\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.LPDN_METHColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LPDN_LAB {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.LPDN_LABColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LPDN_LAB\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.LPDN_LABColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LPDN_CRED {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.LPDN_CREDColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LPDN_CRED\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.LPDN_CREDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableLPDN.TEST_STATColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'LPDN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLPDN.TEST_STATColumn] = value;
                }
            }
        }
    }
}

/*
 * Holds AGS data as a DataSet subclass with one typed property per table and rebuilds itself from
 * XML when deserialized. Each table property returns a per-table field without looking anything
 * up. ReadXmlSerializable takes one of two paths. If the XML carries its own schema, it resets
 * this instance, parses the XML into a scratch DataSet, wraps each recognised table by name,
 * copies dataset-level settings and merges the rows. Otherwise it reads the XML straight into the
 * existing tables. Both paths end with InitVars. GetSchemaSerializable produces an XmlSchema by
 * writing this dataset's schema to memory and parsing it back.
 */
namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        
        /// <summary>
        /// Typed accessor for the UNIT_STORE table. It returns the backing field as it stands, with
        /// no null check and no lookup by name in Tables, so the caller gets exactly the object the
        /// field holds at the moment of the call. Every table property in this class follows this
        /// same one-line pattern and differs only in the field it reads and the table type it
        /// returns.
        /// </summary>
        public AGSv4.UNIT_STOREDataTable UNIT_STORE {
            get {
                return this.tableUNIT_STORE;
            }
        }
        
        /// <summary>
        /// The properties appear in the same order as the name checks in ReadXmlSerializable:
        /// UNIT_STORE first, then the four-letter names in alphabetical order from AAVT to WSTG,
        /// then the five longer names. When a table is added, keeping both lists in this order
        /// makes them easy to compare line by line.
        /// </summary>
        public AGSv4.AAVTDataTable AAVT {
            get {
                return this.tableAAVT;
            }
        }
        
        /// <summary>
        /// ABBR is a separate table from ABBR_PICKLIST further down. Each has its own field and its
        /// own table type, and the XML read looks each up by its exact name, so one never stands in
        /// for the other.
        /// </summary>
        public AGSv4.ABBRDataTable ABBR {
            get {
                return this.tableABBR;
            }
        }

        public AGSv4.ACVTDataTable ACVT {
            get {
                return this.tableACVT;
            }
        }
        
        public AGSv4.AELODataTable AELO {
            get {
                return this.tableAELO;
            }
        }
        
        public AGSv4.AFLKDataTable AFLK {
            get {
                return this.tableAFLK;
            }
        }
        
        public AGSv4.AIVTDataTable AIVT {
            get {
                return this.tableAIVT;
            }
        }
        
        public AGSv4.ALOSDataTable ALOS {
            get {
                return this.tableALOS;
            }
        }
        
        public AGSv4.APSVDataTable APSV {
            get {
                return this.tableAPSV;
            }
        }
        
        public AGSv4.ARTWDataTable ARTW {
            get {
                return this.tableARTW;
            }
        }
        
        public AGSv4.ASDIDataTable ASDI {
            get {
                return this.tableASDI;
            }
        }
        
        public AGSv4.ASNSDataTable ASNS {
            get {
                return this.tableASNS;
            }
        }
        
        public AGSv4.AWADDataTable AWAD {
            get {
                return this.tableAWAD;
            }
        }
        
        public AGSv4.BKFLDataTable BKFL {
            get {
                return this.tableBKFL;
            }
        }
        
        public AGSv4.CBRGDataTable CBRG {
            get {
                return this.tableCBRG;
            }
        }
        
        public AGSv4.CBRTDataTable CBRT {
            get {
                return this.tableCBRT;
            }
        }
        
        public AGSv4.CDIADataTable CDIA {
            get {
                return this.tableCDIA;
            }
        }
        
        public AGSv4.CHISDataTable CHIS {
            get {
                return this.tableCHIS;
            }
        }
        
        public AGSv4.CHOCDataTable CHOC {
            get {
                return this.tableCHOC;
            }
        }
        
        public AGSv4.CMPGDataTable CMPG {
            get {
                return this.tableCMPG;
            }
        }
        
        public AGSv4.CMPTDataTable CMPT {
            get {
                return this.tableCMPT;
            }
        }
        
        public AGSv4.CONGDataTable CONG {
            get {
                return this.tableCONG;
            }
        }

        public AGSv4.CONSDataTable CONS {
            get {
                return this.tableCONS;
            }
        }

        public AGSv4.COREDataTable CORE {
            get {
                return this.tableCORE;
            }
        }
        
        public AGSv4.DCPGDataTable DCPG {
            get {
                return this.tableDCPG;
            }
        }

        public AGSv4.DCPTDataTable DCPT {
            get {
                return this.tableDCPT;
            }
        }
        
        public AGSv4.DETLDataTable DETL {
            get {
                return this.tableDETL;
            }
        }
        
        public AGSv4.DICTDataTable DICT {
            get {
                return this.tableDICT;
            }
        }
        
        public AGSv4.DISCDataTable DISC {
            get {
                return this.tableDISC;
            }
        }
        
        public AGSv4.DOBSDataTable DOBS {
            get {
                return this.tableDOBS;
            }
        }
        
        public AGSv4.DPRBDataTable DPRB {
            get {
                return this.tableDPRB;
            }
        }
        
        public AGSv4.DPRGDataTable DPRG {
            get {
                return this.tableDPRG;
            }
        }
        
        public AGSv4.DREMDataTable DREM {
            get {
                return this.tableDREM;
            }
        }
        
        public AGSv4.ERESDataTable ERES {
            get {
                return this.tableERES;
            }
        }
        
        public AGSv4.ESCGDataTable ESCG {
            get {
                return this.tableESCG;
            }
        }
        
        public AGSv4.ESCTDataTable ESCT {
            get {
                return this.tableESCT;
            }
        }
        
        /// <summary>
        /// FILE is an ordinary table name here. It is read and rebuilt exactly like its neighbours,
        /// with no special handling in the XML path.
        /// </summary>
        public AGSv4.FILEDataTable FILE {
            get {
                return this.tableFILE;
            }
        }
        
        public AGSv4.FLSHDataTable FLSH {
            get {
                return this.tableFLSH;
            }
        }
        
        public AGSv4.FRACDataTable FRAC {
            get {
                return this.tableFRAC;
            }
        }
        
        public AGSv4.FRSTDataTable FRST {
            get {
                return this.tableFRST;
            }
        }
        
        public AGSv4.GCHMDataTable GCHM {
            get {
                return this.tableGCHM;
            }
        }
        
        public AGSv4.GEOLDataTable GEOL {
            get {
                return this.tableGEOL;
            }
        }
        
        public AGSv4.GRAGDataTable GRAG {
            get {
                return this.tableGRAG;
            }
        }
        
        public AGSv4.GRATDataTable GRAT {
            get {
                return this.tableGRAT;
            }
        }
        
        public AGSv4.HDIADataTable HDIA {
            get {
                return this.tableHDIA;
            }
        }
        
        public AGSv4.HDPHDataTable HDPH {
            get {
                return this.tableHDPH;
            }
        }
        
        public AGSv4.ICBRDataTable ICBR {
            get {
                return this.tableICBR;
            }
        }
        
        public AGSv4.IDENDataTable IDEN {
            get {
                return this.tableIDEN;
            }
        }
        
        public AGSv4.IFIDDataTable IFID {
            get {
                return this.tableIFID;
            }
        }
        
        public AGSv4.IPENDataTable IPEN {
            get {
                return this.tableIPEN;
            }
        }
        
        public AGSv4.IPIDDataTable IPID {
            get {
                return this.tableIPID;
            }
        }
        
        public AGSv4.IPRGDataTable IPRG {
            get {
                return this.tableIPRG;
            }
        }
        
        public AGSv4.IPRTDataTable IPRT {
            get {
                return this.tableIPRT;
            }
        }
        
        public AGSv4.IRDXDataTable IRDX {
            get {
                return this.tableIRDX;
            }
        }
        
        public AGSv4.IRESDataTable IRES {
            get {
                return this.tableIRES;
            }
        }
        
        public AGSv4.ISAGDataTable ISAG {
            get {
                return this.tableISAG;
            }
        }
        
        public AGSv4.ISATDataTable ISAT {
            get {
                return this.tableISAT;
            }
        }
        
        public AGSv4.ISPTDataTable ISPT {
            get {
                return this.tableISPT;
            }
        }
        
        public AGSv4.IVANDataTable IVAN {
            get {
                return this.tableIVAN;
            }
        }
        
        public AGSv4.LBSGDataTable LBSG {
            get {
                return this.tableLBSG;
            }
        }
        
        public AGSv4.LBSTDataTable LBST {
            get {
                return this.tableLBST;
            }
        }
        
        public AGSv4.LDENDataTable LDEN {
            get {
                return this.tableLDEN;
            }
        }
        
        public AGSv4.LLINDataTable LLIN {
            get {
                return this.tableLLIN;
            }
        }
        
        public AGSv4.LLPLDataTable LLPL {
            get {
                return this.tableLLPL;
            }
        }
        
        public AGSv4.LNMCDataTable LNMC {
            get {
                return this.tableLNMC;
            }
        }
        
        public AGSv4.LOCADataTable LOCA {
            get {
                return this.tableLOCA;
            }
        }
        
        public AGSv4.LPDNDataTable LPDN {
            get {
                return this.tableLPDN;
            }
        }
        
        public AGSv4.LPENDataTable LPEN {
            get {
                return this.tableLPEN;
            }
        }
        
        public AGSv4.LRESDataTable LRES {
            get {
                return this.tableLRES;
            }
        }
        
        public AGSv4.LSLTDataTable LSLT {
            get {
                return this.tableLSLT;
            }
        }
        
        public AGSv4.LSTGDataTable LSTG {
            get {
                return this.tableLSTG;
            }
        }
        
        public AGSv4.LSTTDataTable LSTT {
            get {
                return this.tableLSTT;
            }
        }
        
        public AGSv4.LVANDataTable LVAN {
            get {
                return this.tableLVAN;
            }
        }
        
        public AGSv4.MCVGDataTable MCVG {
            get {
                return this.tableMCVG;
            }
        }
        
        public AGSv4.MCVTDataTable MCVT {
            get {
                return this.tableMCVT;
            }
        }
        
        public AGSv4.MONDDataTable MOND {
            get {
                return this.tableMOND;
            }
        }
        
        public AGSv4.MONGDataTable MONG {
            get {
                return this.tableMONG;
            }
        }
        
        public AGSv4.PIPEDataTable PIPE {
            get {
                return this.tablePIPE;
            }
        }
        
        public AGSv4.PLTGDataTable PLTG {
            get {
                return this.tablePLTG;
            }
        }
        
        public AGSv4.PLTTDataTable PLTT {
            get {
                return this.tablePLTT;
            }
        }
        
        public AGSv4.PMTDDataTable PMTD {
            get {
                return this.tablePMTD;
            }
        }
        
        public AGSv4.PMTGDataTable PMTG {
            get {
                return this.tablePMTG;
            }
        }
        
        public AGSv4.PMTLDataTable PMTL {
            get {
                return this.tablePMTL;
            }
        }
        
        public AGSv4.PREMDataTable PREM {
            get {
                return this.tablePREM;
            }
        }
        
        public AGSv4.PROJDataTable PROJ {
            get {
                return this.tablePROJ;
            }
        }
        
        public AGSv4.PTIMDataTable PTIM {
            get {
                return this.tablePTIM;
            }
        }
        
        public AGSv4.PTSTDataTable PTST {
            get {
                return this.tablePTST;
            }
        }
        
        public AGSv4.PUMGDataTable PUMG {
            get {
                return this.tablePUMG;
            }
        }
        
        public AGSv4.PUMTDataTable PUMT {
            get {
                return this.tablePUMT;
            }
        }
        
        public AGSv4.RCCVDataTable RCCV {
            get {
                return this.tableRCCV;
            }
        }
        
        public AGSv4.RDENDataTable RDEN {
            get {
                return this.tableRDEN;
            }
        }
        
        public AGSv4.RDYNDataTable RDYN {
            get {
                return this.tableRDYN;
            }
        }
        
        public AGSv4.RELDDataTable RELD {
            get {
                return this.tableRELD;
            }
        }
        
        public AGSv4.RPLTDataTable RPLT {
            get {
                return this.tableRPLT;
            }
        }
        
        public AGSv4.RSCHDataTable RSCH {
            get {
                return this.tableRSCH;
            }
        }
        
        public AGSv4.RSHRDataTable RSHR {
            get {
                return this.tableRSHR;
            }
        }
        
        public AGSv4.RSWLDataTable RSWL {
            get {
                return this.tableRSWL;
            }
        }
        
        public AGSv4.RTENDataTable RTEN {
            get {
                return this.tableRTEN;
            }
        }
        
        public AGSv4.RUCSDataTable RUCS {
            get {
                return this.tableRUCS;
            }
        }
        
        public AGSv4.RWCODataTable RWCO {
            get {
                return this.tableRWCO;
            }
        }
        
        public AGSv4.SAMPDataTable SAMP {
            get {
                return this.tableSAMP;
            }
        }
        
        public AGSv4.SCDGDataTable SCDG {
            get {
                return this.tableSCDG;
            }
        }
        
        public AGSv4.SCDTDataTable SCDT {
            get {
                return this.tableSCDT;
            }
        }
        
        public AGSv4.SCPGDataTable SCPG {
            get {
                return this.tableSCPG;
            }
        }
        
        public AGSv4.SCPPDataTable SCPP {
            get {
                return this.tableSCPP;
            }
        }
        
        public AGSv4.SCPTDataTable SCPT {
            get {
                return this.tableSCPT;
            }
        }
        
        public AGSv4.SHBGDataTable SHBG {
            get {
                return this.tableSHBG;
            }
        }
        
        public AGSv4.SHBTDataTable SHBT {
            get {
                return this.tableSHBT;
            }
        }
        
        public AGSv4.STNDDataTable STND {
            get {
                return this.tableSTND;
            }
        }
        
        public AGSv4.SUCTDataTable SUCT {
            get {
                return this.tableSUCT;
            }
        }
        
        public AGSv4.TNPCDataTable TNPC {
            get {
                return this.tableTNPC;
            }
        }
        
        public AGSv4.TRANDataTable TRAN {
            get {
                return this.tableTRAN;
            }
        }
        
        public AGSv4.TREGDataTable TREG {
            get {
                return this.tableTREG;
            }
        }
        
        public AGSv4.TREMDataTable TREM {
            get {
                return this.tableTREM;
            }
        }
        
        public AGSv4.TRETDataTable TRET {
            get {
                return this.tableTRET;
            }
        }
        
        public AGSv4.TRIGDataTable TRIG {
            get {
                return this.tableTRIG;
            }
        }
        
        public AGSv4.TRITDataTable TRIT {
            get {
                return this.tableTRIT;
            }
        }
        
        public AGSv4.TYPEDataTable TYPE {
            get {
                return this.tableTYPE;
            }
        }
        
        /// <summary>
        /// UNIT and UNIT_STORE are distinct tables with distinct fields and types. During the XML
        /// rebuild UNIT_STORE is checked first and UNIT near the end, each by its own exact name.
        /// </summary>
        public AGSv4.UNITDataTable UNIT {
            get {
                return this.tableUNIT;
            }
        }
        
        public AGSv4.WADDDataTable WADD {
            get {
                return this.tableWADD;
            }
        }
        
        public AGSv4.WETHDataTable WETH {
            get {
                return this.tableWETH;
            }
        }
        
        public AGSv4.WINSDataTable WINS {
            get {
                return this.tableWINS;
            }
        }
        
        public AGSv4.WSTDDataTable WSTD {
            get {
                return this.tableWSTD;
            }
        }
        

        /// <summary>
        /// WSTG ends the alphabetical run of four-letter tables. The properties after it are the
        /// longer names, which are also checked last when tables are rebuilt from XML.
        /// </summary>
        public AGSv4.WSTGDataTable WSTG {
            get {
                return this.tableWSTG;
            }
        }

        /// <summary>
        /// LINE_REFERENCE and the four properties after it sit outside the alphabetical run. They
        /// are not alphabetical among themselves either; their order here simply mirrors the order
        /// of their checks in ReadXmlSerializable.
        /// </summary>
        public AGSv4.LINE_REFERENCEDataTable LINE_REFERENCE {
            get {
                return this.tableLINE_REFERENCE;
            }
        }

        public AGSv4.EXTRA_UNITSDataTable EXTRA_UNITS {
            get {
                return this.tableEXTRA_UNITS;
            }
        }
        
        public AGSv4.NO_UNITSDataTable NO_UNITS {
            get {
                return this.tableNO_UNITS;
            }
        }
        
        public AGSv4.GROUP_ORDERDataTable GROUP_ORDER {
            get {
                return this.tableGROUP_ORDER;
            }
        }
        
        /// <summary>
        /// Last table accessor. ABBR_PICKLIST is also the final name tested in the schema-carrying
        /// XML path, so a table appended after it belongs after both this property and that check.
        /// </summary>
        public AGSv4.ABBR_PICKLISTDataTable ABBR_PICKLIST {
            get {
                return this.tableABBR_PICKLIST;
            }
        }
        
        /// <summary>
        /// Keeps the mode in a private field instead of deferring to the base implementation, so
        /// later reads on this object return whatever value was last assigned. The setter stores
        /// any value without checking it. DataSet consults this property when it serializes itself,
        /// so the stored value shapes that output. DebuggerNonUserCode makes the debugger step over
        /// these accessors when only user code is being debugged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        /// <summary>
        /// Hides DataSet.Tables with new rather than overriding it, and only forwards to
        /// base.Tables. Which getter runs depends on whether the reference is typed as AGSv4 or
        /// DataSet, but both return the same collection instance, so adding or removing through
        /// either one changes the same set of tables.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }

		/// <summary>
		/// DataSet calls this when it is read back through its IXmlSerializable support. The branch
		/// depends on whether the incoming XML embeds a schema. With a schema, the tables are
		/// rebuilt from it and the data is merged in. Without one, the XML is read into the tables
		/// this instance already holds. InitVars runs last on both paths, once Tables and its rows
		/// are in their final state.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            // DetermineSchemaSerializationMode inspects the reader for the mode the writer
            // recorded. Only IncludeSchema takes the rebuild path below; any other mode falls to
            // the else branch, which reads into the current tables unchanged.
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Reset runs before any Add so that tables already in this instance don't clash
                // with the ones added below. A DataTableCollection rejects a second table with the
                // same name, so without this step adding LOCA while an old LOCA is present would
                // throw instead of replacing it.
                this.Reset();
                // The XML is first read into a plain, untyped DataSet. Its ReadXml takes the
                // schema from the document itself, so ds ends up holding exactly the tables and
                // columns the XML declares, with their rows.
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                // Each check adds a typed table only when the XML declared a table by that exact
                // name. A missing name yields null and is skipped, so that table does not appear
                // in Tables afterwards. For example, if the XML declares only LOCA and SAMP,
                // exactly two typed tables are added here, LOCA first and then SAMP, and every
                // other check falls through.
                if ((ds.Tables["UNIT_STORE"] != null)) {
                    // The new typed table is added to base.Tables, the same collection the public
                    // Tables property returns. The rows held in ds are brought in by the Merge
                    // call at the end of this branch.
                    base.Tables.Add(new UNIT_STOREDataTable(ds.Tables["UNIT_STORE"]));
                }
                // The checks are independent of each other: each depends only on its own name
                // being present in ds, so their order changes only the order in which tables are
                // added to the collection.
                if ((ds.Tables["AAVT"] != null)) {
                    base.Tables.Add(new AAVTDataTable(ds.Tables["AAVT"]));
                }
                if ((ds.Tables["ABBR"] != null)) {
                    base.Tables.Add(new ABBRDataTable(ds.Tables["ABBR"]));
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
                if ((ds.Tables["DICT"] != null)) {
                    base.Tables.Add(new DICTDataTable(ds.Tables["DICT"]));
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
                // FILE is handled exactly like every other name: wrapped only if present, and left
                // out of Tables otherwise.
                if ((ds.Tables["FILE"] != null)) {
                    base.Tables.Add(new FILEDataTable(ds.Tables["FILE"]));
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
                if ((ds.Tables["PROJ"] != null)) {
                    base.Tables.Add(new PROJDataTable(ds.Tables["PROJ"]));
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
                if ((ds.Tables["RDYN"] != null)) {
                    base.Tables.Add(new RDYNDataTable(ds.Tables["RDYN"]));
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
                if ((ds.Tables["RSWL"] != null)) {
                    base.Tables.Add(new RSWLDataTable(ds.Tables["RSWL"]));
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
                if ((ds.Tables["TRAN"] != null)) {
                    base.Tables.Add(new TRANDataTable(ds.Tables["TRAN"]));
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
                if ((ds.Tables["TYPE"] != null)) {
                    base.Tables.Add(new TYPEDataTable(ds.Tables["TYPE"]));
                }
                // UNIT is checked here, well after UNIT_STORE at the top; the two lookups use
                // different exact names and never match the same table.
                if ((ds.Tables["UNIT"] != null)) {
                    base.Tables.Add(new UNITDataTable(ds.Tables["UNIT"]));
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
                // The five longer names are checked after WSTG. As with the rest, a name the XML
                // does not declare is silently skipped rather than reported.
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
                // Last name check. Any table in ds whose name matches none of the checks is not
                // added here, but it still arrives through the Merge below as an untyped
                // DataTable, because MissingSchemaAction.Add adds tables this dataset lacks.
                if ((ds.Tables["ABBR_PICKLIST"] != null)) {
                    base.Tables.Add(new ABBR_PICKLISTDataTable(ds.Tables["ABBR_PICKLIST"]));
                }
                // Dataset-level settings are copied from ds before merging, so the merge and any
                // later use of this instance follow the incoming name, namespace, locale and
                // rules, not the values this instance held before the read.
                this.DataSetName = ds.DataSetName;
                // Prefix and Namespace control the XML namespace used when this dataset is written
                // out again, so copying them makes a later write use the namespace of the document
                // just read.
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                // DataSet passes Locale and CaseSensitive on to those of its tables that have not
                // set their own. That changes how strings compare in sorting, filtering and unique
                // constraints. For example, with CaseSensitive false, the keys "A1" and "a1" count
                // as equal.
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                // EnforceConstraints is set before Merge on purpose. When ds had it turned on,
                // merged rows that break a unique or key constraint can raise a
                // ConstraintException here. When it was off, such rows are kept and checked only
                // when it is next switched on.
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge copies the rows of ds into the matching tables of this dataset. With
                // preserveChanges false, incoming values replace existing ones for rows with the
                // same primary key. MissingSchemaAction.Add adds any table or column from ds that
                // this dataset lacks, so nothing the XML declared is dropped. For instance, a
                // column present in the XML's LOCA but not in the typed LOCA table is added to
                // that table as an extra column.
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                // InitVars comes after Merge, so it runs once Tables holds the final set of typed
                // and untyped tables along with their rows.
                this.InitVars();
            }
            else {
                // With no embedded schema there is no Reset. The XML is read into the tables this
                // instance already has, and rows that were already present stay alongside the ones
                // just read. This makes the branch depend on the typed tables already being in
                // place before the call.
                this.ReadXml(reader);
                // InitVars is called last on this branch too, so both ways of reading finish with
                // the same step.
                this.InitVars();
            }
        }
        
		/// <summary>
		/// DataSet uses this to report the schema for its IXmlSerializable support. The schema is
		/// built from the tables this instance holds right now: the dataset writes its own schema
		/// as XSD text into memory, and that text is parsed back into an XmlSchema object.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            // The stream is created and used only within this call; no reference to it is kept
            // after the method returns.
            global::System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute out
            // of the XML declaration. XmlTextReader then reads the stream as UTF-8 by default, so
            // the two sides agree without naming an encoding.
            this.WriteXmlSchema(new System.Xml.XmlTextWriter(stream, null));
            // Rewind before reading. After the write, the stream position sits at the end of the
            // data, so a reader started there would see no content and fail to find a schema
            // element.
            stream.Position = 0;
            // With null as the validation handler, a schema that cannot be parsed is reported as
            // an exception thrown from XmlSchema.Read rather than through a callback, so any
            // problem surfaces directly to whoever asked for the schema.
            return System.Xml.Schema.XmlSchema.Read(new System.Xml.XmlTextReader(stream), null);
        }
        
		/// <summary>
		/// Parameterless form called at the end of both branches of ReadXmlSerializable. It only
		/// forwards to the overload that takes a bool, passing true every time, so any difference
		/// between the two overloads lies in what that flag selects there.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		internal void InitVars() {
            this.InitVars(true);
        }
	}
}

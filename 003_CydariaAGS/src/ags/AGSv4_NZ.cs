/*
 * Builds the schema of a strongly typed DataSet: InitClass names the set, sets how it is written
 * as XML and serialized, creates one typed table per group, and adds each table to the Tables
 * collection. It then links child tables to parent tables with foreign-key constraints, and
 * registers a DataRelation with the same name and columns for each constraint. The links mostly
 * form a tree rooted at LOCA. Many tables hang off LOCA by LOCA_ID alone, sample tables hang off
 * SAMP by a five-column key, and several second-level tables hang off their own group table by
 * that key plus extra columns. LBSG and LBST are linked only to each other. Every constraint
 * cascades deletes and key updates down the chain but leaves AcceptChanges and RejectChanges
 * unpropagated.
 */
namespace Cydaria.AGS.ags {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4_NZ")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AGSv4_NZ : System.Data.DataSet {
        /// <summary>
        /// Runs while the DataSet is being set up, before any rows exist, and lays down the whole
        /// schema in three phases whose order matters. First it creates and registers every typed
        /// table. Next it adds foreign-key constraints to the child tables. Last it registers
        /// DataRelations over the same column sets. The constraint and relation constructors read
        /// column properties from the table fields, so those fields must already hold tables.
        /// Relations.Add also rejects a relation whose tables are not in this DataSet's Tables
        /// collection. Because every table is still empty, adding the constraints cannot fail on
        /// existing rows; they only begin rejecting rows once data is added.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            // DataSetName is used as the root element name when the data or the schema is written
            // as XML. Changing it changes that element name in every XML document this set
            // produces, so readers that expect the old name would no longer match.
            this.DataSetName = "AGSv4_NZ";
            // With an empty Prefix, the namespace set on the next line is written as the default
            // XML namespace, so element names appear without a prefix.
            this.Prefix = "";
            // Tables that do not set their own Namespace inherit this one once they join the set.
            // It therefore governs how rows from every table here are qualified when written as
            // XML, and which namespace a written schema declares as its target.
            this.Namespace = "http://tempuri.org/AGSv4.xsd";
            // With EnforceConstraints on, each foreign-key constraint added below is checked as
            // rows are added or their key columns change. A child row whose key values match no
            // parent row raises InvalidConstraintException at once. Code that fills the tables
            // must therefore add LOCA rows first, then SAMP and the other LOCA children, then the
            // group and test tables below them. The alternative is to switch EnforceConstraints
            // off for the load. Switching it back on rechecks every row and throws
            // ConstraintException if any row still breaks a constraint.
            this.EnforceConstraints = true;
            // IncludeSchema makes binary or ISerializable serialization of the set write the full
            // schema alongside the data. The other enum value, ExcludeSchema, writes only the data
            // for the typed tables.
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // Each table is created and then added to base.Tables straight away. The field keeps
            // the typed reference, which the typed accessors and the constraint code below use,
            // while the collection makes the table part of this DataSet. The collection keeps
            // tables in the order they are added, so index-based access such as Tables[0] returns
            // UNITS_STORE, and moving any pair of lines shifts every later index. Adding a table
            // whose name is already in the collection throws DuplicateNameException.
            this.tableUNITS_STORE = new UNITS_STOREDataTable();
            base.Tables.Add(this.tableUNITS_STORE);
            // PROJ, ABBR, DICT, FILE, TRAN, TYPE and UNIT, like UNITS_STORE before them, appear in
            // no constraint or relation built in InitClass. Their rows are never checked against
            // another table and never reached by a cascade, so they can be filled in any order
            // relative to the linked tables.
            this.tablePROJ = new PROJDataTable();
            base.Tables.Add(this.tablePROJ);
            this.tableABBR = new ABBRDataTable();
            base.Tables.Add(this.tableABBR);
            this.tableDICT = new DICTDataTable();
            base.Tables.Add(this.tableDICT);
            this.tableFILE = new FILEDataTable();
            base.Tables.Add(this.tableFILE);
            this.tableTRAN = new TRANDataTable();
            base.Tables.Add(this.tableTRAN);
            this.tableTYPE = new TYPEDataTable();
            base.Tables.Add(this.tableTYPE);
            this.tableUNIT = new UNITDataTable();
            base.Tables.Add(this.tableUNIT);
            // AAVT opens a long run of tables that the constraints below tie to SAMP by the five
            // columns LOCA_ID, SAMP_TOP, SAMP_REF, SAMP_TYPE and SAMP_ID. Each such typed table
            // must expose all five as column properties, or the constraint and relation code
            // further down will not compile.
            this.tableAAVT = new AAVTDataTable();
            base.Tables.Add(this.tableAAVT);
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
            // BKFL is the first table in the list that is linked straight to LOCA by LOCA_ID alone
            // rather than through SAMP. A BKFL row needs only a LOCA row with the same LOCA_ID,
            // not any sample row.
            this.tableBKFL = new BKFLDataTable();
            base.Tables.Add(this.tableBKFL);
            // CBRG is both a child and a parent. It hangs off SAMP by the five sample columns, and
            // CBRT hangs off it by those five plus SPEC_REF and SPEC_DPTH. The same two-level
            // shape recurs for CONG/CONS, ESCG/ESCT, GRAG/GRAT, LSTG/LSTT, MCVG/MCVT, SHBG/SHBT,
            // TREG/TRET and TRIG/TRIT.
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
            // CMPG and CMPT carry the longest key in the set. A CMPT row points at CMPG by eight
            // columns: the seven specimen columns plus CMPG_TESN. Two CMPT rows for the same
            // specimen but with different CMPG_TESN values therefore belong to two different CMPG
            // rows.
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
            // DCPG hangs off LOCA, and DCPT hangs off DCPG by LOCA_ID, DCPG_DATE, DCPG_TESN and
            // DCPG_DPTH. The chain never passes through SAMP, so a DCPT row needs a DCPG row and,
            // through it, a LOCA row, but never a SAMP row.
            this.tableDCPG = new DCPGDataTable();
            base.Tables.Add(this.tableDCPG);
            this.tableDCPT = new DCPTDataTable();
            base.Tables.Add(this.tableDCPT);
            this.tableDETL = new DETLDataTable();
            base.Tables.Add(this.tableDETL);
            this.tableDISC = new DISCDataTable();
            base.Tables.Add(this.tableDISC);
            this.tableDOBS = new DOBSDataTable();
            base.Tables.Add(this.tableDOBS);
            // DPRB is created before its parent DPRG. Table order in this phase has no effect on
            // the links, because no constraint is built until every table exists. DPRB is later
            // matched to DPRG by LOCA_ID and DPRG_TESN.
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
            this.tableFLSH = new FLSHDataTable();
            base.Tables.Add(this.tableFLSH);
            this.tableFRAC = new FRACDataTable();
            base.Tables.Add(this.tableFRAC);
            this.tableFRST = new FRSTDataTable();
            base.Tables.Add(this.tableFRST);
            // GCHM and the neighbouring tables from here down to ISPT alternate between the
            // sample-keyed pattern and the LOCA-only pattern. Which pattern applies to each table
            // is decided only by the constraint blocks below, not by where the table sits in this
            // list.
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
            this.tableHORN = new HORNDataTable();
            base.Tables.Add(this.tableHORN);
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
            // IPRG is the parent of IPRT by five columns: LOCA_ID, IPRG_TOP, IPRG_TESN, IPRG_BASE
            // and IPRG_STG. This is a different set from the sample key even though it also has
            // five columns; the two key families share only LOCA_ID.
            this.tableIPRG = new IPRGDataTable();
            base.Tables.Add(this.tableIPRG);
            this.tableIPRT = new IPRTDataTable();
            base.Tables.Add(this.tableIPRT);
            this.tableIRDX = new IRDXDataTable();
            base.Tables.Add(this.tableIRDX);
            this.tableIRES = new IRESDataTable();
            base.Tables.Add(this.tableIRES);
            // ISAG and ISAT use the short two-column pattern of LOCA_ID plus ISAG_TESN. DPRG/DPRB
            // and PUMG/PUMT have the same shape, each with its own second column.
            this.tableISAG = new ISAGDataTable();
            base.Tables.Add(this.tableISAG);
            this.tableISAT = new ISATDataTable();
            base.Tables.Add(this.tableISAT);
            this.tableISPT = new ISPTDataTable();
            base.Tables.Add(this.tableISPT);
            this.tableIVAN = new IVANDataTable();
            base.Tables.Add(this.tableIVAN);
            // LBSG and LBST are linked only to each other, by LBSG_REF alone with no LOCA_ID. LBSG
            // has no parent, so deleting or renaming a LOCA row never reaches these two tables.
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
            // LOCA is the root parent. Every LOCA_ID-only constraint starts from its LOCA_ID
            // column, and so, through SAMP and the group tables, do most deeper chains. Adding a
            // foreign-key constraint also adds a unique constraint on the parent columns when the
            // parent table has none yet. After the constraint phase, two LOCA rows therefore
            // cannot share a LOCA_ID; the second insert throws ConstraintException.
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
            // MOND is created before MONG. Its rows point at MONG by LOCA_ID, MONG_ID and
            // MONG_DIS, and MONG in turn points at LOCA by LOCA_ID, so a MOND row is two hops away
            // from its LOCA row.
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
            // PMTD, PMTG and PMTL form a three-level chain below LOCA. PMTG links by LOCA_ID. PMTD
            // links to PMTG by LOCA_ID, PMTG_DPTH and PMTG_TESN. PMTL links to PMTD by those three
            // plus PMTD_SEQ. Each parent side gains a uniqueness requirement, so PMTG must be
            // unique on its three key columns and PMTD on its four.
            this.tablePMTD = new PMTDDataTable();
            base.Tables.Add(this.tablePMTD);
            this.tablePMTG = new PMTGDataTable();
            base.Tables.Add(this.tablePMTG);
            this.tablePMTL = new PMTLDataTable();
            base.Tables.Add(this.tablePMTL);
            this.tablePREM = new PREMDataTable();
            base.Tables.Add(this.tablePREM);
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
            // LDYN is added between RDEN and RELD rather than in name order. Only its index in
            // Tables depends on that position; its link is the same five-column sample constraint
            // that its neighbours get.
            this.tableLDYN = new LDYNDataTable();
            base.Tables.Add(this.tableLDYN);
            this.tableRELD = new RELDDataTable();
            base.Tables.Add(this.tableRELD);
            this.tableRPLT = new RPLTDataTable();
            base.Tables.Add(this.tableRPLT);
            this.tableRSCH = new RSCHDataTable();
            base.Tables.Add(this.tableRSCH);
            this.tableRSHR = new RSHRDataTable();
            base.Tables.Add(this.tableRSHR);
            // LSWL, like LDYN, breaks the name order of the list. It too is tied to SAMP by the
            // five-column sample key.
            this.tableLSWL = new LSWLDataTable();
            base.Tables.Add(this.tableLSWL);
            this.tableRTEN = new RTENDataTable();
            base.Tables.Add(this.tableRTEN);
            this.tableRUCS = new RUCSDataTable();
            base.Tables.Add(this.tableRUCS);
            this.tableRWCO = new RWCODataTable();
            base.Tables.Add(this.tableRWCO);
            // SAMP is both a child of LOCA, by LOCA_ID, and the parent of every sample-keyed
            // table, by its five key columns. All the constraints that name SAMP as parent use one
            // identical column set, so a single unique constraint serves them all: no two SAMP
            // rows may hold the same LOCA_ID, SAMP_TOP, SAMP_REF, SAMP_TYPE and SAMP_ID together.
            this.tableSAMP = new SAMPDataTable();
            base.Tables.Add(this.tableSAMP);
            // SCPG is the parent of three tables, SCDG, SCPP and SCPT, each matched by LOCA_ID and
            // SCPG_TESN. SCDG is in turn the parent of SCDT, by those two columns plus SCDG_DPTH.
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
            // LINE_REFERENCE, EXTRA_UNITS, NO_UNITS, GROUP_ORDER, ABBR_PICKLIST, TYPES_STORE and
            // REQUIRED_FIELDS get no constraint or relation in InitClass. Their rows stand alone
            // and are never touched by a cascade.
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
            this.tableTYPES_STORE = new TYPES_STOREDataTable();
            base.Tables.Add(this.tableTYPES_STORE);
            this.tableREQUIRED_FIELDS = new REQUIRED_FIELDSDataTable();
            base.Tables.Add(this.tableREQUIRED_FIELDS);
            // ALLO, DMDG, DMDT, DMTG, DMTP, DMTT, ORGC, PHDC, RSHD, RSHG and SHSW are likewise
            // added without any link. Nothing below ties DMDG to DMDT, or RSHD or RSHG to RSHR or
            // SAMP, so their rows are not checked against any parent and a LOCA deletion does not
            // remove them.
            this.tableALLO = new ALLODataTable();
            base.Tables.Add(this.tableALLO);
            this.tableDMDG = new DMDGDataTable();
            base.Tables.Add(this.tableDMDG);
            this.tableDMDT = new DMDTDataTable();
            base.Tables.Add(this.tableDMDT);
            this.tableDMTG = new DMTGDataTable();
            base.Tables.Add(this.tableDMTG);
            this.tableDMTP = new DMTPDataTable();
            base.Tables.Add(this.tableDMTP);
            this.tableDMTT = new DMTTDataTable();
            base.Tables.Add(this.tableDMTT);
            this.tableORGC = new ORGCDataTable();
            base.Tables.Add(this.tableORGC);
            this.tablePHDC = new PHDCDataTable();
            base.Tables.Add(this.tablePHDC);
            this.tableRSHD = new RSHDDataTable();
            base.Tables.Add(this.tableRSHD);
            this.tableRSHG = new RSHGDataTable();
            base.Tables.Add(this.tableRSHG);
            this.tableSHSW = new SHSWDataTable();
            base.Tables.Add(this.tableSHSW);
            // One local is reused for every constraint. Each block builds a new
            // ForeignKeyConstraint, adds it to the child table, and then sets its three rules.
            // Setting the rules after Constraints.Add still takes effect, because the collection
            // holds the same instance the local points at.
            System.Data.ForeignKeyConstraint fkc;
            // The first column array is the parent side (SAMP) and the second is the child side
            // (AAVT). Columns pair by position, so SAMP.SAMP_TOP matches AAVT.SAMP_TOP because
            // each is second in its list. Arrays of different lengths throw ArgumentException, and
            // a pair whose data types differ throws InvalidConstraintException. If two columns of
            // the same type were swapped in only one list, the code would build without error but
            // match the wrong values.
            fkc = new System.Data.ForeignKeyConstraint("AAVTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAAVT.LOCA_IDColumn,
                        this.tableAAVT.SAMP_TOPColumn,
                        this.tableAAVT.SAMP_REFColumn,
                        this.tableAAVT.SAMP_TYPEColumn,
                        this.tableAAVT.SAMP_IDColumn});
            // The constraint goes into the child table's collection, AAVT here, so its name need
            // only be unique among AAVT's constraints. At the same time, SAMP gets a unique
            // constraint over its five parent columns if it has none, and each later SAMP-parent
            // constraint finds and reuses it. The add also checks AAVT's existing rows, of which
            // there are none yet.
            this.tableAAVT.Constraints.Add(fkc);
            // AcceptRejectRule.None means calling AcceptChanges or RejectChanges on a SAMP row
            // does not carry over to its AAVT rows. Each AAVT row keeps its own RowState until it
            // is accepted or rejected itself, or through its table or the whole DataSet.
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            // DeleteRule.Cascade deletes every AAVT row whose five key values equal those of a
            // SAMP row when that SAMP row is deleted. For example, deleting the SAMP row with
            // LOCA_ID BH1, SAMP_TOP 1.5, SAMP_REF 3, SAMP_TYPE U and SAMP_ID S1 removes all AAVT
            // rows carrying those same five values. An AAVT row that differs in any one of the
            // five, such as SAMP_REF 4, is left alone.
            fkc.DeleteRule = System.Data.Rule.Cascade;
            // UpdateRule.Cascade copies a change to any of the five parent columns into the
            // matching AAVT rows. Editing a SAMP row's SAMP_REF from 3 to 4 therefore rewrites
            // SAMP_REF to 4 in each AAVT row that pointed at it, which keeps the link intact
            // instead of raising a violation.
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // ACVT gets the same five-column SAMP link as AAVT. Constraint names put the child
            // table first and the parent second, here ACVT then SAMP, and the relation built later
            // reuses the same name.
            fkc = new System.Data.ForeignKeyConstraint("ACVTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableACVT.LOCA_IDColumn,
                        this.tableACVT.SAMP_TOPColumn,
                        this.tableACVT.SAMP_REFColumn,
                        this.tableACVT.SAMP_TYPEColumn,
                        this.tableACVT.SAMP_IDColumn});
            this.tableACVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // An AELO row with DBNull in any of its five key columns is not checked against SAMP
            // at all. Such a row is accepted without a parent, and because no SAMP row can match
            // it, neither cascade ever reaches it.
            fkc = new System.Data.ForeignKeyConstraint("AELOSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAELO.LOCA_IDColumn,
                        this.tableAELO.SAMP_TOPColumn,
                        this.tableAELO.SAMP_REFColumn,
                        this.tableAELO.SAMP_TYPEColumn,
                        this.tableAELO.SAMP_IDColumn});
            this.tableAELO.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Cascades chain across constraints. Deleting a LOCA row removes its SAMP rows through
            // SAMPLOCA, and each of those deletions then removes the AFLK rows keyed to that
            // sample. A single Delete call on one LOCA row can therefore clear rows from many
            // tables.
            fkc = new System.Data.ForeignKeyConstraint("AFLKSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAFLK.LOCA_IDColumn,
                        this.tableAFLK.SAMP_TOPColumn,
                        this.tableAFLK.SAMP_REFColumn,
                        this.tableAFLK.SAMP_TYPEColumn,
                        this.tableAFLK.SAMP_IDColumn});
            this.tableAFLK.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // A cascaded delete calls Delete on each matching AIVT row. A row that was Added and
            // never accepted is removed from the table outright. A row that was Unchanged or
            // Modified stays in the table marked Deleted until AcceptChanges runs, so code that
            // counts rows or walks the Rows collection will still see it.
            fkc = new System.Data.ForeignKeyConstraint("AIVTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAIVT.LOCA_IDColumn,
                        this.tableAIVT.SAMP_TOPColumn,
                        this.tableAIVT.SAMP_REFColumn,
                        this.tableAIVT.SAMP_TYPEColumn,
                        this.tableAIVT.SAMP_IDColumn});
            this.tableAIVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Because AcceptRejectRule is None, calling AcceptChanges on one SAMP row after a
            // cascaded delete does not accept the ALOS rows that were deleted with it. They stay
            // marked Deleted until ALOS, or the whole DataSet, has AcceptChanges called on it.
            fkc = new System.Data.ForeignKeyConstraint("ALOSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableALOS.LOCA_IDColumn,
                        this.tableALOS.SAMP_TOPColumn,
                        this.tableALOS.SAMP_REFColumn,
                        this.tableALOS.SAMP_TYPEColumn,
                        this.tableALOS.SAMP_IDColumn});
            this.tableALOS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // RejectChanges on a SAMP row after an update cascade undoes only the SAMP row. The
            // new key values already copied into APSV rows stay in place, so the two tables can
            // disagree until RejectChanges is also called on APSV or on the DataSet.
            fkc = new System.Data.ForeignKeyConstraint("APSVSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAPSV.LOCA_IDColumn,
                        this.tableAPSV.SAMP_TOPColumn,
                        this.tableAPSV.SAMP_REFColumn,
                        this.tableAPSV.SAMP_TYPEColumn,
                        this.tableAPSV.SAMP_IDColumn});
            this.tableAPSV.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Only the parent side is unique. Any number of ARTW rows may carry the same five key
            // values, and deleting the matching SAMP row deletes all of them together.
            fkc = new System.Data.ForeignKeyConstraint("ARTWSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableARTW.LOCA_IDColumn,
                        this.tableARTW.SAMP_TOPColumn,
                        this.tableARTW.SAMP_REFColumn,
                        this.tableARTW.SAMP_TYPEColumn,
                        this.tableARTW.SAMP_IDColumn});
            this.tableARTW.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The uniqueness that these constraints place on SAMP applies as rows arrive. If a
            // second SAMP row has the same LOCA_ID, SAMP_TOP, SAMP_REF, SAMP_TYPE and SAMP_ID as
            // an existing one, adding it throws ConstraintException, even though ASDI and the
            // other children allow duplicates.
            fkc = new System.Data.ForeignKeyConstraint("ASDISAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableASDI.LOCA_IDColumn,
                        this.tableASDI.SAMP_TOPColumn,
                        this.tableASDI.SAMP_REFColumn,
                        this.tableASDI.SAMP_TYPEColumn,
                        this.tableASDI.SAMP_IDColumn});
            this.tableASDI.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // An update that changes several parent columns at once, such as moving a SAMP row to
            // a new LOCA_ID and a new SAMP_ID in one edit, cascades every changed column into the
            // ASNS rows that matched the old five-value combination.
            fkc = new System.Data.ForeignKeyConstraint("ASNSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableASNS.LOCA_IDColumn,
                        this.tableASNS.SAMP_TOPColumn,
                        this.tableASNS.SAMP_REFColumn,
                        this.tableASNS.SAMP_TYPEColumn,
                        this.tableASNS.SAMP_IDColumn});
            this.tableASNS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // AWAD closes the first run of sample-keyed constraints. The next block switches to
            // the single-column LOCA pattern.
            fkc = new System.Data.ForeignKeyConstraint("AWADSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAWAD.LOCA_IDColumn,
                        this.tableAWAD.SAMP_TOPColumn,
                        this.tableAWAD.SAMP_REFColumn,
                        this.tableAWAD.SAMP_TYPEColumn,
                        this.tableAWAD.SAMP_IDColumn});
            this.tableAWAD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // BKFLLOCA is the first single-column link: BKFL.LOCA_ID must equal some LOCA.LOCA_ID.
            // For example, renaming a location's LOCA_ID from BH1 to BH1A rewrites LOCA_ID in
            // every BKFL row that held BH1 through the update cascade, and deleting that LOCA row
            // deletes them all.
            fkc = new System.Data.ForeignKeyConstraint("BKFLLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableBKFL.LOCA_IDColumn});
            this.tableBKFL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CBRG is tied to SAMP in the usual way. Because CBRG is also a parent further down,
            // its own rows must exist before any CBRT row that refers to them is added.
            fkc = new System.Data.ForeignKeyConstraint("CBRGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn});
            this.tableCBRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CBRT points at CBRG, not at SAMP, by seven columns. A CBRT row needs a CBRG row with
            // the same five sample values and the same SPEC_REF and SPEC_DPTH, and two CBRG rows
            // may not share all seven. Deleting a SAMP row removes its CBRG rows, and each of
            // those deletions removes the matching CBRT rows.
            fkc = new System.Data.ForeignKeyConstraint("CBRTCBRG", new System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn,
                        this.tableCBRG.SPEC_REFColumn,
                        this.tableCBRG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableCBRT.LOCA_IDColumn,
                        this.tableCBRT.SAMP_TOPColumn,
                        this.tableCBRT.SAMP_REFColumn,
                        this.tableCBRT.SAMP_TYPEColumn,
                        this.tableCBRT.SAMP_IDColumn,
                        this.tableCBRT.SPEC_REFColumn,
                        this.tableCBRT.SPEC_DPTHColumn});
            // Adding this constraint gives CBRG a seven-column unique constraint, because CBRG is
            // the parent side here. CBRG's own link up to SAMP uses only five of those columns and
            // puts no uniqueness on CBRG.
            this.tableCBRT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CDIA is a plain LOCA child; the single LOCA_ID column is both its whole link and the
            // only column it needs to match.
            fkc = new System.Data.ForeignKeyConstraint("CDIALOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCDIA.LOCA_IDColumn});
            this.tableCDIA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CHIS rows follow their LOCA row on delete and on a LOCA_ID change, like every
            // LOCA_ID-only child.
            fkc = new System.Data.ForeignKeyConstraint("CHISLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCHIS.LOCA_IDColumn});
            this.tableCHIS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CHOC is another direct sample child with no table of its own below it.
            fkc = new System.Data.ForeignKeyConstraint("CHOCSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCHOC.LOCA_IDColumn,
                        this.tableCHOC.SAMP_TOPColumn,
                        this.tableCHOC.SAMP_REFColumn,
                        this.tableCHOC.SAMP_TYPEColumn,
                        this.tableCHOC.SAMP_IDColumn});
            this.tableCHOC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CMPG is the sample-level parent of CMPT. The next block gives CMPT an eight-column
            // key that extends CMPG's five sample columns.
            fkc = new System.Data.ForeignKeyConstraint("CMPGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn});
            this.tableCMPG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Eight columns appear in the same order on both sides, with CMPG_TESN last after
            // SPEC_DPTH. A CMPT row with matching sample and specimen values but a CMPG_TESN that
            // no CMPG row holds is rejected. Changing CMPG_TESN on a CMPG row rewrites it in each
            // CMPT row that matched.
            fkc = new System.Data.ForeignKeyConstraint("CMPTCMPG", new System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn,
                        this.tableCMPG.SPEC_REFColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.CMPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableCMPT.LOCA_IDColumn,
                        this.tableCMPT.SAMP_TOPColumn,
                        this.tableCMPT.SAMP_REFColumn,
                        this.tableCMPT.SAMP_TYPEColumn,
                        this.tableCMPT.SAMP_IDColumn,
                        this.tableCMPT.SPEC_REFColumn,
                        this.tableCMPT.SPEC_DPTHColumn,
                        this.tableCMPT.CMPG_TESNColumn});
            this.tableCMPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CONG is a sample child and is also the parent of CONS in the following block.
            fkc = new System.Data.ForeignKeyConstraint("CONGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn});
            this.tableCONG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CONS matches CONG on the seven specimen columns. Deleting a LOCA row reaches CONS in
            // three steps: LOCA to SAMP, SAMP to CONG, and CONG to CONS.
            fkc = new System.Data.ForeignKeyConstraint("CONSCONG", new System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn,
                        this.tableCONG.SPEC_REFColumn,
                        this.tableCONG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableCONS.LOCA_IDColumn,
                        this.tableCONS.SAMP_TOPColumn,
                        this.tableCONS.SAMP_REFColumn,
                        this.tableCONS.SAMP_TYPEColumn,
                        this.tableCONS.SAMP_IDColumn,
                        this.tableCONS.SPEC_REFColumn,
                        this.tableCONS.SPEC_DPTHColumn});
            this.tableCONS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // CORE depends on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("CORELOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCORE.LOCA_IDColumn});
            this.tableCORE.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DCPG depends on LOCA alone here, but it is also the parent of DCPT in the next
            // block.
            fkc = new System.Data.ForeignKeyConstraint("DCPGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn});
            this.tableDCPG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DCPT's parent key includes DCPG_DATE. Correcting that date on a DCPG row copies the
            // new value into every DCPT row that matched the old one, so the rows stay linked. A
            // DCPT row with the right LOCA_ID but a date that no DCPG row holds is rejected.
            fkc = new System.Data.ForeignKeyConstraint("DCPTDCPG", new System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn,
                        this.tableDCPG.DCPG_DATEColumn,
                        this.tableDCPG.DCPG_TESNColumn,
                        this.tableDCPG.DCPG_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableDCPT.LOCA_IDColumn,
                        this.tableDCPT.DCPG_DATEColumn,
                        this.tableDCPT.DCPG_TESNColumn,
                        this.tableDCPT.DCPG_DPTHColumn});
            this.tableDCPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DETL depends on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("DETLLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDETL.LOCA_IDColumn});
            this.tableDETL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DISC, DOBS and DREM depend on LOCA alone; DPRG sits among them with its own child
            // below.
            fkc = new System.Data.ForeignKeyConstraint("DISCLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDISC.LOCA_IDColumn});
            this.tableDISC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DOBSLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDOBS.LOCA_IDColumn});
            this.tableDOBS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The DPRB-to-DPRG constraint is added before DPRG's own link to LOCA. Constraint
            // order here makes no difference because every table is still empty. Once both are in
            // place, a LOCA deletion reaches DPRB through DPRG.
            fkc = new System.Data.ForeignKeyConstraint("DPRBDPRG", new System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn,
                        this.tableDPRG.DPRG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableDPRB.LOCA_IDColumn,
                        this.tableDPRB.DPRG_TESNColumn});
            this.tableDPRB.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DPRG depends on LOCA by LOCA_ID. As the parent in the previous block, it must also
            // be unique on LOCA_ID and DPRG_TESN together.
            fkc = new System.Data.ForeignKeyConstraint("DPRGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn});
            this.tableDPRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DREMLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDREM.LOCA_IDColumn});
            this.tableDREM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // ERES is a direct sample child.
            fkc = new System.Data.ForeignKeyConstraint("ERESSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableERES.LOCA_IDColumn,
                        this.tableERES.SAMP_TOPColumn,
                        this.tableERES.SAMP_REFColumn,
                        this.tableERES.SAMP_TYPEColumn,
                        this.tableERES.SAMP_IDColumn});
            this.tableERES.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // ESCG is a sample child and is also the parent of ESCT.
            fkc = new System.Data.ForeignKeyConstraint("ESCGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn});
            this.tableESCG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // ESCT matches ESCG on the seven specimen columns. Adding this constraint gives ESCG a
            // unique constraint over all seven.
            fkc = new System.Data.ForeignKeyConstraint("ESCTESCG", new System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn,
                        this.tableESCG.SPEC_REFColumn,
                        this.tableESCG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableESCT.LOCA_IDColumn,
                        this.tableESCT.SAMP_TOPColumn,
                        this.tableESCT.SAMP_REFColumn,
                        this.tableESCT.SAMP_TYPEColumn,
                        this.tableESCT.SAMP_IDColumn,
                        this.tableESCT.SPEC_REFColumn,
                        this.tableESCT.SPEC_DPTHColumn});
            this.tableESCT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // FLSH and FRAC depend on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("FLSHLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFLSH.LOCA_IDColumn});
            this.tableFLSH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("FRACLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFRAC.LOCA_IDColumn});
            this.tableFRAC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // FRST and GCHM are direct sample children.
            fkc = new System.Data.ForeignKeyConstraint("FRSTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFRST.LOCA_IDColumn,
                        this.tableFRST.SAMP_TOPColumn,
                        this.tableFRST.SAMP_REFColumn,
                        this.tableFRST.SAMP_TYPEColumn,
                        this.tableFRST.SAMP_IDColumn});
            this.tableFRST.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("GCHMSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGCHM.LOCA_IDColumn,
                        this.tableGCHM.SAMP_TOPColumn,
                        this.tableGCHM.SAMP_REFColumn,
                        this.tableGCHM.SAMP_TYPEColumn,
                        this.tableGCHM.SAMP_IDColumn});
            this.tableGCHM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // GEOL depends on LOCA. Its side of the link is not unique, so any number of GEOL rows
            // may share one LOCA_ID, and deleting that LOCA row removes every one of them.
            fkc = new System.Data.ForeignKeyConstraint("GEOLLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGEOL.LOCA_IDColumn});
            this.tableGEOL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // GRAG is a sample child and is also the parent of GRAT.
            fkc = new System.Data.ForeignKeyConstraint("GRAGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn});
            this.tableGRAG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // GRAT matches GRAG on the seven specimen columns. A GRAT row whose SPEC_DPTH differs
            // from every GRAG row for that sample is rejected while EnforceConstraints is on.
            fkc = new System.Data.ForeignKeyConstraint("GRATGRAG", new System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn,
                        this.tableGRAG.SPEC_REFColumn,
                        this.tableGRAG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableGRAT.LOCA_IDColumn,
                        this.tableGRAT.SAMP_TOPColumn,
                        this.tableGRAT.SAMP_REFColumn,
                        this.tableGRAT.SAMP_TYPEColumn,
                        this.tableGRAT.SAMP_IDColumn,
                        this.tableGRAT.SPEC_REFColumn,
                        this.tableGRAT.SPEC_DPTHColumn});
            this.tableGRAT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // HDIA, HDPH, HORN, ICBR, IDEN, IFID, IPEN and IPID in this run depend on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("HDIALOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHDIA.LOCA_IDColumn});
            this.tableHDIA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("HDPHLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHDPH.LOCA_IDColumn});
            this.tableHDPH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("HORNLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHORN.LOCA_IDColumn});
            this.tableHORN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ICBRLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableICBR.LOCA_IDColumn});
            this.tableICBR.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IDENLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIDEN.LOCA_IDColumn});
            this.tableIDEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IFIDLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIFID.LOCA_IDColumn});
            this.tableIFID.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IPENLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPEN.LOCA_IDColumn});
            this.tableIPEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IPIDLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPID.LOCA_IDColumn});
            this.tableIPID.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // IPRG depends on LOCA alone. It is also the parent of IPRT in the next block.
            fkc = new System.Data.ForeignKeyConstraint("IPRGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPRG.LOCA_IDColumn});
            this.tableIPRG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // IPRT matches IPRG on all five columns, including IPRG_BASE and IPRG_STG. A change to
            // IPRG_STG on an IPRG row cascades into its IPRT rows in the same way a change to
            // LOCA_ID would.
            fkc = new System.Data.ForeignKeyConstraint("IPRTIPRG", new System.Data.DataColumn[] {
                        this.tableIPRG.LOCA_IDColumn,
                        this.tableIPRG.IPRG_TOPColumn,
                        this.tableIPRG.IPRG_TESNColumn,
                        this.tableIPRG.IPRG_BASEColumn,
                        this.tableIPRG.IPRG_STGColumn}, new System.Data.DataColumn[] {
                        this.tableIPRT.LOCA_IDColumn,
                        this.tableIPRT.IPRG_TOPColumn,
                        this.tableIPRT.IPRG_TESNColumn,
                        this.tableIPRT.IPRG_BASEColumn,
                        this.tableIPRT.IPRG_STGColumn});
            this.tableIPRT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // IRDX and IRES depend on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("IRDXLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRDX.LOCA_IDColumn});
            this.tableIRDX.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IRESLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRES.LOCA_IDColumn});
            this.tableIRES.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // ISAG depends on LOCA and is the parent of ISAT.
            fkc = new System.Data.ForeignKeyConstraint("ISAGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn});
            this.tableISAG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // ISAT matches ISAG on LOCA_ID and ISAG_TESN. Adding this constraint makes that pair
            // unique across ISAG, so one location cannot hold two ISAG rows with the same
            // ISAG_TESN.
            fkc = new System.Data.ForeignKeyConstraint("ISATISAG", new System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn,
                        this.tableISAG.ISAG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableISAT.LOCA_IDColumn,
                        this.tableISAT.ISAG_TESNColumn});
            this.tableISAT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // ISPT and IVAN depend on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("ISPTLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableISPT.LOCA_IDColumn});
            this.tableISPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("IVANLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIVAN.LOCA_IDColumn});
            this.tableIVAN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // LBSTLBSG matches on LBSG_REF only and is the one constraint here without LOCA_ID.
            // LBSG must therefore be unique on that column alone, so rows for different locations
            // cannot share an LBSG_REF. No cascade from LOCA reaches either table.
            fkc = new System.Data.ForeignKeyConstraint("LBSTLBSG", new System.Data.DataColumn[] {
                        this.tableLBSG.LBSG_REFColumn}, new System.Data.DataColumn[] {
                        this.tableLBST.LBSG_REFColumn});
            this.tableLBST.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // LDEN and the sample children that follow, up to LSLT, use the plain five-column SAMP
            // link.
            fkc = new System.Data.ForeignKeyConstraint("LDENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLDEN.LOCA_IDColumn,
                        this.tableLDEN.SAMP_TOPColumn,
                        this.tableLDEN.SAMP_REFColumn,
                        this.tableLDEN.SAMP_TYPEColumn,
                        this.tableLDEN.SAMP_IDColumn});
            this.tableLDEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LLINSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLLIN.LOCA_IDColumn,
                        this.tableLLIN.SAMP_TOPColumn,
                        this.tableLLIN.SAMP_REFColumn,
                        this.tableLLIN.SAMP_TYPEColumn,
                        this.tableLLIN.SAMP_IDColumn});
            this.tableLLIN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LLPLSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLLPL.LOCA_IDColumn,
                        this.tableLLPL.SAMP_TOPColumn,
                        this.tableLLPL.SAMP_REFColumn,
                        this.tableLLPL.SAMP_TYPEColumn,
                        this.tableLLPL.SAMP_IDColumn});
            this.tableLLPL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LNMCSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLNMC.LOCA_IDColumn,
                        this.tableLNMC.SAMP_TOPColumn,
                        this.tableLNMC.SAMP_REFColumn,
                        this.tableLNMC.SAMP_TYPEColumn,
                        this.tableLNMC.SAMP_IDColumn});
            this.tableLNMC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LPDNSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLPDN.LOCA_IDColumn,
                        this.tableLPDN.SAMP_TOPColumn,
                        this.tableLPDN.SAMP_REFColumn,
                        this.tableLPDN.SAMP_TYPEColumn,
                        this.tableLPDN.SAMP_IDColumn});
            this.tableLPDN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LPENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLPEN.LOCA_IDColumn,
                        this.tableLPEN.SAMP_TOPColumn,
                        this.tableLPEN.SAMP_REFColumn,
                        this.tableLPEN.SAMP_TYPEColumn,
                        this.tableLPEN.SAMP_IDColumn});
            this.tableLPEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LRESSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLRES.LOCA_IDColumn,
                        this.tableLRES.SAMP_TOPColumn,
                        this.tableLRES.SAMP_REFColumn,
                        this.tableLRES.SAMP_TYPEColumn,
                        this.tableLRES.SAMP_IDColumn});
            this.tableLRES.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LSLTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLSLT.LOCA_IDColumn,
                        this.tableLSLT.SAMP_TOPColumn,
                        this.tableLSLT.SAMP_REFColumn,
                        this.tableLSLT.SAMP_TYPEColumn,
                        this.tableLSLT.SAMP_IDColumn});
            this.tableLSLT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // LSTG is a sample child and is also the parent of LSTT.
            fkc = new System.Data.ForeignKeyConstraint("LSTGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn});
            this.tableLSTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // LSTT matches LSTG on the seven specimen columns, in the same order as every other
            // specimen-level pair.
            fkc = new System.Data.ForeignKeyConstraint("LSTTLSTG", new System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn,
                        this.tableLSTG.SPEC_REFColumn,
                        this.tableLSTG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableLSTT.LOCA_IDColumn,
                        this.tableLSTT.SAMP_TOPColumn,
                        this.tableLSTT.SAMP_REFColumn,
                        this.tableLSTT.SAMP_TYPEColumn,
                        this.tableLSTT.SAMP_IDColumn,
                        this.tableLSTT.SPEC_REFColumn,
                        this.tableLSTT.SPEC_DPTHColumn});
            this.tableLSTT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // LVAN is a direct sample child.
            fkc = new System.Data.ForeignKeyConstraint("LVANSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLVAN.LOCA_IDColumn,
                        this.tableLVAN.SAMP_TOPColumn,
                        this.tableLVAN.SAMP_REFColumn,
                        this.tableLVAN.SAMP_TYPEColumn,
                        this.tableLVAN.SAMP_IDColumn});
            this.tableLVAN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // MCVG is a sample child and is also the parent of MCVT.
            fkc = new System.Data.ForeignKeyConstraint("MCVGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn});
            this.tableMCVG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // MCVT matches MCVG on the seven specimen columns, so MCVG rows are unique on all
            // seven.
            fkc = new System.Data.ForeignKeyConstraint("MCVTMCVG", new System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn,
                        this.tableMCVG.SPEC_REFColumn,
                        this.tableMCVG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableMCVT.LOCA_IDColumn,
                        this.tableMCVT.SAMP_TOPColumn,
                        this.tableMCVT.SAMP_REFColumn,
                        this.tableMCVT.SAMP_TYPEColumn,
                        this.tableMCVT.SAMP_IDColumn,
                        this.tableMCVT.SPEC_REFColumn,
                        this.tableMCVT.SPEC_DPTHColumn});
            this.tableMCVT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The MOND-to-MONG constraint is added before MONG's link to LOCA. Once both exist,
            // MONG must be unique on LOCA_ID, MONG_ID and MONG_DIS, and a MOND row with a MONG_DIS
            // that no MONG row holds for that location is rejected.
            fkc = new System.Data.ForeignKeyConstraint("MONDMONG", new System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn,
                        this.tableMONG.MONG_IDColumn,
                        this.tableMONG.MONG_DISColumn}, new System.Data.DataColumn[] {
                        this.tableMOND.LOCA_IDColumn,
                        this.tableMOND.MONG_IDColumn,
                        this.tableMOND.MONG_DISColumn});
            this.tableMOND.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // MONG becomes a child of LOCA here while remaining the parent of MOND. Deleting a
            // LOCA row removes its MONG rows and, through them, their MOND rows.
            fkc = new System.Data.ForeignKeyConstraint("MONGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn});
            this.tableMONG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // PIPE and PLTG depend on LOCA alone; PLTG is also a parent in the following block.
            fkc = new System.Data.ForeignKeyConstraint("PIPELOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePIPE.LOCA_IDColumn});
            this.tablePIPE.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("PLTGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn});
            this.tablePLTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // PLTT matches PLTG on LOCA_ID, PLTG_DPTH, PLTG_TESN and PLTG_CYC. A PLTT row needs a
            // PLTG row that agrees on all four, so rows for another PLTG_CYC value at the same
            // depth and test belong to a different PLTG row.
            fkc = new System.Data.ForeignKeyConstraint("PLTTPLTG", new System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn,
                        this.tablePLTG.PLTG_DPTHColumn,
                        this.tablePLTG.PLTG_TESNColumn,
                        this.tablePLTG.PLTG_CYCColumn}, new System.Data.DataColumn[] {
                        this.tablePLTT.LOCA_IDColumn,
                        this.tablePLTT.PLTG_DPTHColumn,
                        this.tablePLTT.PLTG_TESNColumn,
                        this.tablePLTT.PLTG_CYCColumn});
            this.tablePLTT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // PMTD matches PMTG on three columns. This constraint is added before PMTG is tied to
            // LOCA and before PMTL is tied to PMTD; order among these makes no difference while
            // the tables are empty.
            fkc = new System.Data.ForeignKeyConstraint("PMTDPMTG", new System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn,
                        this.tablePMTG.PMTG_DPTHColumn,
                        this.tablePMTG.PMTG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tablePMTD.LOCA_IDColumn,
                        this.tablePMTD.PMTG_DPTHColumn,
                        this.tablePMTD.PMTG_TESNColumn});
            this.tablePMTD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // PMTG depends on LOCA by LOCA_ID, completing the top link of the three-level chain.
            fkc = new System.Data.ForeignKeyConstraint("PMTGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn});
            this.tablePMTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Deleting a LOCA row deletes its PMTG rows, then their PMTD rows, then their PMTL
            // rows. Changing LOCA_ID from BH1 to BH2 rewrites it at all three levels, because at
            // each level LOCA_ID is part of the key that the next level copies from.
            fkc = new System.Data.ForeignKeyConstraint("PMTLPMTD", new System.Data.DataColumn[] {
                        this.tablePMTD.LOCA_IDColumn,
                        this.tablePMTD.PMTG_DPTHColumn,
                        this.tablePMTD.PMTG_TESNColumn,
                        this.tablePMTD.PMTD_SEQColumn}, new System.Data.DataColumn[] {
                        this.tablePMTL.LOCA_IDColumn,
                        this.tablePMTL.PMTG_DPTHColumn,
                        this.tablePMTL.PMTG_TESNColumn,
                        this.tablePMTL.PMTD_SEQColumn});
            this.tablePMTL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // PTIM depends on LOCA alone, while PTST in the next block is a sample child.
            fkc = new System.Data.ForeignKeyConstraint("PTIMLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePTIM.LOCA_IDColumn});
            this.tablePTIM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("PTSTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePTST.LOCA_IDColumn,
                        this.tablePTST.SAMP_TOPColumn,
                        this.tablePTST.SAMP_REFColumn,
                        this.tablePTST.SAMP_TYPEColumn,
                        this.tablePTST.SAMP_IDColumn});
            this.tablePTST.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // PUMG depends on LOCA and is the parent of PUMT.
            fkc = new System.Data.ForeignKeyConstraint("PUMGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn});
            this.tablePUMG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // PUMT matches PUMG on LOCA_ID and PUMG_TEST. Unlike the other two-column pairs, the
            // second column is a TEST column rather than a TESN column, so both arrays must name
            // PUMG_TEST.
            fkc = new System.Data.ForeignKeyConstraint("PUMTPUMG", new System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn,
                        this.tablePUMG.PUMG_TESTColumn}, new System.Data.DataColumn[] {
                        this.tablePUMT.LOCA_IDColumn,
                        this.tablePUMT.PUMG_TESTColumn});
            this.tablePUMT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // RCCV, RDEN, LDYN, RELD, RPLT, RSCH, RSHR, LSWL, RTEN, RUCS and RWCO in this run all
            // use the plain five-column SAMP link.
            fkc = new System.Data.ForeignKeyConstraint("RCCVSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRCCV.LOCA_IDColumn,
                        this.tableRCCV.SAMP_TOPColumn,
                        this.tableRCCV.SAMP_REFColumn,
                        this.tableRCCV.SAMP_TYPEColumn,
                        this.tableRCCV.SAMP_IDColumn});
            this.tableRCCV.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RDENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRDEN.LOCA_IDColumn,
                        this.tableRDEN.SAMP_TOPColumn,
                        this.tableRDEN.SAMP_REFColumn,
                        this.tableRDEN.SAMP_TYPEColumn,
                        this.tableRDEN.SAMP_IDColumn});
            this.tableRDEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LDYNSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLDYN.LOCA_IDColumn,
                        this.tableLDYN.SAMP_TOPColumn,
                        this.tableLDYN.SAMP_REFColumn,
                        this.tableLDYN.SAMP_TYPEColumn,
                        this.tableLDYN.SAMP_IDColumn});
            this.tableLDYN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RELDSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRELD.LOCA_IDColumn,
                        this.tableRELD.SAMP_TOPColumn,
                        this.tableRELD.SAMP_REFColumn,
                        this.tableRELD.SAMP_TYPEColumn,
                        this.tableRELD.SAMP_IDColumn});
            this.tableRELD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RPLTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRPLT.LOCA_IDColumn,
                        this.tableRPLT.SAMP_TOPColumn,
                        this.tableRPLT.SAMP_REFColumn,
                        this.tableRPLT.SAMP_TYPEColumn,
                        this.tableRPLT.SAMP_IDColumn});
            this.tableRPLT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RSCHSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRSCH.LOCA_IDColumn,
                        this.tableRSCH.SAMP_TOPColumn,
                        this.tableRSCH.SAMP_REFColumn,
                        this.tableRSCH.SAMP_TYPEColumn,
                        this.tableRSCH.SAMP_IDColumn});
            this.tableRSCH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RSHRSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRSHR.LOCA_IDColumn,
                        this.tableRSHR.SAMP_TOPColumn,
                        this.tableRSHR.SAMP_REFColumn,
                        this.tableRSHR.SAMP_TYPEColumn,
                        this.tableRSHR.SAMP_IDColumn});
            this.tableRSHR.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LSWLSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLSWL.LOCA_IDColumn,
                        this.tableLSWL.SAMP_TOPColumn,
                        this.tableLSWL.SAMP_REFColumn,
                        this.tableLSWL.SAMP_TYPEColumn,
                        this.tableLSWL.SAMP_IDColumn});
            this.tableLSWL.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RTENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRTEN.LOCA_IDColumn,
                        this.tableRTEN.SAMP_TOPColumn,
                        this.tableRTEN.SAMP_REFColumn,
                        this.tableRTEN.SAMP_TYPEColumn,
                        this.tableRTEN.SAMP_IDColumn});
            this.tableRTEN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RUCSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRUCS.LOCA_IDColumn,
                        this.tableRUCS.SAMP_TOPColumn,
                        this.tableRUCS.SAMP_REFColumn,
                        this.tableRUCS.SAMP_TYPEColumn,
                        this.tableRUCS.SAMP_IDColumn});
            this.tableRUCS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("RWCOSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRWCO.LOCA_IDColumn,
                        this.tableRWCO.SAMP_TOPColumn,
                        this.tableRWCO.SAMP_REFColumn,
                        this.tableRWCO.SAMP_TYPEColumn,
                        this.tableRWCO.SAMP_IDColumn});
            this.tableRWCO.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SAMP's own link to LOCA is added only after the many constraints that name SAMP as
            // parent. That order is harmless because SAMP is empty. From here on, this is the link
            // through which a LOCA deletion or a LOCA_ID change reaches every sample-keyed table.
            // For example, renaming BH1 to BH2 updates SAMP.LOCA_ID, and since LOCA_ID is one of
            // SAMP's five parent columns, that change cascades on into each sample table.
            fkc = new System.Data.ForeignKeyConstraint("SAMPLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn});
            this.tableSAMP.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SCDG is linked to SCPG before SCPG is linked to LOCA, by LOCA_ID and SCPG_TESN.
            fkc = new System.Data.ForeignKeyConstraint("SCDGSCPG", new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn});
            this.tableSCDG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SCDT matches SCDG on LOCA_ID, SCPG_TESN and SCDG_DPTH, so SCDG must be unique on
            // those three columns. SCDT is three hops below LOCA: LOCA to SCPG, SCPG to SCDG, and
            // SCDG to SCDT.
            fkc = new System.Data.ForeignKeyConstraint("SCDTSCDG", new System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn,
                        this.tableSCDG.SCDG_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableSCDT.LOCA_IDColumn,
                        this.tableSCDT.SCPG_TESNColumn,
                        this.tableSCDT.SCDG_DPTHColumn});
            this.tableSCDT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SCPG depends on LOCA alone. It is the parent of three tables, each matched on the
            // same two columns.
            fkc = new System.Data.ForeignKeyConstraint("SCPGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn});
            this.tableSCPG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SCPP shares SCPG's two-column parent key with SCDG, so the unique constraint already
            // placed on SCPG by the SCDG link is reused rather than duplicated.
            fkc = new System.Data.ForeignKeyConstraint("SCPPSCPG", new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableSCPP.LOCA_IDColumn,
                        this.tableSCPP.SCPG_TESNColumn});
            this.tableSCPP.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SCPT is the third child on that same SCPG key. Deleting one SCPG row removes its
            // SCDG, SCPP and SCPT rows, and the SCDT rows below those SCDG rows.
            fkc = new System.Data.ForeignKeyConstraint("SCPTSCPG", new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableSCPT.LOCA_IDColumn,
                        this.tableSCPT.SCPG_TESNColumn});
            this.tableSCPT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SHBG is a sample child and is also the parent of SHBT.
            fkc = new System.Data.ForeignKeyConstraint("SHBGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSHBG.LOCA_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SAMP_IDColumn});
            this.tableSHBG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SHBT matches SHBG on the seven specimen columns.
            fkc = new System.Data.ForeignKeyConstraint("SHBTSHBG", new System.Data.DataColumn[] {
                        this.tableSHBG.LOCA_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SAMP_IDColumn,
                        this.tableSHBG.SPEC_REFColumn,
                        this.tableSHBG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableSHBT.LOCA_IDColumn,
                        this.tableSHBT.SAMP_TOPColumn,
                        this.tableSHBT.SAMP_REFColumn,
                        this.tableSHBT.SAMP_TYPEColumn,
                        this.tableSHBT.SAMP_IDColumn,
                        this.tableSHBT.SPEC_REFColumn,
                        this.tableSHBT.SPEC_DPTHColumn});
            this.tableSHBT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SUCT, TNPC and TREG are direct sample children; TREG is also a parent further down.
            fkc = new System.Data.ForeignKeyConstraint("SUCTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSUCT.LOCA_IDColumn,
                        this.tableSUCT.SAMP_TOPColumn,
                        this.tableSUCT.SAMP_REFColumn,
                        this.tableSUCT.SAMP_TYPEColumn,
                        this.tableSUCT.SAMP_IDColumn});
            this.tableSUCT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("TNPCSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTNPC.LOCA_IDColumn,
                        this.tableTNPC.SAMP_TOPColumn,
                        this.tableTNPC.SAMP_REFColumn,
                        this.tableTNPC.SAMP_TYPEColumn,
                        this.tableTNPC.SAMP_IDColumn});
            this.tableTNPC.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("TREGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn});
            this.tableTREG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // TREM depends on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("TREMLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTREM.LOCA_IDColumn});
            this.tableTREM.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // TRET matches TREG on the seven specimen columns. TREG's rows must exist before TRET
            // rows that refer to them are added.
            fkc = new System.Data.ForeignKeyConstraint("TRETTREG", new System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn,
                        this.tableTREG.SPEC_REFColumn,
                        this.tableTREG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableTRET.LOCA_IDColumn,
                        this.tableTRET.SAMP_TOPColumn,
                        this.tableTRET.SAMP_REFColumn,
                        this.tableTRET.SAMP_TYPEColumn,
                        this.tableTRET.SAMP_IDColumn,
                        this.tableTRET.SPEC_REFColumn,
                        this.tableTRET.SPEC_DPTHColumn});
            this.tableTRET.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // TRIG is a sample child and is also the parent of TRIT.
            fkc = new System.Data.ForeignKeyConstraint("TRIGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn});
            this.tableTRIG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // TRIT matches TRIG on the seven specimen columns, the last of the specimen-level
            // pairs.
            fkc = new System.Data.ForeignKeyConstraint("TRITTRIG", new System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn,
                        this.tableTRIG.SPEC_REFColumn,
                        this.tableTRIG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableTRIT.LOCA_IDColumn,
                        this.tableTRIT.SAMP_TOPColumn,
                        this.tableTRIT.SAMP_REFColumn,
                        this.tableTRIT.SAMP_TYPEColumn,
                        this.tableTRIT.SAMP_IDColumn,
                        this.tableTRIT.SPEC_REFColumn,
                        this.tableTRIT.SPEC_DPTHColumn});
            this.tableTRIT.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // WADD, WETH and WINS depend on LOCA alone.
            fkc = new System.Data.ForeignKeyConstraint("WADDLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWADD.LOCA_IDColumn});
            this.tableWADD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("WETHLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWETH.LOCA_IDColumn});
            this.tableWETH.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("WINSLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWINS.LOCA_IDColumn});
            this.tableWINS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The WSTD-to-WSTG link is added before WSTG is linked to LOCA, the same child-first
            // order used for DPRB and MOND. WSTG must be unique on LOCA_ID and WSTG_DPTH.
            fkc = new System.Data.ForeignKeyConstraint("WSTDWSTG", new System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn,
                        this.tableWSTG.WSTG_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableWSTD.LOCA_IDColumn,
                        this.tableWSTD.WSTG_DPTHColumn});
            this.tableWSTD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // WSTGLOCA is the last constraint. After it, every table in the tree has its foreign
            // keys and cascade rules in place, and any later row change is checked against them.
            fkc = new System.Data.ForeignKeyConstraint("WSTGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn});
            this.tableWSTG.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The relations are registered after all the constraints, one per constraint, with the
            // same name and the same column arrays. The final false tells DataRelation not to
            // create constraints of its own. Enforcement and cascading come from the
            // ForeignKeyConstraint objects added above, while the relation provides navigation
            // through GetChildRows and GetParentRow. Each relation is also kept in a field so
            // typed code can use it directly.
            this.relationAAVTSAMP = new System.Data.DataRelation("AAVTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAAVT.LOCA_IDColumn,
                        this.tableAAVT.SAMP_TOPColumn,
                        this.tableAAVT.SAMP_REFColumn,
                        this.tableAAVT.SAMP_TYPEColumn,
                        this.tableAAVT.SAMP_IDColumn}, false);
            // Relations.Add requires both tables to belong to this DataSet, which the table phase
            // guarantees, and throws DuplicateNameException if the relation name is already taken.
            // Nested is left false, so WriteXml writes AAVT rows as their own elements rather than
            // inside their SAMP row's element.
            this.Relations.Add(this.relationAAVTSAMP);
            // From a SAMP row, GetChildRows with this relation returns the ACVT rows whose five
            // key values equal its own. When no rows match, it returns an empty array rather than
            // null.
            this.relationACVTSAMP = new System.Data.DataRelation("ACVTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableACVT.LOCA_IDColumn,
                        this.tableACVT.SAMP_TOPColumn,
                        this.tableACVT.SAMP_REFColumn,
                        this.tableACVT.SAMP_TYPEColumn,
                        this.tableACVT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationACVTSAMP);
            // From an AELO row, GetParentRow with this relation returns the SAMP row that has the
            // same five values, or null when none matches. That can happen for a row whose key has
            // a DBNull, since such rows skip the foreign-key check.
            this.relationAELOSAMP = new System.Data.DataRelation("AELOSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAELO.LOCA_IDColumn,
                        this.tableAELO.SAMP_TOPColumn,
                        this.tableAELO.SAMP_REFColumn,
                        this.tableAELO.SAMP_TYPEColumn,
                        this.tableAELO.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAELOSAMP);
            // GetChildRows with DataRowVersion.Original uses a parent row's original key values.
            // This reaches the AFLK rows that still matched a SAMP row before an edit that was not
            // yet accepted.
            this.relationAFLKSAMP = new System.Data.DataRelation("AFLKSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAFLK.LOCA_IDColumn,
                        this.tableAFLK.SAMP_TOPColumn,
                        this.tableAFLK.SAMP_REFColumn,
                        this.tableAFLK.SAMP_TYPEColumn,
                        this.tableAFLK.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAFLKSAMP);
            // AIVT, ALOS, APSV, ARTW, ASDI, ASNS and AWAD each get a relation that mirrors their
            // SAMP constraint, in the same order the constraints were added.
            this.relationAIVTSAMP = new System.Data.DataRelation("AIVTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAIVT.LOCA_IDColumn,
                        this.tableAIVT.SAMP_TOPColumn,
                        this.tableAIVT.SAMP_REFColumn,
                        this.tableAIVT.SAMP_TYPEColumn,
                        this.tableAIVT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAIVTSAMP);
            this.relationALOSSAMP = new System.Data.DataRelation("ALOSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableALOS.LOCA_IDColumn,
                        this.tableALOS.SAMP_TOPColumn,
                        this.tableALOS.SAMP_REFColumn,
                        this.tableALOS.SAMP_TYPEColumn,
                        this.tableALOS.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationALOSSAMP);
            this.relationAPSVSAMP = new System.Data.DataRelation("APSVSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAPSV.LOCA_IDColumn,
                        this.tableAPSV.SAMP_TOPColumn,
                        this.tableAPSV.SAMP_REFColumn,
                        this.tableAPSV.SAMP_TYPEColumn,
                        this.tableAPSV.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAPSVSAMP);
            this.relationARTWSAMP = new System.Data.DataRelation("ARTWSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableARTW.LOCA_IDColumn,
                        this.tableARTW.SAMP_TOPColumn,
                        this.tableARTW.SAMP_REFColumn,
                        this.tableARTW.SAMP_TYPEColumn,
                        this.tableARTW.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationARTWSAMP);
            this.relationASDISAMP = new System.Data.DataRelation("ASDISAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableASDI.LOCA_IDColumn,
                        this.tableASDI.SAMP_TOPColumn,
                        this.tableASDI.SAMP_REFColumn,
                        this.tableASDI.SAMP_TYPEColumn,
                        this.tableASDI.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationASDISAMP);
            this.relationASNSSAMP = new System.Data.DataRelation("ASNSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableASNS.LOCA_IDColumn,
                        this.tableASNS.SAMP_TOPColumn,
                        this.tableASNS.SAMP_REFColumn,
                        this.tableASNS.SAMP_TYPEColumn,
                        this.tableASNS.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationASNSSAMP);
            this.relationAWADSAMP = new System.Data.DataRelation("AWADSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableAWAD.LOCA_IDColumn,
                        this.tableAWAD.SAMP_TOPColumn,
                        this.tableAWAD.SAMP_REFColumn,
                        this.tableAWAD.SAMP_TYPEColumn,
                        this.tableAWAD.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationAWADSAMP);
            // BKFLLOCA pairs one LOCA_ID column with one LOCA_ID column. From a LOCA row,
            // GetChildRows with this relation returns every BKFL row for that location.
            this.relationBKFLLOCA = new System.Data.DataRelation("BKFLLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableBKFL.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationBKFLLOCA);
            this.relationCBRGSAMP = new System.Data.DataRelation("CBRGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCBRGSAMP);
            // Reaching a CBRT row's sample takes two steps: GetParentRow with relationCBRTCBRG to
            // reach CBRG, then GetParentRow with relationCBRGSAMP to reach SAMP. There is no
            // direct relation from CBRT to SAMP.
            this.relationCBRTCBRG = new System.Data.DataRelation("CBRTCBRG", new System.Data.DataColumn[] {
                        this.tableCBRG.LOCA_IDColumn,
                        this.tableCBRG.SAMP_TOPColumn,
                        this.tableCBRG.SAMP_REFColumn,
                        this.tableCBRG.SAMP_TYPEColumn,
                        this.tableCBRG.SAMP_IDColumn,
                        this.tableCBRG.SPEC_REFColumn,
                        this.tableCBRG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableCBRT.LOCA_IDColumn,
                        this.tableCBRT.SAMP_TOPColumn,
                        this.tableCBRT.SAMP_REFColumn,
                        this.tableCBRT.SAMP_TYPEColumn,
                        this.tableCBRT.SAMP_IDColumn,
                        this.tableCBRT.SPEC_REFColumn,
                        this.tableCBRT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationCBRTCBRG);
            // CDIA, CHIS and, further on, CORE each get a one-column relation to LOCA that matches
            // their constraint.
            this.relationCDIALOCA = new System.Data.DataRelation("CDIALOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCDIA.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationCDIALOCA);
            this.relationCHISLOCA = new System.Data.DataRelation("CHISLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCHIS.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationCHISLOCA);
            this.relationCHOCSAMP = new System.Data.DataRelation("CHOCSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCHOC.LOCA_IDColumn,
                        this.tableCHOC.SAMP_TOPColumn,
                        this.tableCHOC.SAMP_REFColumn,
                        this.tableCHOC.SAMP_TYPEColumn,
                        this.tableCHOC.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCHOCSAMP);
            this.relationCMPGSAMP = new System.Data.DataRelation("CMPGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCMPGSAMP);
            // The relation repeats the eight-column arrays of the CMPT constraint in the same
            // order. If a column were reordered in only one of the two places, navigation and
            // enforcement would disagree about which rows belong together.
            this.relationCMPTCMPG = new System.Data.DataRelation("CMPTCMPG", new System.Data.DataColumn[] {
                        this.tableCMPG.LOCA_IDColumn,
                        this.tableCMPG.SAMP_TOPColumn,
                        this.tableCMPG.SAMP_REFColumn,
                        this.tableCMPG.SAMP_TYPEColumn,
                        this.tableCMPG.SAMP_IDColumn,
                        this.tableCMPG.SPEC_REFColumn,
                        this.tableCMPG.SPEC_DPTHColumn,
                        this.tableCMPG.CMPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableCMPT.LOCA_IDColumn,
                        this.tableCMPT.SAMP_TOPColumn,
                        this.tableCMPT.SAMP_REFColumn,
                        this.tableCMPT.SAMP_TYPEColumn,
                        this.tableCMPT.SAMP_IDColumn,
                        this.tableCMPT.SPEC_REFColumn,
                        this.tableCMPT.SPEC_DPTHColumn,
                        this.tableCMPT.CMPG_TESNColumn}, false);
            this.Relations.Add(this.relationCMPTCMPG);
            // CONGSAMP and CONSCONG give navigation down from a sample to CONG and then on to
            // CONS.
            this.relationCONGSAMP = new System.Data.DataRelation("CONGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationCONGSAMP);
            this.relationCONSCONG = new System.Data.DataRelation("CONSCONG", new System.Data.DataColumn[] {
                        this.tableCONG.LOCA_IDColumn,
                        this.tableCONG.SAMP_TOPColumn,
                        this.tableCONG.SAMP_REFColumn,
                        this.tableCONG.SAMP_TYPEColumn,
                        this.tableCONG.SAMP_IDColumn,
                        this.tableCONG.SPEC_REFColumn,
                        this.tableCONG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableCONS.LOCA_IDColumn,
                        this.tableCONS.SAMP_TOPColumn,
                        this.tableCONS.SAMP_REFColumn,
                        this.tableCONS.SAMP_TYPEColumn,
                        this.tableCONS.SAMP_IDColumn,
                        this.tableCONS.SPEC_REFColumn,
                        this.tableCONS.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationCONSCONG);
            this.relationCORELOCA = new System.Data.DataRelation("CORELOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableCORE.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationCORELOCA);
            this.relationDCPGLOCA = new System.Data.DataRelation("DCPGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDCPGLOCA);
            // DCPTDCPG navigation matches on four columns, including DCPG_DATE. A DCPT row reaches
            // its DCPG row only when all four values agree.
            this.relationDCPTDCPG = new System.Data.DataRelation("DCPTDCPG", new System.Data.DataColumn[] {
                        this.tableDCPG.LOCA_IDColumn,
                        this.tableDCPG.DCPG_DATEColumn,
                        this.tableDCPG.DCPG_TESNColumn,
                        this.tableDCPG.DCPG_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableDCPT.LOCA_IDColumn,
                        this.tableDCPT.DCPG_DATEColumn,
                        this.tableDCPT.DCPG_TESNColumn,
                        this.tableDCPT.DCPG_DPTHColumn}, false);
            this.Relations.Add(this.relationDCPTDCPG);
            this.relationDETLLOCA = new System.Data.DataRelation("DETLLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDETL.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDETLLOCA);
            this.relationDISCLOCA = new System.Data.DataRelation("DISCLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDISC.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDISCLOCA);
            this.relationDOBSLOCA = new System.Data.DataRelation("DOBSLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDOBS.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDOBSLOCA);
            // The DPRB relation is registered before DPRG's relation to LOCA, in the same order as
            // the constraints. Relation order affects only the order of the Relations collection.
            this.relationDPRBDPRG = new System.Data.DataRelation("DPRBDPRG", new System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn,
                        this.tableDPRG.DPRG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableDPRB.LOCA_IDColumn,
                        this.tableDPRB.DPRG_TESNColumn}, false);
            this.Relations.Add(this.relationDPRBDPRG);
            this.relationDPRGLOCA = new System.Data.DataRelation("DPRGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDPRG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDPRGLOCA);
            this.relationDREMLOCA = new System.Data.DataRelation("DREMLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableDREM.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationDREMLOCA);
            // ERES, ESCG and ESCT mirror their constraints; ESCTESCG uses the seven specimen
            // columns.
            this.relationERESSAMP = new System.Data.DataRelation("ERESSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableERES.LOCA_IDColumn,
                        this.tableERES.SAMP_TOPColumn,
                        this.tableERES.SAMP_REFColumn,
                        this.tableERES.SAMP_TYPEColumn,
                        this.tableERES.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationERESSAMP);
            this.relationESCGSAMP = new System.Data.DataRelation("ESCGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationESCGSAMP);
            this.relationESCTESCG = new System.Data.DataRelation("ESCTESCG", new System.Data.DataColumn[] {
                        this.tableESCG.LOCA_IDColumn,
                        this.tableESCG.SAMP_TOPColumn,
                        this.tableESCG.SAMP_REFColumn,
                        this.tableESCG.SAMP_TYPEColumn,
                        this.tableESCG.SAMP_IDColumn,
                        this.tableESCG.SPEC_REFColumn,
                        this.tableESCG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableESCT.LOCA_IDColumn,
                        this.tableESCT.SAMP_TOPColumn,
                        this.tableESCT.SAMP_REFColumn,
                        this.tableESCT.SAMP_TYPEColumn,
                        this.tableESCT.SAMP_IDColumn,
                        this.tableESCT.SPEC_REFColumn,
                        this.tableESCT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationESCTESCG);
            // FLSH, FRAC and, after the sample relations, GEOL each get a one-column LOCA
            // relation.
            this.relationFLSHLOCA = new System.Data.DataRelation("FLSHLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFLSH.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationFLSHLOCA);
            this.relationFRACLOCA = new System.Data.DataRelation("FRACLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFRAC.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationFRACLOCA);
            this.relationFRSTSAMP = new System.Data.DataRelation("FRSTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableFRST.LOCA_IDColumn,
                        this.tableFRST.SAMP_TOPColumn,
                        this.tableFRST.SAMP_REFColumn,
                        this.tableFRST.SAMP_TYPEColumn,
                        this.tableFRST.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationFRSTSAMP);
            this.relationGCHMSAMP = new System.Data.DataRelation("GCHMSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGCHM.LOCA_IDColumn,
                        this.tableGCHM.SAMP_TOPColumn,
                        this.tableGCHM.SAMP_REFColumn,
                        this.tableGCHM.SAMP_TYPEColumn,
                        this.tableGCHM.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationGCHMSAMP);
            this.relationGEOLLOCA = new System.Data.DataRelation("GEOLLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGEOL.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationGEOLLOCA);
            this.relationGRAGSAMP = new System.Data.DataRelation("GRAGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationGRAGSAMP);
            // GRATGRAG navigation uses the same seven columns as its constraint, so a GRAT row's
            // GetParentRow finds the GRAG row for its specimen.
            this.relationGRATGRAG = new System.Data.DataRelation("GRATGRAG", new System.Data.DataColumn[] {
                        this.tableGRAG.LOCA_IDColumn,
                        this.tableGRAG.SAMP_TOPColumn,
                        this.tableGRAG.SAMP_REFColumn,
                        this.tableGRAG.SAMP_TYPEColumn,
                        this.tableGRAG.SAMP_IDColumn,
                        this.tableGRAG.SPEC_REFColumn,
                        this.tableGRAG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableGRAT.LOCA_IDColumn,
                        this.tableGRAT.SAMP_TOPColumn,
                        this.tableGRAT.SAMP_REFColumn,
                        this.tableGRAT.SAMP_TYPEColumn,
                        this.tableGRAT.SAMP_IDColumn,
                        this.tableGRAT.SPEC_REFColumn,
                        this.tableGRAT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationGRATGRAG);
            // HDIA through IPID each get a LOCA_ID relation in the same order their constraints
            // were added.
            this.relationHDIALOCA = new System.Data.DataRelation("HDIALOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHDIA.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationHDIALOCA);
            this.relationHDPHLOCA = new System.Data.DataRelation("HDPHLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHDPH.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationHDPHLOCA);
            this.relationHORNLOCA = new System.Data.DataRelation("HORNLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableHORN.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationHORNLOCA);
            this.relationICBRLOCA = new System.Data.DataRelation("ICBRLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableICBR.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationICBRLOCA);
            this.relationIDENLOCA = new System.Data.DataRelation("IDENLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIDEN.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIDENLOCA);
            this.relationIFIDLOCA = new System.Data.DataRelation("IFIDLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIFID.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIFIDLOCA);
            this.relationIPENLOCA = new System.Data.DataRelation("IPENLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPEN.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIPENLOCA);
            this.relationIPIDLOCA = new System.Data.DataRelation("IPIDLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPID.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIPIDLOCA);
            this.relationIPRGLOCA = new System.Data.DataRelation("IPRGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIPRG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIPRGLOCA);
            // IPRTIPRG navigates on five columns, including IPRG_BASE and IPRG_STG. From an IPRG
            // row, GetChildRows returns only the IPRT rows that match on all five.
            this.relationIPRTIPRG = new System.Data.DataRelation("IPRTIPRG", new System.Data.DataColumn[] {
                        this.tableIPRG.LOCA_IDColumn,
                        this.tableIPRG.IPRG_TOPColumn,
                        this.tableIPRG.IPRG_TESNColumn,
                        this.tableIPRG.IPRG_BASEColumn,
                        this.tableIPRG.IPRG_STGColumn}, new System.Data.DataColumn[] {
                        this.tableIPRT.LOCA_IDColumn,
                        this.tableIPRT.IPRG_TOPColumn,
                        this.tableIPRT.IPRG_TESNColumn,
                        this.tableIPRT.IPRG_BASEColumn,
                        this.tableIPRT.IPRG_STGColumn}, false);
            this.Relations.Add(this.relationIPRTIPRG);
            this.relationIRDXLOCA = new System.Data.DataRelation("IRDXLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRDX.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIRDXLOCA);
            this.relationIRESLOCA = new System.Data.DataRelation("IRESLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIRES.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIRESLOCA);
            this.relationISAGLOCA = new System.Data.DataRelation("ISAGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationISAGLOCA);
            // ISATISAG navigates on LOCA_ID and ISAG_TESN.
            this.relationISATISAG = new System.Data.DataRelation("ISATISAG", new System.Data.DataColumn[] {
                        this.tableISAG.LOCA_IDColumn,
                        this.tableISAG.ISAG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableISAT.LOCA_IDColumn,
                        this.tableISAT.ISAG_TESNColumn}, false);
            this.Relations.Add(this.relationISATISAG);
            this.relationISPTLOCA = new System.Data.DataRelation("ISPTLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableISPT.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationISPTLOCA);
            this.relationIVANLOCA = new System.Data.DataRelation("IVANLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableIVAN.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationIVANLOCA);
            // LBSTLBSG is the only relation here that ignores LOCA_ID. From an LBSG row,
            // GetChildRows returns every LBST row with the same LBSG_REF, whatever location it
            // belongs to.
            this.relationLBSTLBSG = new System.Data.DataRelation("LBSTLBSG", new System.Data.DataColumn[] {
                        this.tableLBSG.LBSG_REFColumn}, new System.Data.DataColumn[] {
                        this.tableLBST.LBSG_REFColumn}, false);
            this.Relations.Add(this.relationLBSTLBSG);
            // LDEN through LVAN mirror their SAMP constraints. LSTTLSTG adds the two specimen
            // columns for the LSTG-to-LSTT step.
            this.relationLDENSAMP = new System.Data.DataRelation("LDENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLDEN.LOCA_IDColumn,
                        this.tableLDEN.SAMP_TOPColumn,
                        this.tableLDEN.SAMP_REFColumn,
                        this.tableLDEN.SAMP_TYPEColumn,
                        this.tableLDEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLDENSAMP);
            this.relationLLINSAMP = new System.Data.DataRelation("LLINSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLLIN.LOCA_IDColumn,
                        this.tableLLIN.SAMP_TOPColumn,
                        this.tableLLIN.SAMP_REFColumn,
                        this.tableLLIN.SAMP_TYPEColumn,
                        this.tableLLIN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLLINSAMP);
            this.relationLLPLSAMP = new System.Data.DataRelation("LLPLSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLLPL.LOCA_IDColumn,
                        this.tableLLPL.SAMP_TOPColumn,
                        this.tableLLPL.SAMP_REFColumn,
                        this.tableLLPL.SAMP_TYPEColumn,
                        this.tableLLPL.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLLPLSAMP);
            this.relationLNMCSAMP = new System.Data.DataRelation("LNMCSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLNMC.LOCA_IDColumn,
                        this.tableLNMC.SAMP_TOPColumn,
                        this.tableLNMC.SAMP_REFColumn,
                        this.tableLNMC.SAMP_TYPEColumn,
                        this.tableLNMC.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLNMCSAMP);
            this.relationLPDNSAMP = new System.Data.DataRelation("LPDNSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLPDN.LOCA_IDColumn,
                        this.tableLPDN.SAMP_TOPColumn,
                        this.tableLPDN.SAMP_REFColumn,
                        this.tableLPDN.SAMP_TYPEColumn,
                        this.tableLPDN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLPDNSAMP);
            this.relationLPENSAMP = new System.Data.DataRelation("LPENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLPEN.LOCA_IDColumn,
                        this.tableLPEN.SAMP_TOPColumn,
                        this.tableLPEN.SAMP_REFColumn,
                        this.tableLPEN.SAMP_TYPEColumn,
                        this.tableLPEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLPENSAMP);
            this.relationLRESSAMP = new System.Data.DataRelation("LRESSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLRES.LOCA_IDColumn,
                        this.tableLRES.SAMP_TOPColumn,
                        this.tableLRES.SAMP_REFColumn,
                        this.tableLRES.SAMP_TYPEColumn,
                        this.tableLRES.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLRESSAMP);
            this.relationLSLTSAMP = new System.Data.DataRelation("LSLTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLSLT.LOCA_IDColumn,
                        this.tableLSLT.SAMP_TOPColumn,
                        this.tableLSLT.SAMP_REFColumn,
                        this.tableLSLT.SAMP_TYPEColumn,
                        this.tableLSLT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLSLTSAMP);
            this.relationLSTGSAMP = new System.Data.DataRelation("LSTGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLSTGSAMP);
            this.relationLSTTLSTG = new System.Data.DataRelation("LSTTLSTG", new System.Data.DataColumn[] {
                        this.tableLSTG.LOCA_IDColumn,
                        this.tableLSTG.SAMP_TOPColumn,
                        this.tableLSTG.SAMP_REFColumn,
                        this.tableLSTG.SAMP_TYPEColumn,
                        this.tableLSTG.SAMP_IDColumn,
                        this.tableLSTG.SPEC_REFColumn,
                        this.tableLSTG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableLSTT.LOCA_IDColumn,
                        this.tableLSTT.SAMP_TOPColumn,
                        this.tableLSTT.SAMP_REFColumn,
                        this.tableLSTT.SAMP_TYPEColumn,
                        this.tableLSTT.SAMP_IDColumn,
                        this.tableLSTT.SPEC_REFColumn,
                        this.tableLSTT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationLSTTLSTG);
            this.relationLVANSAMP = new System.Data.DataRelation("LVANSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLVAN.LOCA_IDColumn,
                        this.tableLVAN.SAMP_TOPColumn,
                        this.tableLVAN.SAMP_REFColumn,
                        this.tableLVAN.SAMP_TYPEColumn,
                        this.tableLVAN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLVANSAMP);
            // MCVGSAMP and MCVTMCVG give two-step navigation from a sample down to MCVT rows.
            this.relationMCVGSAMP = new System.Data.DataRelation("MCVGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationMCVGSAMP);
            this.relationMCVTMCVG = new System.Data.DataRelation("MCVTMCVG", new System.Data.DataColumn[] {
                        this.tableMCVG.LOCA_IDColumn,
                        this.tableMCVG.SAMP_TOPColumn,
                        this.tableMCVG.SAMP_REFColumn,
                        this.tableMCVG.SAMP_TYPEColumn,
                        this.tableMCVG.SAMP_IDColumn,
                        this.tableMCVG.SPEC_REFColumn,
                        this.tableMCVG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableMCVT.LOCA_IDColumn,
                        this.tableMCVT.SAMP_TOPColumn,
                        this.tableMCVT.SAMP_REFColumn,
                        this.tableMCVT.SAMP_TYPEColumn,
                        this.tableMCVT.SAMP_IDColumn,
                        this.tableMCVT.SPEC_REFColumn,
                        this.tableMCVT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationMCVTMCVG);
            // MONDMONG navigates on LOCA_ID, MONG_ID and MONG_DIS. Moving from a MOND row to its
            // LOCA row takes two GetParentRow calls, through MONG.
            this.relationMONDMONG = new System.Data.DataRelation("MONDMONG", new System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn,
                        this.tableMONG.MONG_IDColumn,
                        this.tableMONG.MONG_DISColumn}, new System.Data.DataColumn[] {
                        this.tableMOND.LOCA_IDColumn,
                        this.tableMOND.MONG_IDColumn,
                        this.tableMOND.MONG_DISColumn}, false);
            this.Relations.Add(this.relationMONDMONG);
            this.relationMONGLOCA = new System.Data.DataRelation("MONGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableMONG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationMONGLOCA);
            this.relationPIPELOCA = new System.Data.DataRelation("PIPELOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePIPE.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPIPELOCA);
            this.relationPLTGLOCA = new System.Data.DataRelation("PLTGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPLTGLOCA);
            // PLTTPLTG navigates on four columns, with PLTG_CYC last on both sides as in the
            // constraint.
            this.relationPLTTPLTG = new System.Data.DataRelation("PLTTPLTG", new System.Data.DataColumn[] {
                        this.tablePLTG.LOCA_IDColumn,
                        this.tablePLTG.PLTG_DPTHColumn,
                        this.tablePLTG.PLTG_TESNColumn,
                        this.tablePLTG.PLTG_CYCColumn}, new System.Data.DataColumn[] {
                        this.tablePLTT.LOCA_IDColumn,
                        this.tablePLTT.PLTG_DPTHColumn,
                        this.tablePLTT.PLTG_TESNColumn,
                        this.tablePLTT.PLTG_CYCColumn}, false);
            this.Relations.Add(this.relationPLTTPLTG);
            this.relationPMTDPMTG = new System.Data.DataRelation("PMTDPMTG", new System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn,
                        this.tablePMTG.PMTG_DPTHColumn,
                        this.tablePMTG.PMTG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tablePMTD.LOCA_IDColumn,
                        this.tablePMTD.PMTG_DPTHColumn,
                        this.tablePMTD.PMTG_TESNColumn}, false);
            this.Relations.Add(this.relationPMTDPMTG);
            this.relationPMTGLOCA = new System.Data.DataRelation("PMTGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePMTG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPMTGLOCA);
            // PMTLPMTD completes the three-level navigation. From a PMTG row, GetChildRows with
            // relationPMTDPMTG gives PMTD rows, and from each of those, GetChildRows with
            // relationPMTLPMTD gives PMTL rows.
            this.relationPMTLPMTD = new System.Data.DataRelation("PMTLPMTD", new System.Data.DataColumn[] {
                        this.tablePMTD.LOCA_IDColumn,
                        this.tablePMTD.PMTG_DPTHColumn,
                        this.tablePMTD.PMTG_TESNColumn,
                        this.tablePMTD.PMTD_SEQColumn}, new System.Data.DataColumn[] {
                        this.tablePMTL.LOCA_IDColumn,
                        this.tablePMTL.PMTG_DPTHColumn,
                        this.tablePMTL.PMTG_TESNColumn,
                        this.tablePMTL.PMTD_SEQColumn}, false);
            this.Relations.Add(this.relationPMTLPMTD);
            this.relationPTIMLOCA = new System.Data.DataRelation("PTIMLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePTIM.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPTIMLOCA);
            this.relationPTSTSAMP = new System.Data.DataRelation("PTSTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePTST.LOCA_IDColumn,
                        this.tablePTST.SAMP_TOPColumn,
                        this.tablePTST.SAMP_REFColumn,
                        this.tablePTST.SAMP_TYPEColumn,
                        this.tablePTST.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationPTSTSAMP);
            this.relationPUMGLOCA = new System.Data.DataRelation("PUMGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationPUMGLOCA);
            // PUMTPUMG navigates on LOCA_ID and PUMG_TEST.
            this.relationPUMTPUMG = new System.Data.DataRelation("PUMTPUMG", new System.Data.DataColumn[] {
                        this.tablePUMG.LOCA_IDColumn,
                        this.tablePUMG.PUMG_TESTColumn}, new System.Data.DataColumn[] {
                        this.tablePUMT.LOCA_IDColumn,
                        this.tablePUMT.PUMG_TESTColumn}, false);
            this.Relations.Add(this.relationPUMTPUMG);
            // The sample relations from RCCV to RWCO mirror their constraints one for one,
            // including LDYN and LSWL out of name order.
            this.relationRCCVSAMP = new System.Data.DataRelation("RCCVSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRCCV.LOCA_IDColumn,
                        this.tableRCCV.SAMP_TOPColumn,
                        this.tableRCCV.SAMP_REFColumn,
                        this.tableRCCV.SAMP_TYPEColumn,
                        this.tableRCCV.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRCCVSAMP);
            this.relationRDENSAMP = new System.Data.DataRelation("RDENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRDEN.LOCA_IDColumn,
                        this.tableRDEN.SAMP_TOPColumn,
                        this.tableRDEN.SAMP_REFColumn,
                        this.tableRDEN.SAMP_TYPEColumn,
                        this.tableRDEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRDENSAMP);
            this.relationLDYNSAMP = new System.Data.DataRelation("LDYNSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLDYN.LOCA_IDColumn,
                        this.tableLDYN.SAMP_TOPColumn,
                        this.tableLDYN.SAMP_REFColumn,
                        this.tableLDYN.SAMP_TYPEColumn,
                        this.tableLDYN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLDYNSAMP);
            this.relationRELDSAMP = new System.Data.DataRelation("RELDSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRELD.LOCA_IDColumn,
                        this.tableRELD.SAMP_TOPColumn,
                        this.tableRELD.SAMP_REFColumn,
                        this.tableRELD.SAMP_TYPEColumn,
                        this.tableRELD.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRELDSAMP);
            this.relationRPLTSAMP = new System.Data.DataRelation("RPLTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRPLT.LOCA_IDColumn,
                        this.tableRPLT.SAMP_TOPColumn,
                        this.tableRPLT.SAMP_REFColumn,
                        this.tableRPLT.SAMP_TYPEColumn,
                        this.tableRPLT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRPLTSAMP);
            this.relationRSCHSAMP = new System.Data.DataRelation("RSCHSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRSCH.LOCA_IDColumn,
                        this.tableRSCH.SAMP_TOPColumn,
                        this.tableRSCH.SAMP_REFColumn,
                        this.tableRSCH.SAMP_TYPEColumn,
                        this.tableRSCH.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRSCHSAMP);
            this.relationRSHRSAMP = new System.Data.DataRelation("RSHRSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRSHR.LOCA_IDColumn,
                        this.tableRSHR.SAMP_TOPColumn,
                        this.tableRSHR.SAMP_REFColumn,
                        this.tableRSHR.SAMP_TYPEColumn,
                        this.tableRSHR.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRSHRSAMP);
            this.relationLSWLSAMP = new System.Data.DataRelation("LSWLSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableLSWL.LOCA_IDColumn,
                        this.tableLSWL.SAMP_TOPColumn,
                        this.tableLSWL.SAMP_REFColumn,
                        this.tableLSWL.SAMP_TYPEColumn,
                        this.tableLSWL.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationLSWLSAMP);
            this.relationRTENSAMP = new System.Data.DataRelation("RTENSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRTEN.LOCA_IDColumn,
                        this.tableRTEN.SAMP_TOPColumn,
                        this.tableRTEN.SAMP_REFColumn,
                        this.tableRTEN.SAMP_TYPEColumn,
                        this.tableRTEN.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRTENSAMP);
            this.relationRUCSSAMP = new System.Data.DataRelation("RUCSSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRUCS.LOCA_IDColumn,
                        this.tableRUCS.SAMP_TOPColumn,
                        this.tableRUCS.SAMP_REFColumn,
                        this.tableRUCS.SAMP_TYPEColumn,
                        this.tableRUCS.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRUCSSAMP);
            this.relationRWCOSAMP = new System.Data.DataRelation("RWCOSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableRWCO.LOCA_IDColumn,
                        this.tableRWCO.SAMP_TOPColumn,
                        this.tableRWCO.SAMP_REFColumn,
                        this.tableRWCO.SAMP_TYPEColumn,
                        this.tableRWCO.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationRWCOSAMP);
            // SAMPLOCA is the top of the sample chain. From a LOCA row, GetChildRows with this
            // relation returns its samples, and each of those leads on to test rows through the
            // SAMP-parent relations registered above.
            this.relationSAMPLOCA = new System.Data.DataRelation("SAMPLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationSAMPLOCA);
            // SCDGSCPG, SCPPSCPG and SCPTSCPG all start from the same two SCPG columns. A single
            // SCPG row can therefore be walked to three different child tables.
            this.relationSCDGSCPG = new System.Data.DataRelation("SCDGSCPG", new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn}, false);
            this.Relations.Add(this.relationSCDGSCPG);
            // SCDTSCDG adds SCDG_DPTH to the two SCPG columns. It is the only relation whose
            // parent is SCDG.
            this.relationSCDTSCDG = new System.Data.DataRelation("SCDTSCDG", new System.Data.DataColumn[] {
                        this.tableSCDG.LOCA_IDColumn,
                        this.tableSCDG.SCPG_TESNColumn,
                        this.tableSCDG.SCDG_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableSCDT.LOCA_IDColumn,
                        this.tableSCDT.SCPG_TESNColumn,
                        this.tableSCDT.SCDG_DPTHColumn}, false);
            this.Relations.Add(this.relationSCDTSCDG);
            this.relationSCPGLOCA = new System.Data.DataRelation("SCPGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationSCPGLOCA);
            this.relationSCPPSCPG = new System.Data.DataRelation("SCPPSCPG", new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableSCPP.LOCA_IDColumn,
                        this.tableSCPP.SCPG_TESNColumn}, false);
            this.Relations.Add(this.relationSCPPSCPG);
            this.relationSCPTSCPG = new System.Data.DataRelation("SCPTSCPG", new System.Data.DataColumn[] {
                        this.tableSCPG.LOCA_IDColumn,
                        this.tableSCPG.SCPG_TESNColumn}, new System.Data.DataColumn[] {
                        this.tableSCPT.LOCA_IDColumn,
                        this.tableSCPT.SCPG_TESNColumn}, false);
            this.Relations.Add(this.relationSCPTSCPG);
            // SHBG, SUCT, TNPC and TREG mirror their sample constraints; SHBTSHBG adds the two
            // specimen columns.
            this.relationSHBGSAMP = new System.Data.DataRelation("SHBGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSHBG.LOCA_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationSHBGSAMP);
            this.relationSHBTSHBG = new System.Data.DataRelation("SHBTSHBG", new System.Data.DataColumn[] {
                        this.tableSHBG.LOCA_IDColumn,
                        this.tableSHBG.SAMP_TOPColumn,
                        this.tableSHBG.SAMP_REFColumn,
                        this.tableSHBG.SAMP_TYPEColumn,
                        this.tableSHBG.SAMP_IDColumn,
                        this.tableSHBG.SPEC_REFColumn,
                        this.tableSHBG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableSHBT.LOCA_IDColumn,
                        this.tableSHBT.SAMP_TOPColumn,
                        this.tableSHBT.SAMP_REFColumn,
                        this.tableSHBT.SAMP_TYPEColumn,
                        this.tableSHBT.SAMP_IDColumn,
                        this.tableSHBT.SPEC_REFColumn,
                        this.tableSHBT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationSHBTSHBG);
            this.relationSUCTSAMP = new System.Data.DataRelation("SUCTSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableSUCT.LOCA_IDColumn,
                        this.tableSUCT.SAMP_TOPColumn,
                        this.tableSUCT.SAMP_REFColumn,
                        this.tableSUCT.SAMP_TYPEColumn,
                        this.tableSUCT.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationSUCTSAMP);
            this.relationTNPCSAMP = new System.Data.DataRelation("TNPCSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTNPC.LOCA_IDColumn,
                        this.tableTNPC.SAMP_TOPColumn,
                        this.tableTNPC.SAMP_REFColumn,
                        this.tableTNPC.SAMP_TYPEColumn,
                        this.tableTNPC.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationTNPCSAMP);
            this.relationTREGSAMP = new System.Data.DataRelation("TREGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationTREGSAMP);
            this.relationTREMLOCA = new System.Data.DataRelation("TREMLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTREM.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationTREMLOCA);
            // TRETTREG and TRITTRIG are the last specimen-level relations. Each navigates on the
            // full seven columns.
            this.relationTRETTREG = new System.Data.DataRelation("TRETTREG", new System.Data.DataColumn[] {
                        this.tableTREG.LOCA_IDColumn,
                        this.tableTREG.SAMP_TOPColumn,
                        this.tableTREG.SAMP_REFColumn,
                        this.tableTREG.SAMP_TYPEColumn,
                        this.tableTREG.SAMP_IDColumn,
                        this.tableTREG.SPEC_REFColumn,
                        this.tableTREG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableTRET.LOCA_IDColumn,
                        this.tableTRET.SAMP_TOPColumn,
                        this.tableTRET.SAMP_REFColumn,
                        this.tableTRET.SAMP_TYPEColumn,
                        this.tableTRET.SAMP_IDColumn,
                        this.tableTRET.SPEC_REFColumn,
                        this.tableTRET.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationTRETTREG);
            this.relationTRIGSAMP = new System.Data.DataRelation("TRIGSAMP", new System.Data.DataColumn[] {
                        this.tableSAMP.LOCA_IDColumn,
                        this.tableSAMP.SAMP_TOPColumn,
                        this.tableSAMP.SAMP_REFColumn,
                        this.tableSAMP.SAMP_TYPEColumn,
                        this.tableSAMP.SAMP_IDColumn}, new System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn}, false);
            this.Relations.Add(this.relationTRIGSAMP);
            this.relationTRITTRIG = new System.Data.DataRelation("TRITTRIG", new System.Data.DataColumn[] {
                        this.tableTRIG.LOCA_IDColumn,
                        this.tableTRIG.SAMP_TOPColumn,
                        this.tableTRIG.SAMP_REFColumn,
                        this.tableTRIG.SAMP_TYPEColumn,
                        this.tableTRIG.SAMP_IDColumn,
                        this.tableTRIG.SPEC_REFColumn,
                        this.tableTRIG.SPEC_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableTRIT.LOCA_IDColumn,
                        this.tableTRIT.SAMP_TOPColumn,
                        this.tableTRIT.SAMP_REFColumn,
                        this.tableTRIT.SAMP_TYPEColumn,
                        this.tableTRIT.SAMP_IDColumn,
                        this.tableTRIT.SPEC_REFColumn,
                        this.tableTRIT.SPEC_DPTHColumn}, false);
            this.Relations.Add(this.relationTRITTRIG);
            // WADD, WETH and WINS each get a one-column LOCA relation.
            this.relationWADDLOCA = new System.Data.DataRelation("WADDLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWADD.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationWADDLOCA);
            this.relationWETHLOCA = new System.Data.DataRelation("WETHLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWETH.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationWETHLOCA);
            this.relationWINSLOCA = new System.Data.DataRelation("WINSLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWINS.LOCA_IDColumn}, false);
            this.Relations.Add(this.relationWINSLOCA);
            // WSTDWSTG navigates on LOCA_ID and WSTG_DPTH, mirroring the child-first constraint
            // order used above.
            this.relationWSTDWSTG = new System.Data.DataRelation("WSTDWSTG", new System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn,
                        this.tableWSTG.WSTG_DPTHColumn}, new System.Data.DataColumn[] {
                        this.tableWSTD.LOCA_IDColumn,
                        this.tableWSTD.WSTG_DPTHColumn}, false);
            this.Relations.Add(this.relationWSTDWSTG);
            this.relationWSTGLOCA = new System.Data.DataRelation("WSTGLOCA", new System.Data.DataColumn[] {
                        this.tableLOCA.LOCA_IDColumn}, new System.Data.DataColumn[] {
                        this.tableWSTG.LOCA_IDColumn}, false);
            // WSTGLOCA is the last relation. Once it is added, every constraint built above has a
            // relation of the same name in Relations, and the schema is complete before any row is
            // added.
            this.Relations.Add(this.relationWSTGLOCA);
        }
    }
}

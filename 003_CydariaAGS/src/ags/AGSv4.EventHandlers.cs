/*
 * Declares, nested inside the AGSv4 DataSet, one delegate type per group name such as PROJ or
 * TRAN, each named after that group and each taking the sender as object plus that group's
 * row-change event type as e. The delegates carry no state and do not depend on one another, so
 * the order of the declarations means nothing. The class attributes make AGSv4 the XML root
 * element name and name GetTypedDataSetSchema as the method that supplies its XML schema.
 */
namespace Cydaria.AGS.ags {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class AGSv4 : DataSet {

        /// <summary>
        /// Every declaration below has this shape: the sender arrives untyped, so a handler that
        /// needs the source must cast it, while e already has the event type for that one group.
        /// </summary>
        public delegate void PROJRowChangeEventHandler(object sender, PROJRowChangeEvent e);
        /// <summary>
        /// TRAN shares its name with the AGSGroupNames constant and with the TRAN_ prefix of the
        /// headings listed in AGSHeadingNames; TYPE, two lines down, likewise matches
        /// AGSGroupNames.TYPE and the TYPE_ headings.
        /// </summary>
        public delegate void TRANRowChangeEventHandler(object sender, TRANRowChangeEvent e);
        public delegate void UNITRowChangeEventHandler(object sender, UNITRowChangeEvent e);
        public delegate void TYPERowChangeEventHandler(object sender, TYPERowChangeEvent e);
        public delegate void FILERowChangeEventHandler(object sender, FILERowChangeEvent e);
        /// <summary>
        /// Delegate types with identical parameter lists are still distinct types, so a
        /// PROJRowChangeEventHandler cannot be assigned where a CONGRowChangeEventHandler is
        /// expected, though one method with a matching signature can be bound to each separately.
        /// </summary>
        public delegate void CONGRowChangeEventHandler(object sender, CONGRowChangeEvent e);
        public delegate void SCDGRowChangeEventHandler(object sender, SCDGRowChangeEvent e);
        public delegate void SHBGRowChangeEventHandler(object sender, SHBGRowChangeEvent e);
        public delegate void ERESRowChangeEventHandler(object sender, ERESRowChangeEvent e);
        public delegate void IRESRowChangeEventHandler(object sender, IRESRowChangeEvent e);
        /// <summary>
        /// Being nested in AGSv4, these are named from outside the class as, for example,
        /// AGSv4.LRESRowChangeEventHandler, so renaming or moving one breaks every reference
        /// written that way.
        /// </summary>
        public delegate void LRESRowChangeEventHandler(object sender, LRESRowChangeEvent e);
        public delegate void WSTGRowChangeEventHandler(object sender, WSTGRowChangeEvent e);
        public delegate void LNMCRowChangeEventHandler(object sender, LNMCRowChangeEvent e);
        public delegate void LBSGRowChangeEventHandler(object sender, LBSGRowChangeEvent e);
        public delegate void LBSTRowChangeEventHandler(object sender, LBSTRowChangeEvent e);
        /// <summary>
        /// Like all delegates these are multicast: handlers combined with += run in the order they
        /// were added, and an exception thrown by one stops the later ones from running.
        /// </summary>
        public delegate void PLTGRowChangeEventHandler(object sender, PLTGRowChangeEvent e);
        public delegate void LOCARowChangeEventHandler(object sender, LOCARowChangeEvent e);
        public delegate void GEOLRowChangeEventHandler(object sender, GEOLRowChangeEvent e);
        public delegate void FRACRowChangeEventHandler(object sender, FRACRowChangeEvent e);
        public delegate void HDPHRowChangeEventHandler(object sender, HDPHRowChangeEvent e);
        public delegate void LLPLRowChangeEventHandler(object sender, LLPLRowChangeEvent e);
        public delegate void IDENRowChangeEventHandler(object sender, IDENRowChangeEvent e);
        public delegate void MONGRowChangeEventHandler(object sender, MONGRowChangeEvent e);
        public delegate void MCVGRowChangeEventHandler(object sender, MCVGRowChangeEvent e);
        public delegate void GRAGRowChangeEventHandler(object sender, GRAGRowChangeEvent e);
        /// <summary>
        /// A lambda such as (sender, e) =&gt; ... takes its parameter types from the delegate it is
        /// assigned to, so here e is typed as GRATRowChangeEvent with no cast.
        /// </summary>
        public delegate void GRATRowChangeEventHandler(object sender, GRATRowChangeEvent e);
        public delegate void ISAGRowChangeEventHandler(object sender, ISAGRowChangeEvent e);
        public delegate void ISATRowChangeEventHandler(object sender, ISATRowChangeEvent e);
        public delegate void PMTGRowChangeEventHandler(object sender, PMTGRowChangeEvent e);
        public delegate void PMTDRowChangeEventHandler(object sender, PMTDRowChangeEvent e);
        public delegate void PUMGRowChangeEventHandler(object sender, PUMGRowChangeEvent e);
        public delegate void PUMTRowChangeEventHandler(object sender, PUMTRowChangeEvent e);
        public delegate void SCPGRowChangeEventHandler(object sender, SCPGRowChangeEvent e);
        public delegate void SCPTRowChangeEventHandler(object sender, SCPTRowChangeEvent e);
        public delegate void DPRGRowChangeEventHandler(object sender, DPRGRowChangeEvent e);
        public delegate void IPRGRowChangeEventHandler(object sender, IPRGRowChangeEvent e);
        public delegate void RCCVRowChangeEventHandler(object sender, RCCVRowChangeEvent e);
        public delegate void PTSTRowChangeEventHandler(object sender, PTSTRowChangeEvent e);
        public delegate void ISPTRowChangeEventHandler(object sender, ISPTRowChangeEvent e);
        public delegate void TRETRowChangeEventHandler(object sender, TRETRowChangeEvent e);
        /// <summary>
        /// A new group follows the same pattern: the group name followed by RowChangeEventHandler,
        /// with the group name followed by RowChangeEvent as the type of e.
        /// </summary>
        public delegate void TREGRowChangeEventHandler(object sender, TREGRowChangeEvent e);
        public delegate void TREMRowChangeEventHandler(object sender, TREMRowChangeEvent e);
        public delegate void GCHMRowChangeEventHandler(object sender, GCHMRowChangeEvent e);
        public delegate void CMPGRowChangeEventHandler(object sender, CMPGRowChangeEvent e);
        public delegate void CMPTRowChangeEventHandler(object sender, CMPTRowChangeEvent e);
        public delegate void LLINRowChangeEventHandler(object sender, LLINRowChangeEvent e);
        public delegate void PIPERowChangeEventHandler(object sender, PIPERowChangeEvent e);
        public delegate void ESCGRowChangeEventHandler(object sender, ESCGRowChangeEvent e);
        public delegate void SCDTRowChangeEventHandler(object sender, SCDTRowChangeEvent e);
        public delegate void SHBTRowChangeEventHandler(object sender, SHBTRowChangeEvent e);
        public delegate void TRITRowChangeEventHandler(object sender, TRITRowChangeEvent e);
        public delegate void SAMPRowChangeEventHandler(object sender, SAMPRowChangeEvent e);
        public delegate void LSLTRowChangeEventHandler(object sender, LSLTRowChangeEvent e);
        public delegate void LSTGRowChangeEventHandler(object sender, LSTGRowChangeEvent e);
        public delegate void TRIGRowChangeEventHandler(object sender, TRIGRowChangeEvent e);
        /// <summary>
        /// Removing a handler with -= needs the same method and target as the one added; a fresh
        /// lambda with the same body is a different delegate and removes nothing.
        /// </summary>
        public delegate void PTIMRowChangeEventHandler(object sender, PTIMRowChangeEvent e);
        public delegate void SUCTRowChangeEventHandler(object sender, SUCTRowChangeEvent e);
        public delegate void ESCTRowChangeEventHandler(object sender, ESCTRowChangeEvent e);
        public delegate void RPLTRowChangeEventHandler(object sender, RPLTRowChangeEvent e);
        public delegate void MCVTRowChangeEventHandler(object sender, MCVTRowChangeEvent e);
        public delegate void RELDRowChangeEventHandler(object sender, RELDRowChangeEvent e);
        public delegate void LSTTRowChangeEventHandler(object sender, LSTTRowChangeEvent e);
        public delegate void PLTTRowChangeEventHandler(object sender, PLTTRowChangeEvent e);
        public delegate void PMTLRowChangeEventHandler(object sender, PMTLRowChangeEvent e);
        public delegate void DCPGRowChangeEventHandler(object sender, DCPGRowChangeEvent e);
        public delegate void DCPTRowChangeEventHandler(object sender, DCPTRowChangeEvent e);
        public delegate void DPRBRowChangeEventHandler(object sender, DPRBRowChangeEvent e);
        public delegate void PREMRowChangeEventHandler(object sender, PREMRowChangeEvent e);
        public delegate void CORERowChangeEventHandler(object sender, CORERowChangeEvent e);
        public delegate void SCPPRowChangeEventHandler(object sender, SCPPRowChangeEvent e);
        public delegate void FRSTRowChangeEventHandler(object sender, FRSTRowChangeEvent e);
        public delegate void RSHRRowChangeEventHandler(object sender, RSHRRowChangeEvent e);
        public delegate void ICBRRowChangeEventHandler(object sender, ICBRRowChangeEvent e);
        public delegate void DISCRowChangeEventHandler(object sender, DISCRowChangeEvent e);
        public delegate void CONSRowChangeEventHandler(object sender, CONSRowChangeEvent e);
        public delegate void RTENRowChangeEventHandler(object sender, RTENRowChangeEvent e);
        public delegate void RDENRowChangeEventHandler(object sender, RDENRowChangeEvent e);
        public delegate void RSWLRowChangeEventHandler(object sender, RSWLRowChangeEvent e);
        public delegate void WINSRowChangeEventHandler(object sender, WINSRowChangeEvent e);
        public delegate void MONDRowChangeEventHandler(object sender, MONDRowChangeEvent e);
        public delegate void LDENRowChangeEventHandler(object sender, LDENRowChangeEvent e);
        public delegate void IRDXRowChangeEventHandler(object sender, IRDXRowChangeEvent e);
        public delegate void IVANRowChangeEventHandler(object sender, IVANRowChangeEvent e);
        public delegate void LVANRowChangeEventHandler(object sender, LVANRowChangeEvent e);
        public delegate void IPENRowChangeEventHandler(object sender, IPENRowChangeEvent e);
        public delegate void LPENRowChangeEventHandler(object sender, LPENRowChangeEvent e);
        public delegate void IPIDRowChangeEventHandler(object sender, IPIDRowChangeEvent e);
        public delegate void IFIDRowChangeEventHandler(object sender, IFIDRowChangeEvent e);
        public delegate void RSCHRowChangeEventHandler(object sender, RSCHRowChangeEvent e);
        public delegate void RDYNRowChangeEventHandler(object sender, RDYNRowChangeEvent e);
        public delegate void RWCORowChangeEventHandler(object sender, RWCORowChangeEvent e);
        public delegate void WADDRowChangeEventHandler(object sender, WADDRowChangeEvent e);
        public delegate void WSTDRowChangeEventHandler(object sender, WSTDRowChangeEvent e);
        public delegate void STNDRowChangeEventHandler(object sender, STNDRowChangeEvent e);
        public delegate void CHOCRowChangeEventHandler(object sender, CHOCRowChangeEvent e);
        /// <summary>
        /// Delegate instances are immutable, so += builds a new combined delegate, and a copy taken
        /// earlier keeps the handlers it had at that time.
        /// </summary>
        public delegate void CHISRowChangeEventHandler(object sender, CHISRowChangeEvent e);
        public delegate void IPRTRowChangeEventHandler(object sender, IPRTRowChangeEvent e);
        public delegate void HDIARowChangeEventHandler(object sender, HDIARowChangeEvent e);
        public delegate void LPDNRowChangeEventHandler(object sender, LPDNRowChangeEvent e);
        public delegate void RUCSRowChangeEventHandler(object sender, RUCSRowChangeEvent e);
        public delegate void FLSHRowChangeEventHandler(object sender, FLSHRowChangeEvent e);
        public delegate void DOBSRowChangeEventHandler(object sender, DOBSRowChangeEvent e);
        public delegate void DREMRowChangeEventHandler(object sender, DREMRowChangeEvent e);
        public delegate void DETLRowChangeEventHandler(object sender, DETLRowChangeEvent e);
        /// <summary>
        /// DICT is also one of the names in AGSGroupNames.
        /// </summary>
        public delegate void DICTRowChangeEventHandler(object sender, DICTRowChangeEvent e);
        public delegate void TNPCRowChangeEventHandler(object sender, TNPCRowChangeEvent e);
        public delegate void WETHRowChangeEventHandler(object sender, WETHRowChangeEvent e);
        /// <summary>
        /// These last five names contain underscores and are kept whole in both type names, giving
        /// GROUP_ORDERRowChangeEventHandler paired with GROUP_ORDERRowChangeEvent.
        /// </summary>
        public delegate void GROUP_ORDERRowChangeEventHandler(object sender, GROUP_ORDERRowChangeEvent e);
        /// <summary>
        /// LINE_REFERENCE matches the AGSGroupNames constant of the same name.
        /// </summary>
        public delegate void LINE_REFERENCERowChangeEventHandler(object sender, LINE_REFERENCERowChangeEvent e);
        public delegate void UNIT_STORERowChangeEventHandler(object sender, UNIT_STORERowChangeEvent e);
        public delegate void EXTRA_UNITSRowChangeEventHandler(object sender, EXTRA_UNITSRowChangeEvent e);
        public delegate void NO_UNITSRowChangeEventHandler(object sender, NO_UNITSRowChangeEvent e);
    }
}

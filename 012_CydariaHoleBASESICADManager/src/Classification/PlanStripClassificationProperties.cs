/*
 * Bundles the two string and four double UDPs that CreatePlanStripClassification finds by name or
 * creates in the Geotechnical_Plan_Strip classification.
 */
using Autodesk.Civil.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Classification
{
    public class PlanStripClassificationProperties
    {
        public UDPString LocationId { get; set; }
        public UDPString LocationType { get; set; }
        public UDPDouble GroundLevel { get; set; }
        public UDPDouble FinalDepth { get; set; }
        public UDPDouble Orientation { get; set; }
        public UDPDouble Inclination { get; set; }

    }
}

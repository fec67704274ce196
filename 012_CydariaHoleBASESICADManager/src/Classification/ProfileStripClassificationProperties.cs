/*
 * Bundles the two string and four double UDPs, Offset and Chainage among them, that
 * CreateProfileStripClassification finds by name or creates in Geotechnical_Strip.
 */
using Autodesk.Civil.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Classification
{
    public class ProfileStripClassificationProperties
    {
        public UDPString LocationId { get; set; }
        public UDPString LocationType { get; set; }
        public UDPDouble Offset { get; set; }
        public UDPDouble Chainage { get; set; }
        public UDPDouble GroundLevel { get; set; }
        public UDPDouble FinalDepth { get; set; }
    }
}

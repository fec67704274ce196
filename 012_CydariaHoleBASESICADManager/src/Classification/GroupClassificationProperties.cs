/*
 * Carries the LocationId string UDP that CreateBoreholeGroupClassification finds or adds in
 * HoleBASE_SI_Group.
 */
using Autodesk.Civil.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Classification
{
    public class GroupClassificationProperties
    {
        public UDPString LocationId { get; set; }

    }
}

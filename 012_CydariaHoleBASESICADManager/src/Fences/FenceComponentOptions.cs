/*
 * Carries the inputs for a fence component, namely an alignment id, a name, an optional thickness
 * and component ids, and copies them through Clone.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Fences
{
    public class FenceComponentOptions
    {
        public ObjectId AlignmentId { get; set; }
        public string Name { get; set; }
        public double? Thickness { get; set; }
        public List<ObjectId> FenceComponentIds { get; set; }

        public FenceComponentOptions Clone()
        {
            // The copy refers to the same FenceComponentIds list, so changes to its items appear
            // in both objects.
            return new FenceComponentOptions()
            {
                AlignmentId = AlignmentId,
                Name = Name,
                Thickness = Thickness,
                FenceComponentIds = FenceComponentIds,
            };
        }
    }
}

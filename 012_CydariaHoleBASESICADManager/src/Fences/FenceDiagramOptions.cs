/*
 * Fence diagram settings: a thickness that stays null when unset, and a list of alignment ids.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Fences
{
    public class FenceDiagramOptions
    {
        public double? Thickness { get; set; }
        public List<ObjectId> AlignmentIds { get; set; }
    }
}

/*
 * Holds one cross-section's alignment Guids (root, current, previous), its drawing ObjectId and
 * names, the section points and the interpreted cross-section data, with no behaviour of its own.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HolebaseSI.Model.InterpretedData;
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class GeotechnicalCrossSection
    {
        public Guid? AlignmentRootDbId { get; set; }
        
        public Guid? AlignmentDbId { get; set; }

        public Guid? AlignmentPreviousDbId { get; set; }
      
        public ObjectId AlignmentId { get; set; }

        public string AlignmentName { get; set; }

        public string PreviousAlignmentName { get; set; }

        public Point3dCollection Points { get; set; }
        
        public InterpretedCrossSection Section { get; set; }
        
    }
}

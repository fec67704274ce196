using System;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Model.InterpretedData
{
    /// <summary>
    /// A breakline of an interpreted surface, in the order it was added, optionally lying on a
    /// cross-section alignment.
    /// </summary>
    public class InterpretedCorrelationLine : Entity
    {
        public virtual int Version { get; set; }
        public virtual CorrelationLineType CorrelationLineType { get; set; }
        public virtual string Description { get; set; }
        public virtual decimal MaximumDistance { get; set; }
        public virtual decimal MidOrdinateDistance { get; set; }
        public virtual decimal WeedingAngle { get; set; }
        public virtual decimal WeedingDistance { get; set; }
        public virtual int Order { get; set; }
        public virtual SqlGeometry Geometry { get; set; }
        public virtual Guid uui_InterpretedSurface { get; set; }
        public virtual Guid uui_InterpretedCrossSection { get; set; }
    }
}

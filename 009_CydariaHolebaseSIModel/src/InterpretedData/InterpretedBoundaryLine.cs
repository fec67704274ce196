using System;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Model.InterpretedData
{
    /// <summary>
    /// A boundary of an interpreted surface, in the order it was added.
    /// </summary>
    public class InterpretedBoundaryLine : Entity
    {
        public virtual int Version { get; set; }
        public virtual BoundaryType BoundaryType { get; set; }
        public virtual decimal MidOrdinateDistance { get; set; }
        public virtual bool IsTrimmed { get; set; }
        public virtual int Order { get; set; }
        public virtual SqlGeometry Geometry { get; set; }
        public virtual Guid uui_InterpretedSurface { get; set; }
    }
}

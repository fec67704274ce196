using System;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Model.InterpretedData
{
    /// <summary>
    /// One stored version of a cross-section alignment drawn in the CAD model. Versions of the
    /// same alignment share RootId.
    /// </summary>
    public class InterpretedCrossSection : Entity
    {
        public virtual Guid RootId { get; set; }
        public virtual string Name { get; set; }
        public virtual int Version { get; set; }
        public virtual SqlGeometry Geometry { get; set; }
        public virtual Guid uui_Project { get; set; }
    }
}

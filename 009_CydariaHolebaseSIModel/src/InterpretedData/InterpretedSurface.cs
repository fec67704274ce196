using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.InterpretedData
{
    /// <summary>
    /// The interpretation of one strata surface: its name, whether it is the top of the stratum,
    /// and the correlation and boundary lines added to it. The lines are stored in their own
    /// tables and filled in by the manager.
    /// </summary>
    public class InterpretedSurface : Entity
    {
        public virtual string Name { get; set; }
        public virtual bool IsTop { get; set; }
        public virtual int Version { get; set; }
        public virtual Guid uui_Project { get; set; }
        public virtual IEnumerable<InterpretedCorrelationLine> CorrelationLines { get; set; }
        public virtual IEnumerable<InterpretedBoundaryLine> BoundaryLines { get; set; }

        protected InterpretedSurface() { }

        public InterpretedSurface(string name, bool isTop)
        {
            this.Name = name;
            this.IsTop = isTop;
        }
    }
}

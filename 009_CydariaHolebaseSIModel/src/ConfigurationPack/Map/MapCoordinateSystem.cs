/*
 * A serializable coordinate-system entity holding a name, two string descriptions and an active
 * flag.
 */
using System;
using System.Diagnostics;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    /// <summary>
    /// DebuggerDisplay makes the debugger show the Name value for instances.
    /// </summary>
    [Serializable]
	[DebuggerDisplay("{Name}")]
	public class MapCoordinateSystem : Entity
    {
	
		public MapCoordinateSystem()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then sets the inherited Id.
        /// </summary>
        public MapCoordinateSystem(Guid id) : this()
        {
             this.Id = id;
        }

		public virtual string Crs { get; set; }

		/// <summary>
		/// A non-nullable bool that defaults to false on construction.
		/// </summary>
		public virtual bool IsActive { get; set; }

		public virtual string Name { get; set; }

		public virtual string Proj { get; set; }

	}
}

/*
 * The abstract base for dataset indexes. It shares name, description, table name and two nullable
 * Guid references, and leaves visitor dispatch to each subclass.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
    public abstract class MapDatasetIndex : Entity
    {
	
		protected MapDatasetIndex()
        {
        }

		#region Abstract Methods
		/// <summary>
		/// Each subclass must pass itself so the visitor's overload for that concrete index type
		/// runs.
		/// </summary>
		public abstract void Accept(IMapDatasetIndexVisitor mapDatasetIndexVisitor);
		#endregion

		#region Virtual Methods
		public virtual string Description { get; set; }

		public virtual string Name { get; set; }

		/// <summary>
		/// Stored as a plain string, with no checks made here.
		/// </summary>
		public virtual string TableName { get; set; }

		public virtual Guid? uui_MapCoordinateSystem { get; set; }

		public virtual Guid? uui_Project { get; set; }
        #endregion

    }
}

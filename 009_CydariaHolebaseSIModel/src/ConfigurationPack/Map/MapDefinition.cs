/*
 * A named map definition with an initial position, zoom scale and nullable coordinate-system
 * reference. KeyProperties declares Name as its single key.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class MapDefinition : CPMEntity
    {
	
		public MapDefinition()
        {
        }

		/// <summary>
		/// Nullable decimals, so a definition can omit a starting point.
		/// </summary>
		public virtual decimal? InitialLatitude { get; set; }

		public virtual decimal? InitialLongitude { get; set; }

		public virtual int? InitialZoomScale { get; set; }

		public virtual string Name { get; set; }

		public virtual Guid? uui_MapCoordinateSystem { get; set; }


        /// <inheritdoc />
        public override List<string> KeyProperties()
        {
            // A new list is built on each call, holding one entry produced by GetPropertyName from
            // the Name selector.
            var keyProperties = new List<string>();
            keyProperties.Add(this.GetPropertyName((MapDefinition p) => p.Name));
            return keyProperties;
        }
    }
}

/*
 * The abstract base for theme conditions. It holds the entity, property and aggregate a condition
 * reads, plus a nullable Guid reference. Subclasses add operands and implement the
 * condition-visitor Accept, while the property-reference Accept here is inherited by all of them.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
    public abstract class MapLayerThemeCondition : CPMEntity, IMapLayerPropertyReference
    {
	
		/// <summary>
		/// Public, yet only reachable through subclasses because the class is abstract.
		/// </summary>
		public MapLayerThemeCondition()
        {
        }

		#region Abstract Methods
		public abstract void Accept(IMapLayerThemeConditionVisitor mapLayerThemeConditionVisitor);
		#endregion

		#region Virtual Methods
		public virtual MapLayerPropertyAggregate? Aggregate { get; set; }

		public virtual string Entity { get; set; }

		public virtual string Property { get; set; }

		public virtual Guid? uui_MapLayerTheme { get; set; }

		/// <inheritdoc />
		public virtual void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			iMapLayerPropertyReferenceVisitor.Visit(this);
		}
		#endregion

		/// <inheritdoc />
		public override List<string> KeyProperties()
		{
			// Returns null rather than a list, so any caller of KeyProperties on a condition must
			// handle null.
			return null;
			
		}
	}
}

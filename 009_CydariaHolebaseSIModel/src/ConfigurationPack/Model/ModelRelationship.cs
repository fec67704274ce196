/*
 * Records a link between a source and a destination entity definition, with a direction and a
 * relationship type that defaults to ParentChild. Equality ignores direction: A to B equals B to
 * A, matched by EntityName. A second Equals overload tests whether a given entity sits at either
 * end. Any instance with a null end never compares equal and falls back to the default ToString.
 */
#region

using System;
using Cydaria.HolebaseSI.Model.Common;

#endregion

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
	[Serializable]
	public class ModelRelationship
	{
		public EntityDefinition Source { get; set; }
		public EntityDefinition Destination { get; set; }
		public ModelRelationshipDirection Direction { get; set; }
		public ModelRelationshipType Type { get; set; }

		public ModelRelationship(EntityDefinition source, EntityDefinition destination, ModelRelationshipDirection direction, ModelRelationshipType type=ModelRelationshipType.ParentChild)
		{
			Source = source;
			Destination = destination;
			Direction = direction;
			Type = type;
		}

		/// <summary>
		/// For example, a Borehole to Sample relationship equals a Sample to Borehole one whatever
		/// their Direction and Type, because only the two names are compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (Source == null || Destination == null)
			{
				return false;
			}

			var other = obj as ModelRelationship;
			if (other != null && other.Source != null && other.Destination != null && ((other.Source.EntityName == Source.EntityName && other.Destination.EntityName == Destination.EntityName) || (other.Source.EntityName == Destination.EntityName && other.Destination.EntityName == Source.EntityName)))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true when the entity's name matches either end. For example, Sample matches a
		/// Borehole to Sample relationship.
		/// </summary>
		public bool Equals(IEntityDefinition entity)
		{
			if (Source == null || Destination == null)
			{
				return false;
			}
			return entity.EntityName == Source.EntityName || entity.EntityName == Destination.EntityName;
		}

		public override string ToString()
		{
			if (Source == null || Destination == null)
			{
				return base.ToString();
			}
			// For example, this gives "Borehole - Sample - <Direction> - ParentChild" when Type is
			// left at its default.
			return Source.EntityName + " - " + Destination.EntityName + " - " + Direction.ToString() + " - " +
				   Type.ToString();
		}
	}
}

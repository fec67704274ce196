/*
 * A map layer property backed by a property definition and a root entity definition; the property
 * type and the long and short names are held by the MapLayerProperty base.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

	public sealed class PropertyDefinitionMapLayerProperty : MapLayerProperty
	{
		private readonly PropertyDefinition _propertyDefinition;
		private readonly EntityDefinition _rootEntityDefinition;

		/// <summary>
		/// Only the two definitions are kept here; the type and both names are forwarded to the
		/// base constructor.
		/// </summary>
		public PropertyDefinitionMapLayerProperty(PropertyDefinition propertyDefinition,
			EntityDefinition rootEntityDefinition, IMapLayerPropertyType iMapLayerPropertyType, string longName,
			string shortName) : base(iMapLayerPropertyType, longName, shortName)
		{
			_propertyDefinition = propertyDefinition;
			_rootEntityDefinition = rootEntityDefinition;
		}

		public PropertyDefinition PropertyDefinition
		{
			get { return _propertyDefinition; }
		}

		public EntityDefinition RootEntityDefinition
		{
			get { return _rootEntityDefinition; }
		}

		/// <summary>
		/// Two Accept overloads let the same object be visited both as a property reference and as
		/// a property; each passes this class's static type, so the visitor picks the matching
		/// overload.
		/// </summary>
		public override void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			iMapLayerPropertyReferenceVisitor.Visit(this);
		}

		public override void Accept(IMapLayerPropertyVisitor iMapLayerPropertyVisitor)
		{
			iMapLayerPropertyVisitor.Visit(this);
		}
	}
}

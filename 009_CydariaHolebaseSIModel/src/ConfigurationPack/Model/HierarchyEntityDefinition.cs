/*
 * Wraps an EntityDefinition as a node in an entity hierarchy. The node holds links to its parent,
 * its children, its depth parents and the entities it references, along with the property
 * definitions for each kind of link. The public fields can be changed directly. Properties,
 * ChildrenProperties and ChildrenEntities return array copies, while ReferenceProperties,
 * ReferenceEntities and CalculatedFieldParameters return the live lists. Id, EntityName and Equals
 * all defer to the wrapped entity, so two nodes are equal exactly when their entities share an
 * EntityName.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
	[Serializable]
	public class HierarchyEntityDefinition : Common.IEntityDefinition
	{
		public List<PropertyDefinition> _properties = new List<PropertyDefinition>();
		public PropertyDefinition _parentProperty;
		public List<PropertyDefinition> _referenceProperties = new List<PropertyDefinition>();
		public List<PropertyDefinition> _childrenProperties = new List<PropertyDefinition>();
		public List<HierarchyEntityDefinition> _referenceEntities = new List<HierarchyEntityDefinition>();
		public EntityDefinition _entity;
		public HierarchyEntityDefinition _parentEntity;
		public List<HierarchyEntityDefinition> _depthParentEntities = new List<HierarchyEntityDefinition>();
		public List<HierarchyEntityDefinition> _childrenEntities = new List<HierarchyEntityDefinition>();
		/// <summary>
		/// Each tuple pairs two property definitions. The pair is exposed through
		/// CalculatedFieldParameters, whose setter can replace the whole list.
		/// </summary>
		private List<Tuple<PropertyDefinition, PropertyDefinition>> _calculatedFieldParameters = new List<Tuple<PropertyDefinition, PropertyDefinition>>();
		public PropertyDefinition _depthParentProperty;
		private PropertyDefinition _idPropertyDefinition;

		public virtual Guid Id
		{
			get { return _entity.Id; }
		}

		public EntityDefinition Entity
		{
			get { return _entity; }
		}

		public string EntityName
		{
			get { return _entity.EntityName; }
		}

		/// <summary>
		/// ToArray returns a copy, so adding to or removing from the returned array leaves the
		/// node's own list unchanged.
		/// </summary>
		public PropertyDefinition[] Properties
		{
			get { return _properties.ToArray(); }
		}

		public PropertyDefinition ParentProperty
		{
			get { return _parentProperty; }
		}

		public List<PropertyDefinition> ReferenceProperties
		{
			get { return _referenceProperties; }
		}

		public PropertyDefinition[] ChildrenProperties
		{
			get { return _childrenProperties.ToArray(); }
		}

		public List<HierarchyEntityDefinition> ReferenceEntities
		{
			get { return _referenceEntities; }
		}

		public HierarchyEntityDefinition ParentEntity
		{
			get { return _parentEntity; }
		}

		public HierarchyEntityDefinition[] ChildrenEntities
		{
			get { return _childrenEntities.ToArray(); }
		}

		public PropertyDefinition IdPropertyDefinition
		{
			get { return _idPropertyDefinition; }
		}

		public List<Tuple<PropertyDefinition, PropertyDefinition>> CalculatedFieldParameters
		{
			get { return _calculatedFieldParameters; }
			set { _calculatedFieldParameters = value; }
		}

		/// <summary>
		/// Keeps only the children that do not list this node, matched by EntityName, among their
		/// depth parents. A child that names this entity as a depth parent is left out, even though
		/// it is still in ChildrenEntities.
		/// </summary>
		public IEnumerable<HierarchyEntityDefinition> NonDepthChildren
		{
			get { return ChildrenEntities.Where(c => !c._depthParentEntities.Any(e => e.EntityName == EntityName)); }
		}

		/// <summary>
		/// The entity must not be null, because the PropertyDefinition constructor reads its
		/// EntityName, Id and uui_Project. The Id property definition made here is typed as Guid
		/// and bound to that entity.
		/// </summary>
		public HierarchyEntityDefinition(EntityDefinition entity)
		{
			_entity = entity;
			_idPropertyDefinition = new PropertyDefinition(_entity, "Id") { Type = DataType.Guid };
		}

		public override string ToString()
		{
			return EntityName;
		}

		public override bool Equals(object obj)
		{
			return Entity != null && obj is HierarchyEntityDefinition && Entity.Equals(((HierarchyEntityDefinition)obj).Entity);
		}
	}
}

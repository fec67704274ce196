using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
	/// <summary>
	/// Provides an object model of the CPM.
	/// Also provides methods to work with this object model.
	/// </summary>
	public partial class ModelCPM : IDisposable
	{
		public enum EntityPosition { Top, Bottom }
		public enum ReferenceFieldSetting { KeyField, Required, Optional }
		
		/// <summary>
		/// State.  These entities are excluded from the Entity Group.
		/// </summary>
		/// 
		/// <remarks>
		/// This is needed for CPM export.  
		/// </remarks>
		public static string[] EXCLUDE_ENTITIES_FROM_EXPORT = new string[] { };

        /// <summary>
        /// State.  Entities that should be excluded from refresh only after an import
		/// </summary>
        public static string[] LINK_ENTITIES = new string[] { "LocationGroupLink" };

        /// <summary>
        /// Removes the id Prefix from the Start of the property name.
        /// This method handles checks and defensives.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string RemoveIdPrefixFromPropertyName(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return propertyName;

            string referenceCol = ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");

            // The name is returned unchanged unless it is strictly longer than the prefix and
            // starts with it. A name equal to the prefix is kept as is.
            string returnPropertyName = propertyName;

            //Test if this propertyName starts with the prefix
            if (propertyName.Length > referenceCol.Length && propertyName.Substring(0, referenceCol.Length) == referenceCol)
            {
                //chop of the id
                returnPropertyName = propertyName.Replace(referenceCol, "");
            }
            return returnPropertyName;
        }

        /// <summary>
        /// Adds the id prefix to the front of the propertyname.
        /// This method handles checks and defensives.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string AddIdPrefixToPropertyName(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return propertyName;

            string referenceCol = ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");



            string returnPropertyName = propertyName;
            // The prefix is added only when the name does not already start with it. Calling this
            // twice therefore adds it once.
            if (propertyName.Length < referenceCol.Length || propertyName.Substring(0, referenceCol.Length) != referenceCol)
            {
                returnPropertyName = referenceCol + propertyName;
            }
            return returnPropertyName;
        }

		/// <summary>
		/// Builds a readable description of the key fields of the model, including the key fields of referenced records.
		/// </summary>
		/// <returns>The key fields and their values, separated by commas</returns>
		public static string ToKeyFieldsString(DynamicModel dynamicModel)
		{
			//here we should use Getters, so use the column order set in the CPM
			//do not use CustomProperties.
			List<string> outputFields = new List<string>();
			IEnumerable<PropertyDefinition> properties = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(dynamicModel, false, false);
			Dictionary<string, DynamicModel> metadataPairs = new Dictionary<string, DynamicModel>();
			foreach (PropertyDefinition pn in properties)
			{
				if (pn.IsReference)
				{
					//did the user give a value for the field?
					if (dynamicModel[pn.PropertyName] == null)
					{
						// The short display name is preferred. The id prefix is stripped so an
						// empty reference reads like a plain field name.
						string propName = string.IsNullOrWhiteSpace(pn.DisplayNameShort) ? pn.PropertyName : pn.DisplayNameShort;
                        propName = RemoveIdPrefixFromPropertyName(propName);
                        
						outputFields.Add(propName + " (Empty)");
					}
					else
					{
						Guid? propertyValueId = dynamicModel.Get<Guid?>(pn.PropertyName);

						if (propertyValueId != null)
						{
							// Records in the in-memory data source are checked first, so records
							// not yet saved still resolve. The database is used only when none
							// matches.
							DynamicModel dm = dynamicModel.InMemoryDataSource.FirstOrDefault(d => d.Id == propertyValueId.Value);
							if (dm == null) //if we didn't find it in memory then get it from the database.
								dm = ServiceLocator.Persistance.Load<DynamicModel>(pn.NHibernateType, dynamicModel.Get<Guid>(pn.PropertyName));

							// A referenced record found neither in memory nor in the database adds
							// nothing to the output.
							if (dm != null)
							{
								// This recursion describes the parent through its own key fields,
								// so the output nests up the reference chain.
								string reference = ToKeyFieldsString(dm);
								outputFields.Add(reference);
							}
						}
					}
				}
				else
				{
					string propName = string.IsNullOrWhiteSpace(pn.DisplayNameShort) ? pn.PropertyName : pn.DisplayNameShort;

					object propertyValue = null;

					string recordPropertyName = pn.PropertyName;
					// A picklist key field that belongs to another entity type is looked up on
					// this record under its name without the id prefix.
					if (dynamicModel.Type != pn.EntityName && pn.Type == DataType.PickList)
					{
						recordPropertyName = RemoveIdPrefixFromPropertyName(recordPropertyName);
					}

					// Key fields with no entry on the record are left out entirely, not shown as
					// Empty.
					if (dynamicModel.ContainsKey(recordPropertyName))
					{
						propertyValue = dynamicModel[recordPropertyName];

						if (propertyValue != null)
						{
							//format the value based on certain properties such as picklist, date etc
							if (dynamicModel.Type == pn.EntityName)
							{
								propertyValue = FormatValue(pn, propertyValue);
							}

							// The value is quoted, e.g. Depth ('1.50').
							outputFields.Add(propName + " (" + "'" + propertyValue + "'" + ")");
						}
						else
						{
							outputFields.Add(propName + " (Empty)");
						}
					}
				}
			}

			// The list is reversed before joining, so the last field collected comes first. A
			// referenced record's description is one entry, so its own order is kept. Example: A,
			// a reference R, then B gives "B (...), <R>, A (...)".
			outputFields.Reverse();


			return string.Join(", ", outputFields.ToArray());
		}

		/// <summary>
		/// Formats a value according to the data type and display format of the property.
		/// Picklist values are replaced by the text of the picklist entry.
		/// </summary>
		/// <returns>The formatted value</returns>
		public static object FormatValue(PropertyDefinition propertyDefinition, object value)
		{
			if (value != null)
			{
				// Types other than numerics and picklists are returned as given.
				switch (propertyDefinition.Type)
				{
					case DataType.Decimal:
					case DataType.Integer:
						if (string.IsNullOrWhiteSpace(propertyDefinition.DisplayFormat))
							value = string.Format("{0}", value);
						else
							value = string.Format(string.Format("{{0:{0}}}", propertyDefinition.DisplayFormat), value);
						break;
					case DataType.PickList:
						//find the picklist
						PickList pickList = ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition).FirstOrDefault(x => Equals(x.Id, value));
						if (pickList != null)
							value = pickList.Value;
						break;
				}
			}

			return value;
		}
		#region CPM Source Object Model

		/// <summary>
		/// Gets a list of enterable property definitions by units.
		/// </summary>
		/// <param name="unit">The unit to find.</param>
		/// <returns>A collection of properties (attributes) associated with a unit</returns>
		public List<PropertyDefinition> GetPropertiesByUnit(PickList unit)
		{
			List<PropertyDefinition> unitProperties = new List<PropertyDefinition>();

			foreach (HierarchyEntityDefinition e in _entities)
			{
				// unit must not be null, since its Id is read for every property.
				unitProperties.AddRange(e._properties.FindAll((PropertyDefinition p) => p.uui_unitDefinition == unit.Id));
			}
			return unitProperties;
		}

		/// <summary>
		/// Find all properties by display type
		/// </summary>
		/// <param name="displayType">The <see cref="DisplayType"/></param>
		/// <returns>A list of properties (attributes) that have a specif type</returns>
		public List<PropertyDefinition> GetPropertiesByDisplayType(DisplayType displayType)
		{
			List<PropertyDefinition> properites = new List<PropertyDefinition>();
			foreach (HierarchyEntityDefinition e in _entities)
			{
                // Static entities are skipped here, though GetPropertiesByUnit includes them.
                if (!e.Entity.IsStatic)
					properites.AddRange(e._properties.FindAll((PropertyDefinition p) => p.DisplayType == displayType));
			}
			return properites;
		}

		/// <summary>
		/// Gets the first property having IsTopDepth (this returns a single property or none) and belongs to the specified entity
		/// </summary>
		/// <param name="entity">The entity to find a property from</param>
		/// <returns>A property (attribute)</returns>
		public PropertyDefinition GetTopDepthProperty(IEntityDefinition entity)
		{
			// This searches the model-wide property list. If several properties of the entity are
			// flagged, the first one wins.
			return _properties.FirstOrDefault((PropertyDefinition p) => p.EntityName == entity.EntityName && p.IsTopDepth);
		}

		/// <summary>
		/// Gets the first property having IsBaseDepth (this returns a single property or none) and belongs to the specified entity
		/// </summary>
		/// <param name="entity">The entity to find a property from</param>
		/// <returns>A property (attribute)</returns>
		public PropertyDefinition GetBaseDepthProperty(IEntityDefinition entity)
		{
			return _properties.FirstOrDefault((PropertyDefinition p) => p.EntityName == entity.EntityName && p.IsBaseDepth);
		}

		/// <summary>
		/// Gets all properties having IsDepth that belong to the specified entity
		/// </summary>
		/// <param name="entity">The entity to find the properties from</param>
		/// <returns>A list of properties (attributes)</returns>
		public List<PropertyDefinition> GetDepthProperties(IEntityDefinition entity)
		{
			List<PropertyDefinition> props = new List<PropertyDefinition>();

			// The entity must be one of this model's entities. Otherwise Find returns null and the
			// next line throws.
			HierarchyEntityDefinition editEntity = _entities.Find(m => m.EntityName == entity.EntityName);
			props.AddRange(editEntity._properties.FindAll(p => p.IsDepth));
			return props;
		}

		/// <summary>
		/// Gets the first property having IsDepthJoin (this returns a single property or none) and belongs to the specified entity
		/// </summary>
		/// <param name="entity">The entity to find a property from</param>
		/// <returns>A property (attribute)</returns>
		public PropertyDefinition GetDepthJoinProperty(IEntityDefinition entity)
		{
			return GetPropertiesForEntity(entity).FirstOrDefault((PropertyDefinition p) => p.IsDepthJoin);
		}

		public List<EntityDefinition> GetDepthJoinEntities()
		{
			// An entity qualifies if any one of its properties is a depth join.
			IEnumerable<HierarchyEntityDefinition> depthJoinEntities = _entities.Where(e => e.Properties.Count(p => p.IsDepthJoin) > 0);

			List<EntityDefinition> entities = new List<EntityDefinition>();

			foreach (var e in depthJoinEntities)
			{
				entities.Add(e.Entity);
			}
			return entities;
		}

		public List<PropertyDefinition> GetDepthJoinProperties()
		{
			IEnumerable<HierarchyEntityDefinition> depthJoinEntities = _entities.Where(e => e.Properties.Count(p => p.IsDepthJoin) > 0);

			List<PropertyDefinition> props = new List<PropertyDefinition>();

			foreach (var e in depthJoinEntities)
			{
				props.AddRange(e.Properties.Where(p => p.IsDepthJoin));
			}
			return props;
		}


		/// <summary>
		/// This property filter.
		/// Adds property based on filter criteria
		/// </summary>
		/// <param name="entity">The entity to find a property from</param>
		/// <param name="dataType">The <see cref="DataType"/></param>
		/// <returns>A property (attribute)</returns>
		public List<PropertyDefinition> GetPropertiesByType(IEntityDefinition entity, DataType dataType)
		{
			List<PropertyDefinition> propertiesByType = new List<PropertyDefinition>();
			//Get the entity definition by its name
			HierarchyEntityDefinition entityDefinition = _entities.Find(m => m.EntityName == entity.EntityName);

			//Add a list of properties filtered by DataType 
			propertiesByType.AddRange(entityDefinition._properties.FindAll(p => p.Type == dataType));
			return propertiesByType;
		}

		/// <summary>
		/// This property filter.
		/// Adds property based on filter criteria
		/// </summary>
		/// <returns>A property (attribute) that is numeric</returns>
		public List<PropertyDefinition> GetNumericProperties(IEntityDefinition entity)
		{
			List<PropertyDefinition> forEntity = new List<PropertyDefinition>();

			HierarchyEntityDefinition xmlEntity = _entities.Find(m => m.EntityName == entity.EntityName);

			// Only Decimal and Int count as numeric here. Double, Float and Long are not included,
			// unlike in FormatValue.
			forEntity.AddRange(xmlEntity._properties.FindAll(p => p.Type == DataType.Decimal || p.Type == DataType.Integer));

			return forEntity;

		}
		#endregion CPM Source Object Model
        [Serializable]
        private class RouteComparer : EqualityComparer<Tuple<IEntityDefinition, IEntityDefinition>>
        {
            public override bool Equals(Tuple<IEntityDefinition, IEntityDefinition> x, Tuple<IEntityDefinition, IEntityDefinition> y)
            {
                return x.Item1.EntityName == y.Item1.EntityName && x.Item2.EntityName == y.Item2.EntityName;
            }
            public override int GetHashCode(Tuple<IEntityDefinition, IEntityDefinition> obj)
            {
                // The sum is symmetric, so (A,B) and (B,A) share a hash code. Equals still tells
                // them apart because order matters there.
                return obj.Item1.EntityName.GetHashCode() + obj.Item2.EntityName.GetHashCode();
            }
        }

		/// <summary>
		/// Asserts that both entity definitions have the same entity name.
		/// </summary>
		/// <param name="iEntityDefinition"></param>
		/// <param name="otherIEntityDefinition"></param>
		/// <returns></returns>
		public static bool AssertAreTheSameIEntityDefinition(IEntityDefinition iEntityDefinition, IEntityDefinition otherIEntityDefinition)
		{
			// The comparison is ordinal and case-sensitive. The method either returns true or
			// throws; it never returns false.
			if (!string.Equals(iEntityDefinition.EntityName, otherIEntityDefinition.EntityName))
			{
				throw new ModelCPMException(ModelCPMException.ErrorType.DontRelate, "Attempting to access a property that does not exist on the specified entity" + Environment.NewLine + "PropertyDefinition.EntityName and DynamicModel.Type do not match.");
			}
			return true;
		}

        public static bool IsIdentifier(IPropertyDefinition iPropertyDefinition)
        {
			// Only the exact, case-sensitive name "Id" counts.
			return string.Equals(iPropertyDefinition.PropertyName, "Id");
        }

        /// <summary>
        /// Deserialization does not run constructors or field initialisers, so both caches are
        /// recreated empty here.
        /// </summary>
        [OnDeserialized()]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            _gridDefinitionCache = new Dictionary<Guid, IList<GridDefinition>>();
            _formDefinitionCache = new Dictionary<Guid, IList<FormDefinition>>();
        }

        public void Dispose()
        {
            if (this.BulkImport)
            {
                this.BulkImport = false;
            }
            // After disposal the model has no entities, and lookups by entity name find nothing.
            _entities.Clear();
        }
    }
}

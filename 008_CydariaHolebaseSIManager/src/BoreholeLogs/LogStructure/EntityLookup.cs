using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    ///// <summary>
    ///// The sole purpose for this class is to keep track of the indexes of values in the result of the inside query
    ///// </summary>
    public class EntityLookup
    {
        /// <summary>
        /// Gets or sets the entity index.
        /// </summary>
        /// <value>
        /// The entity index.
        /// </value>
        public int EntityIndex { get; set; } = -1;


        private Dictionary<LogProperty, int> _properties = new Dictionary<LogProperty, int>();
        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>
        /// The properties - Key is the log property, Value is index of that property in the distinct collection
        /// </value>
        public Dictionary<LogProperty, int> Properties { get { return _properties; } }
        /// <summary>
        /// Gets and sets the filtered collection for this entity lookup.
        /// </summary>
        public FilteredCollection FilteredCollection { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is filtered.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is filtered; otherwise, <c>false</c>.
        /// </value>
        public bool IsFiltered
        {
            get
            {
                return FilteredCollection != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is grouped.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is grouped; otherwise, <c>false</c>.
        /// </value>
        public bool IsGrouped
        {
            get
            {
                return FilteredCollection != null && FilteredCollection.GroupedBy != null;
            }
        }

        /// <summary>
        /// Gets the property index.
        /// </summary>
        /// <param name="property">The property name.</param>
        /// <returns></returns>
        public int GetPropertyIndex(AliasEntityProperty property)
        {
            return _properties[new LogProperty(property)];
        }

        /// <summary>
        /// Gets the property index.
        /// </summary>
        /// <param name="property">The log property.</param>
        /// <returns></returns>
        public int GetPropertyIndex(LogProperty property)
        {
            return _properties[property];
        }


        /// <summary>
        /// Gets the property index.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public int GetPropertyIndex(string property)
        {
            var prop = _properties.FirstOrDefault(x => x.Key.PropertySource.Equals(property)).Key;
            return _properties[prop];
        }
        /// <summary>
        /// Adds the property if it was not added.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public bool AddProperty(LogProperty property)
        {
            bool added = false;
            if (!string.IsNullOrEmpty(property?.Property) && !_properties.ContainsKey(property))
            {
                _properties.Add(property, _properties.Count);
                added = true;
            }
            return added;
        }
        /// <summary>
        /// Adds the property if it was not added.
        /// </summary>
        /// <param name="entity">The entity </param>
        /// <param name="property">The property name.</param>
        /// <param name="alias">The alias.</param>
        /// <returns></returns>
        public bool AddProperty(string entity, string property, string alias = null)
        {
            bool added = false;
            if (!string.IsNullOrEmpty(property))
            {
                var prop = new LogProperty(entity, property, alias);
                if (entity != null && property != null && !_properties.ContainsKey(prop))
                {
                    _properties.Add(prop, _properties.Count);
                    added = true;
                }
            }

            return added;
        }

        /// <summary>
        /// Gets the name of the entity if the lookup is filtered it will return the name of filtered entity (group name)
        /// </summary>
        /// <param name="potentialEntityName">Name of the potential entity.</param>
        /// <returns></returns>
        public string GetEntityName(string potentialEntityName)
        {
            return FilteredCollection == null ? potentialEntityName : FilteredCollection.Entity;
        }

        /// <summary>
        /// Clones the Lookup, this is done when we need a lookup to return to the parent instead of the current one when another nested section gets processed
        /// </summary>
        /// <returns></returns>
        public EntityLookup Clone()
        {
            return new EntityLookup()
            {
                _properties = new Dictionary<LogProperty, int>(this._properties)
            };
        }


    }
}

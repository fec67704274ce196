/*
 * Names a property of an entity under an alias. It is built from a source string that may carry a
 * value part after a dot. Equality and hashing use the alias, the entity and the unsplit source
 * string. GetPropertyDefinition resolves the property through the service locator's model, using
 * the entity and the part before the dot.
 */
using System;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties
{
    public class LogProperty
    {
        private string _alias;
        private string _entity;
        private string _property;
        // needed since some attributes are enum and can have values of property and property.value
        private string _propertyValue;
        private string _propertySource;

        public string Alias { get { return _alias; } }
        public string Entity { get { return _entity; } }
        public string Property { get { return _property; } }
        public string PropertyValue { get { return _propertyValue; } }
        public string PropertySource { get { return _propertySource; } }

        /// <summary>
        /// The AliasEntityProperty supplies all three parts; a null alias falls back to the entity
        /// name.
        /// </summary>
        public LogProperty(AliasEntityProperty aep) : this(aep.Entity, aep.Property, aep.Alias) { }

        /// <summary>
        /// The property is split on dots. "Type.Value" gives Property "Type", PropertyValue "Value"
        /// and PropertySource "Type.Value". "Depth" leaves PropertyValue null. A third segment
        /// appears only in PropertySource.
        /// </summary>
        public LogProperty(string entity, string property, string alias=null)
        {
            _alias = alias ?? entity;
            _entity = entity;
            _propertySource = property;
            string[] property_ = property.Split('.');
            _property = property_[0];
            if (property_.Length > 1)
            {
                _propertyValue = property_[1];
            }
        }

        /// <summary>
        /// Only the part before the dot is used, so "Type" and "Type.Value" resolve to the same
        /// definition.
        /// </summary>
        public PropertyDefinition GetPropertyDefinition()
        {
            return ServiceLocator.CPM.Model.GetProperty(Entity, Property);
        }

        /// <summary>
        /// Leaves out both the alias and the value part, e.g. "Sample.Type" for the source
        /// "Type.Value".
        /// </summary>
        public string GetEntityPropertyDisplay()
        {
            return $"{Entity}.{Property}";
        }

        /// <summary>
        /// The full source string is compared, so "Type" and "Type.Value" on the same entity are
        /// not equal. GetHashCode uses the same three values, so equal objects hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as LogProperty;
            return other != null
                && string.Equals(Alias, other.Alias)
                && string.Equals(Entity, other.Entity)
                && string.Equals(PropertySource, other.PropertySource);
        }
        public override int GetHashCode()
        {
            return new { Alias, Entity, PropertySource }.GetHashCode();
        }
        public override string ToString()
        {
            return $"{Alias}.{Entity}.{PropertySource}";
        }
    }
}

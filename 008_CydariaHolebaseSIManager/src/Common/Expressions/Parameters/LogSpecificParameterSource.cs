/*
 * Parameter source that only validates aggregate parameters such as Aggregate.Entity.Property or
 * AggregateAll.Entity.Property, resolving the entity through the alias table; GetValue logs each
 * call at debug level and returns an empty array.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters
{
    public class LogSpecificParameterSource : AliasTableSource, IParameterSource
    {
        /// <summary>
        /// Positions of the parts in a dotted parameter: aggregate keyword, entity, property.
        /// </summary>
        private const byte INDEX_TYPE = 0;
        private const byte INDEX_ENTITY = 1;
        private const byte INDEX_PROPERTY = 2;

        public LogSpecificParameterSource(Dictionary<string, string> entityAliasTable = null) : base(entityAliasTable) {}

        /// <summary>
        /// Check if Parameter is available
        /// </summary>
        /// <param name="parameter">Value in Format 'Aggregate.Entity.Property'</param>
        public bool IsParameterAvailable(string parameter)
        {
            Log.Debug("LogSpecificParameterSource IsParameterAvailable " + parameter);
            if (parameter != null)
            {
                var exploded = parameter.Split('.');
                int count = exploded.Length;
                switch (count)
                {
                    // Two parts need an aggregate keyword and a non-blank second part, which is
                    // not checked against the model.
                    case 2:
                        return IsAggregate(exploded[0]) && exploded[1].Trim().Length > 0;
                    case 3:
                        string entityCandidate = GetUsableValue(exploded[1]);
                        string propertyCandidate = exploded[2];
                        bool valid = IsAggregate(exploded[INDEX_TYPE]) && IsEntityAvailable(entityCandidate) && IsPropertyAvailable(entityCandidate, propertyCandidate);
                        if (!valid)
                        {
                            // When the model check fails, a property of Description or Value is
                            // accepted whatever the first two parts are, so "Foo.Bar.Value"
                            // passes.
                            valid = propertyCandidate.Equals("Description") || propertyCandidate.Equals("Value");
                        }

                        return valid;
                    default:
                        return false;
                }
            }

            // A null parameter counts as available.
            return true;
        }

        public object GetValue(string parameter)
        {
            Log.Debug("LogSpecificParameterSource GetValue " + parameter);
            // Every parameter yields a new empty object array, never a computed value.
            return new object[] { };
        }

        private bool IsAggregate(string initialElement)
        {
            // The comparison is ordinal and case-sensitive, so "aggregate" is rejected.
            return string.Equals(initialElement, "Aggregate") || string.Equals(initialElement, "AggregateAll");
        }

        private bool IsEntityAvailable(string name)
        {
            return name != null && ServiceLocator.CPM.Model.GetEntity(GetUsableValue(name)) != null;
        }

        private bool IsPropertyAvailable(string entity, string property)
        {
            return ServiceLocator.CPM.Model.GetProperty(GetUsableValue(entity), property) != null;
        }
    }
}

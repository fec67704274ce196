/*
 * For each mapped property, chooses between a shared NHibernate no-op accessor and a
 * DynamicModelAccessor, and returns that getter and setter whatever class or name is asked for.
 */
using System;
using System.Linq;
using Cydaria.HolebaseSI.Model.Dynamic.Metadata;
using NHibernate.Mapping;
using NHibernate.Properties;

namespace Cydaria.HolebaseSI.Model.Dynamic
{

    internal sealed class DynamicModelPropertyAccessor : IPropertyAccessor
    {
        /// <summary>
        /// A property is skipped when its accessor name is noop or none, or when its kind falls
        /// within the QueryReferences flags.
        /// </summary>
        static readonly Func<Property, bool>[] NOOP_PROPERTIES =
        {
                    x => x.PropertyAccessorName.Equals("noop") || x.PropertyAccessorName.Equals("none")
            ,
                            x => PropertyTypes.QueryReferences.HasFlag(NHibernateHelpers.GetPropertyType(x))
        };

        /// <summary>
        /// Created the first time it is needed and reused for every later skipped property.
        /// </summary>
        static NoopAccessor NOOP_ACCESSOR = null;


        private readonly IGetter _iGetter;
        private readonly ISetter _iSetter;
        public DynamicModelPropertyAccessor(Property property)
        {
            // We need to ignore Core query references as it is not something that we can currently support.
            // the "noop" accessor is also ignored.
           if(NOOP_PROPERTIES.Any(x=>x(property)))
            {
                if(NOOP_ACCESSOR == null)
                {
                    NOOP_ACCESSOR = new NoopAccessor();
                }
                _iGetter =  NOOP_ACCESSOR.GetGetter(null, null);
                _iSetter =  NOOP_ACCESSOR.GetSetter(null, null);
            }
            else
            {
                var accessor = new DynamicModelAccessor(property);
                _iGetter = accessor;
                _iSetter = accessor;
            }
        }

        /// <summary>
        /// False, because values live in the model's dictionary rather than in CLR properties.
        /// </summary>
        public bool CanAccessThroughReflectionOptimizer => false;

        public IGetter GetGetter(Type theClass, string propertyName)
        {
            return _iGetter;
        }

        public ISetter GetSetter(Type theClass, string propertyName)
        {
            return _iSetter;
        }
    }
}

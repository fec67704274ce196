/*
 * Sorts a mapped NHibernate property into the kinds the dynamic accessors switch on: Id by name,
 * Guid-returning scalar columns as references, other scalars as properties, and associations or
 * collections as query references.
 */
using System;
using Cydaria.HolebaseSI.Model.Dynamic.Metadata;
using NHibernate.Mapping;

namespace Cydaria.HolebaseSI.Model.Dynamic
{
    public static class NHibernateHelpers
    {
        public static PropertyTypes GetPropertyType(Property property)
        {
            // Constant true, so every branch returns a Core kind and the Custom kinds never come
            // from here.
            const bool IS_CORE_ENTITY = true;
            
            if (property.Name.Equals("Id"))
            {
                return PropertyTypes.Id;
            }
            
            if (!property.Type.IsAssociationType && !property.Type.IsCollectionType)
            {
                if (property.Type.ReturnedClass == typeof(Guid))
                {
                    return IS_CORE_ENTITY ? PropertyTypes.CoreReferences : PropertyTypes.CustomReferences;
                }
                return IS_CORE_ENTITY ? PropertyTypes.CoreProperties : PropertyTypes.CustomProperties;
            }

            return IS_CORE_ENTITY ? PropertyTypes.CoreQueryReferences : PropertyTypes.CustomQueryReferences;
        }
    }
}

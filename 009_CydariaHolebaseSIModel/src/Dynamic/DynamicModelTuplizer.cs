/*
 * NHibernate tuplizer that maps entities onto DynamicModel in map entity mode. For each mapped
 * property it builds a new DynamicModelPropertyAccessor and takes its getter or setter. The
 * instantiator creates DynamicModel objects for the mapped entity name, and no proxy factory is
 * built.
 */
using System;
using NHibernate;
using NHibernate.Mapping;
using NHibernate.Properties;
using NHibernate.Proxy;
using NHibernate.Tuple.Entity;

namespace Cydaria.HolebaseSI.Model.Dynamic
{
	internal sealed class DynamicModelTuplizer : AbstractEntityTuplizer
    {
        public DynamicModelTuplizer(EntityMetamodel entityMetamodel, PersistentClass persistentClass)
            : base(entityMetamodel, persistentClass)
        {
            Instantiator = BuildInstantiator(persistentClass);
        }

        public override Type ConcreteProxyClass { get { return typeof (DynamicModel); } }
        public override bool IsInstrumented { get { return false; } }
        public override Type MappedClass { get { return typeof (DynamicModel); } }
        public override EntityMode EntityMode { get { return EntityMode.Map; } }

        protected override IGetter BuildPropertyGetter(Property mappedProperty, PersistentClass mappedEntity)
        {
            // The getter and setter for one property come from separate accessor instances, each
            // of which sorts the property on its own.
            return BuildPropertyAccessor(mappedProperty).GetGetter(null, mappedProperty.Name);
        }

        IPropertyAccessor BuildPropertyAccessor(Property property)
        {
            return new DynamicModelPropertyAccessor(property);
        }
        
        protected override ISetter BuildPropertySetter(Property mappedProperty, PersistentClass mappedEntity)
        {
            return BuildPropertyAccessor(mappedProperty).GetSetter(null, mappedProperty.Name);
        }

        protected override NHibernate.Tuple.IInstantiator BuildInstantiator(PersistentClass mappingInfo)
        {
            return new DynamicModelInstantiator(mappingInfo);
        }

        protected override IProxyFactory BuildProxyFactory(PersistentClass mappingInfo, IGetter idGetter,
            ISetter idSetter)
        {
            // No proxy factory is created, while ConcreteProxyClass still reports DynamicModel
            // itself.
            return null;
        }
    }
}

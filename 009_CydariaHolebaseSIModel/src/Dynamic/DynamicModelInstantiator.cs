/*
 * Creates DynamicModel instances for one mapped entity name and tells NHibernate which objects
 * belong to it. The constructor collects the entity's own name plus every subclass name.
 * IsInstance accepts a model whose type is empty or in that set, and accepts any DynamicModel when
 * the mapping has no entity name.
 */
using System;
using System.Collections.Generic;
using NHibernate.Mapping;

namespace Cydaria.HolebaseSI.Model.Dynamic
{
    internal sealed class DynamicModelInstantiator : NHibernate.Tuple.IInstantiator
    {
		readonly string _type = string.Empty;
        readonly HashSet<string> _isInstanceEntityNames = new HashSet<string>();
		
		public DynamicModelInstantiator(PersistentClass persistentClass)
        {
            _type = persistentClass.EntityName;
            _isInstanceEntityNames.Add(_type);
            if (persistentClass.HasSubclasses)
            {
                foreach (var subclass in persistentClass.SubclassClosureIterator)
                {
                    _isInstanceEntityNames.Add(subclass.EntityName);
                }
            }
        }

        public object Instantiate()
        {
			return new DynamicModel(_type);
        }

        public object Instantiate(object id)
        {
            // The id must be a boxed Guid; anything else throws InvalidCastException.
            return new DynamicModel(_type, (Guid)id);
        }
        
        public bool IsInstance(object obj)
        {
            var entity = obj as DynamicModel;
            if (entity == null) 
			{
				return false;
			}

            if (string.IsNullOrEmpty(_type))
            {
                return true;
            }

			return string.IsNullOrEmpty(entity.Type) || _isInstanceEntityNames.Contains(entity.Type);
        }
    }
}

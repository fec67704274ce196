/*
 * Holds a tree of search conditions: child groups and filters joined by one operator, AND by
 * default, with Or as the inverse view of the same flag. ToString renders the tree as SQL-like
 * text, and Clone copies the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common.Searching;
namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    [Serializable]
    [DataContract(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.Common.Searching")]
    public class FilterGroup : Entity
    {
        /// <summary>
        /// One flag backs both And and Or, so setting either one changes the other.
        /// </summary>
        private bool _and = true;
        
        public FilterGroup()
        {
            FilterGroups = new List<FilterGroup>();
            Filters = new List<Filter>();
        }

        [DataMember]
        public virtual bool And
        {
            get
            {
                return _and;
            }
            set
            {
                _and = value;
            }
        }

        /// <summary>
        /// Not a data member; its state travels through And.
        /// </summary>
        public virtual bool Or
        {
            get
            {
                return !_and;
            }
            set
            {
                _and = !value;
            }
        }

        [DataMember]
        public virtual IList<FilterGroup> FilterGroups { get; protected set; }
        
        [DataMember]
        public virtual IList<Filter> Filters { get; protected set; }

        public virtual int Count
        {
            get
            {
                return FilterGroups.Count + Filters.Count;
            }
        }

        public virtual void Clear()
        {
            FilterGroups.Clear();
            Filters.Clear();
        }

        public override string ToString()
        {
            var sqlFilters = string.Empty;

            // An empty group renders as an empty string. As a child, it still counts toward its
            // parent's joiners.
            if (Count > 0 )
            {
                // Brackets appear whenever there is more than one member, so a nested group keeps
                // its own operator precedence.
                bool useParentheses = FilterGroups.Count + Filters.Count > 1;

                var andOrString = _and ? " AND " : " OR ";
                if (useParentheses)
                    sqlFilters += "(";

                // first becomes true after the first item, so the operator is written only between
                // items.
                bool first = false;
                // Child groups always come before filters. For example, an OR group with child
                // group G and filters A and B renders as "(G OR A OR B)", and a group holding only
                // A renders as A with no brackets.
                foreach (var item in FilterGroups.Cast<Object>().Concat(Filters.Cast<Object>())) 
                {
                    if (first)
                        sqlFilters += andOrString;
                    sqlFilters += item.ToString();
                    first = true;
                }
                if (useParentheses)
                    sqlFilters += ")";
            }

            return sqlFilters;
        }

        /// <summary>
        /// Each child group and filter is cloned recursively, so the copy shares no lists with the
        /// source. Id is not copied.
        /// </summary>
        public override object Clone()
        {
            var filterGroup = new FilterGroup();
            
            filterGroup.And = And;

            foreach (var child in FilterGroups)
            {
                filterGroup.FilterGroups.Add( child.Clone() as FilterGroup );
            }

            foreach (var child in Filters)
            {
                filterGroup.Filters.Add( child.Clone() as Filter );
            }

            return filterGroup;
        }

        /// <summary>
        /// Same as a new group, with the given Id assigned.
        /// </summary>
        public static FilterGroup CreateFilterGroup(Guid id)
        {
            return new FilterGroup { Id = id };
        }

    }
}

using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI.Web.Model.Query.Searching
{
    /// <summary>
    /// A search over one entity: filters, a prefilter, groupings, orderings and paging. The
    /// groups and lists exist from construction, so they can be filled in place.
    /// </summary>
    public class SearchDefinition
    {
        public SearchDefinition()
        {
            FilterGroup = new FilterGroup();
            PrefilterGroup = new FilterGroup();
            Groupings = new List<Grouping>();
            Orderings = new List<Ordering>();
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string EntityName { get; set; }

        public bool IsPublic { get; set; }

        public Guid? Project { get; set; }

        public Guid? Owner { get; set; }

        public FilterGroup FilterGroup { get; set; }

        public FilterGroup PrefilterGroup { get; set; }

        public List<Grouping> Groupings { get; set; }

        public List<Ordering> Orderings { get; set; }

        public int? Skip { get; set; }

        public int? Take { get; set; }
    }

    public class FilterGroup
    {
        public FilterGroup()
        {
            Filters = new List<Filter>();
            FilterGroups = new List<FilterGroup>();
        }

        public Guid Id { get; set; }

        /// <summary>
        /// True when every filter and subgroup must match, false when any one is enough.
        /// </summary>
        public bool And { get; set; }

        public List<Filter> Filters { get; set; }

        public List<FilterGroup> FilterGroups { get; set; }
    }

    public class Filter
    {
        public Guid Id { get; set; }

        public string Entity { get; set; }

        public string Property { get; set; }

        public Operator Operator { get; set; }

        public object Value { get; set; }
    }

    public class Grouping
    {
        public Guid Id { get; set; }

        public string Entity { get; set; }

        public string Property { get; set; }

        public Aggregate Aggregate { get; set; }
    }

    public class Ordering
    {
        public Guid Id { get; set; }

        public string Entity { get; set; }

        public string Property { get; set; }

        public bool Ascending { get; set; }
    }
}

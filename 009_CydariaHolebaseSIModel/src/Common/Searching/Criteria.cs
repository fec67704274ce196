/*
 * Describes a search query and its result. Criteria wraps a SearchDefinition and sets defaults
 * that choose which parts to compute: data on, counts off, and inner joins. Projected columns are
 * collected in a ProjectionSet, which drops duplicates with the same entity, property and
 * pick-list treatment. CriteriaResult carries the aliases, the rows and the optional counts back
 * to the caller.
 */
namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Persistance;

    [Serializable]
    public sealed class ProjectionSet : HashSet<Projection>
    {
        public ProjectionSet() : base(EQUALITY_COMPARER)
        {
        }

        /// <summary>
        /// The comparer ignores TransformerAlias. Two projections of the same property with
        /// different aliases therefore count as one, and the second Add returns false.
        /// </summary>
        private static readonly EqualityComparer EQUALITY_COMPARER = new EqualityComparer();

        private sealed class EqualityComparer : IEqualityComparer<Projection>
        {
            #region Implementation of IEqualityComparer<in Projection>

            bool IEqualityComparer<Projection>.Equals(Projection x, Projection y)
            {
                // Static string.Equals and object.Equals accept nulls, so two projections with
                // null names or no pick-list treatment compare equal.
                return string.Equals(x.EntityName, y.EntityName)
                       && string.Equals(x.PropertyName, y.PropertyName)
                       && Equals(x.TreatPickListAs, y.TreatPickListAs);
            }

            int IEqualityComparer<Projection>.GetHashCode(Projection obj)
            {
                // The anonymous type hashes the same three fields that Equals compares, which
                // keeps hashing consistent with equality.
                return new { obj.EntityName, obj.PropertyName, obj.TreatPickListAs }.GetHashCode();
            }

            #endregion
        }
    }

    public sealed class CriteriaResult<T>
    {
        /// <summary>
        /// The aliases array and the results list are stored as given, so later changes to them by
        /// the caller show through the properties.
        /// </summary>
        public CriteriaResult(string[] aliases, IList<T> results, int? count, int? totalCount)
        {
            Aliases = aliases;
            Results = results;
            Count = count;
            TotalCount = totalCount;
        }

        public string[] Aliases { get; private set; }

        public IList<T> Results { get; private set; }

        public int? Count { get; private set; }

        public int? TotalCount { get; private set; }
    }

    [Serializable]
    public sealed class Projection : IPropertyDefinition
    {
        private readonly string _entityName;

        private readonly string _propertyName;

        private readonly string _transformerAlias;

        private readonly TreatPickListAs? _treatPickListAs;

        /// <summary>
        /// Only the two names are read from iPropertyDefinition, so no reference to it is kept. A
        /// null definition throws when its names are read.
        /// </summary>
        public Projection(IPropertyDefinition iPropertyDefinition, string transformerAlias = null, TreatPickListAs? treatPickListAs = null)
        {
            _entityName = iPropertyDefinition.EntityName;
            _propertyName = iPropertyDefinition.PropertyName;
            _transformerAlias = transformerAlias;
            _treatPickListAs = treatPickListAs;
        }

        public string EntityName
        {
            get { return _entityName; }
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        public string TransformerAlias
        {
            get { return _transformerAlias; }
        }

        public TreatPickListAs? TreatPickListAs
        {
            get { return _treatPickListAs; }
        }
    }

    [Serializable]
    public sealed class Criteria
    {
        public static readonly string GROUP_BY_COUNT_ALIAS = "COUNT";
        public static readonly string RANK_ALIAS = "RANK";

        public Criteria(IEntityDefinition mainEntity) : this(new SearchDefinition(mainEntity))
        {
        }

        public Criteria(SearchDefinition searchDefinition)
        {
            IncludeDataCriteria = true;
            IncludeGroupCount = false;
            IncludeFilteredCountCriteria = false;
            IncludeTotalCountCriteria = false;
            SearchDefinition = searchDefinition;
            // JoinType has a private setter, so every Criteria starts and stays on InnerJoin.
            // Other join types can only be given through OverrideJoinTypes entries.
            JoinType = JoinType.InnerJoin;
            Projections = new ProjectionSet();
            
        }

        public Dictionary<string, JoinType> OverrideJoinTypes
        {
            get
            {
                // Returns the SearchDefinition's own dictionary, so entries added here are shared
                // with the definition.
                return SearchDefinition.OverrideJoinTypes;
            }
        }        

        public bool IncludeDataCriteria { get; set; }
        
        public bool IncludeFilteredCountCriteria { get; set; }

        public bool IncludeGroupCount { get; set; }

        public bool IncludeTotalCountCriteria { get; set; }

        public bool IncludeMainEntityId { get; set; }

        public bool IsIndexedViewQuery
        {
            get
            {
                // Derived from IndexedViewName: any non-null value, even an empty string, makes
                // this true.
                return IndexedViewName != null;
            }
        }

        public string IndexedViewName { get; set; }

        public bool IsDistinct { get; set; }

        public bool IsViewIndexed { get; set; }

        public bool IsCreatingIndexedView { get; set; }

        public JoinType JoinType { get; private set; }

        public ProjectionSet Projections { get; private set; }

        public SearchDefinition SearchDefinition { get; private set; }

        public TreatPickListAs TreatPickListAs { get; set; }

        public IDbTransaction Transaction { get; set; }
    }
}

/*
 * Describes a saved search over one entity: a root filter group, an optional pre-filter group,
 * groupings, orderings, paging values, visibility, owner and project, and per-key join-type
 * overrides, all in a data contract. Clone builds an independent copy. It clones each filter
 * group, grouping and ordering, copies the scalar values and copies the override entries into a
 * new dictionary. Id is not carried over.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Persistance;

namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    [Serializable]
    [DataContract(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.Common.Searching")]
    public class SearchDefinition : Entity, ICloneable, IEntityDefinition
    {
        private FilterGroup _filterGroup;
        private FilterGroup _preFilterGroup;
        /// <summary>
        /// These lists start empty, and their setters are protected, so callers add to them rather
        /// than replace them.
        /// </summary>
        private IList<Grouping> _groupings = new List<Grouping>();
        private IList<Ordering> _orderings = new List<Ordering>();
        
        /// <summary>
        /// Created on the first read of OverrideJoinTypes, which has no setter.
        /// </summary>
        private Dictionary<string, JoinType> _overrideJoinTypes;

        /// <summary>
        /// FirstResult and MaxResults start at 0 and IsPublic at true. The root filter group exists
        /// from the start, while PreFilterGroup stays null.
        /// </summary>
        public SearchDefinition()
        {
            FirstResult = 0;
            MaxResults = 0;
            IsPublic = true;

            FilterGroup = new FilterGroup();
        }

        public SearchDefinition(IEntityDefinition iEntityDefinition)
            : this()
        {
            // A null definition leaves EntityName null instead of throwing.
            if (iEntityDefinition != null)
            {
                EntityName = iEntityDefinition.EntityName;
            }
        }

        [DataMember]
        public virtual string EntityName { get; set; }

        [DataMember]
        public virtual FilterGroup FilterGroup
        {
            get
            {
                return _filterGroup;
            }
            set
            {
                _filterGroup = value;
            }
        }

        [DataMember]
        public virtual int FirstResult { get; set; }

        [DataMember]
        public virtual IList<Grouping> Groupings
        {
            get { return _groupings; }
            protected set { _groupings = value; }
        }

        [DataMember]
        public virtual bool IsPublic { get; set; }

        [DataMember]
        public virtual int MaxResults { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual IList<Ordering> Orderings
        {
            get { return _orderings; }
            protected set { _orderings = value; }
        }

        [DataMember]
        public virtual FilterGroup PreFilterGroup
        {
            get
            {
                return _preFilterGroup;
            }
            set
            {
                _preFilterGroup = value;
            }
        }
        
        [DataMember]
        public virtual Guid? uui_Owner { get; set; }

        [DataMember]
        public virtual Guid? uui_Project { get; set; }

        [DataMember]
        public virtual Dictionary<string, JoinType> OverrideJoinTypes
        {
            get
            {
                // Every read allocates the dictionary if needed, so Clone's loop creates one on
                // both the source and the copy.
                if (_overrideJoinTypes == null)
                    _overrideJoinTypes = new Dictionary<string, JoinType>();
                return _overrideJoinTypes;
            }
        }

        #region ICloneable Members

        public override object Clone()
        {
            // Passing this copies only EntityName; the constructor also gives the copy an empty
            // root group.
            var definition = new SearchDefinition(this);

            // If the source has no root group, the copy keeps that empty group rather than null.
            if (_filterGroup != null)
                definition._filterGroup = _filterGroup.Clone() as FilterGroup;

            definition.FirstResult = FirstResult;

            // Appends to the copy's own fresh lists, which start empty.
            foreach (var child in _groupings)
            {
                definition._groupings.Add( child.Clone() as Grouping );
            }

            definition.IsPublic = IsPublic;
            definition.MaxResults = MaxResults;
            definition.Name = Name;

            foreach (var child in _orderings)
            {
                definition._orderings.Add( child.Clone() as Ordering );
            }

            // A null pre-filter stays null in the copy.
            if (_preFilterGroup != null)
                definition._preFilterGroup = _preFilterGroup.Clone() as FilterGroup;

            definition.uui_Owner = uui_Owner;
            definition.uui_Project = uui_Project;

            // Keys are added into the copy's own dictionary, so adding or removing keys in one
            // does not affect the other.
            foreach (var key in OverrideJoinTypes.Keys)
            {
                definition.OverrideJoinTypes.Add(key, OverrideJoinTypes[key]);
            }
            return definition;
        }

        #endregion ICloneable Members

        /// <summary>
        /// Same as a new definition, with the given Id assigned.
        /// </summary>
        public static SearchDefinition CreateSearchDefinition(Guid id)
        {
            return new SearchDefinition { Id = id };
        }
    }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cydaria.HolebaseSI.Model.Common.Searching;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// Pairs a value column with the aggregate applied to it, for multi-value extraction.
    /// </summary>
    [DataContract]
    public class AggregatedPropertyDefinition
    {
        /// <summary>
        /// The property definition
        /// </summary>
        [DataMember]
        public PropertyDefinition PropertyDefinition { get; set; }

        /// <summary>
        /// The function
        /// </summary>
        [DataMember]
        public Aggregate Function { get; set; }
    }

    /// <summary>
    /// XYZ Options
    /// </summary>
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.XYZ")]
    public class XYZOptions
    {
        private EntityDefinition _mainEntity;
        private SearchDefinition _searchDefinition;
        
        /// <summary>
        /// The Main Entity Definition
        /// </summary>
        [DataMember]
        public EntityDefinition MainEntity
        {
            get { return _mainEntity; }
            private set{_mainEntity = value; }
        }

        /// <summary>
        /// The User Defined Search Definition
        /// </summary>
        [DataMember(Order = 1)]
        public SearchDefinition SearchDefinition
        {
            get { return _searchDefinition;}
            // Setting the search definition also replaces MainEntity. Null clears MainEntity, and
            // any other value rebuilds it from EntityName.
            set
            {
                _searchDefinition = value; 
                //Derive the main entity from the search definition
                if (_searchDefinition != null)
                {
                    _mainEntity = new EntityDefinition(_searchDefinition.EntityName);
                }
                else
                {
                    _mainEntity = null;
                }
            }
        }
        
        /// <summary>
        /// The X column
        /// </summary>
        [DataMember]
        public PropertyDefinition XColumn { get; set; }

        /// <summary>
        /// The Y column
        /// </summary>
        [DataMember]
        public PropertyDefinition YColumn { get; set; }

        /// <summary>
        /// The Z column
        /// </summary>
        [DataMember]
        public PropertyDefinition ZColumn { get; set; }

        /// <summary>
        /// The secondary Z column. Will Be Null If z is the mid point
        /// </summary>
        [DataMember]
        public PropertyDefinition SecondaryZColumn { get; set; }

        /// <summary>
        /// The single value column. This is Null for MV Results.
        /// </summary>
        [DataMember]
        public PropertyDefinition VColumn { get; set; }

        /// <summary>
        /// List of Columns. This is Null for Single value Results.
        /// </summary>
        [DataMember]
        public List<AggregatedPropertyDefinition> VColumns { get; set; }

        /// <summary>
        /// The function
        /// </summary>
        [DataMember]
        public Aggregate Function { get; set; }

        /// <summary>
        /// The secondary function
        /// </summary>
        [DataMember]
        public Aggregate SecondaryFunction { get; set; }

        /// <summary>
        /// Whether depths are used in the calculation
        /// </summary>
        [DataMember]
        public bool IsDepth { get; set; }

        /// <summary>
        /// The location filters used
        /// </summary>
        [DataMember]
        public FilterGroup LocationFilters { get; set; }

        /// <summary>
        /// Whether to ignore the location filters. Needed for serialisation.
        /// </summary>
        [DataMember]
        public bool IgnoreLocationsFilter { get; set; }
    }
}

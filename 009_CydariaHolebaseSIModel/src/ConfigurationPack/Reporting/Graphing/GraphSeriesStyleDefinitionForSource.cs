using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing
{
    /// <summary>
    /// Helper class used by GenericApiWebService to return the Style and the Source of the style
    /// </summary>
    public class GraphSeriesStyleDefinitionForSource:GraphSeriesStyleDefinition
    {
        /// <summary>
        /// Id of the source this style was returned for.
        /// </summary>
        public Guid Source { get; set; }
    }
}

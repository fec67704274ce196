/*
 * Lightweight pair of an optional Id and a Name for a graph series style.
 */
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing
{
    public class BasicGraphSeriesStyle
    {
        public Guid? Id { get; set; }
        
        public string Name { get; set; }
    }
}

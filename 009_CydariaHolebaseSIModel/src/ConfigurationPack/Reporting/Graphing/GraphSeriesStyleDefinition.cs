/*
 * Serializable style for drawing one graph series. It holds a name, three RGB colour triples
 * stored as bytes for the line, marker fill and marker outline, a line pattern and a marker style.
 * The constructor gives every one of these a known default, and Name is the only key property.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing
{
    /// <summary>
    /// This entity defines the merics used for drawing a series in a graph.  Adding a new GraphSeries will call a new definition to be created
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing")]
    public class GraphSeriesStyleDefinition : CPMEntity
    {
        /// <summary>
        /// Default name is empty, so ToString on a newly constructed style returns an empty string
        /// rather than null.
        /// </summary>
        private static readonly string DEFAULT_NAME = string.Empty;
        private const int DEFAULT_MARKER_STYLE = -4105;

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual byte LineColourRed { get; set; }
        [DataMember]
        public virtual byte LineColourGreen { get; set; }
        [DataMember]
        public virtual byte LineColourBlue { get; set; }
        [DataMember]
        public virtual byte MarkerFillRed { get; set; }
        [DataMember]
        public virtual byte MarkerFillGreen { get; set; }
        [DataMember]
        public virtual byte MarkerFillBlue { get; set; }
        [DataMember]
        public virtual byte MarkerOutlineRed { get; set; }
        [DataMember]
        public virtual byte MarkerOutlineGreen { get; set; }
        [DataMember]
        public virtual byte MarkerOutlineBlue { get; set; }

        [DataMember]
        public virtual LinePattern LinePattern { get; set; }

        [DataMember]
        public virtual MarkerStyle MarkerStyle { get; set; }

        /// <summary>
        /// Defaults are an empty name, all nine colour bytes set to 0 so the line, fill and outline
        /// start as RGB 0,0,0, a solid line, a cross marker, and the inherited IsActive flag set to
        /// true.
        /// </summary>
        public GraphSeriesStyleDefinition()
            : base()
        {
            this.Name = DEFAULT_NAME;
            LineColourRed = LineColourGreen = LineColourBlue = MarkerFillRed = MarkerFillGreen = MarkerFillBlue = MarkerOutlineRed = MarkerOutlineGreen = MarkerOutlineBlue = 0;
            this.LinePattern = LinePattern.Solid;
            this.MarkerStyle = MarkerStyle.Cross;
            this.IsActive = true;
        }

        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((GraphSeriesStyleDefinition source) => source.Name));
            return keyProps;
        }

        /// <summary>
        /// Makes a shallow copy with MemberwiseClone. Every property declared here is a value type,
        /// an enum or an immutable string, so changes to these values on the copy do not affect the
        /// original.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone() as Entity;
        }

        /// <summary>
        /// Returns Name, which the constructor sets to an empty string instead of leaving it null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Layout for a whole legend: orientation, padding, content alignment, and per-item sizes. Only the
 * sizes are changed by Adjust.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class LegendSettings
    {
        /// <summary>
        /// A legend is vertical unless this is set otherwise.
        /// </summary>
        private LegendOrientation _orientation = LegendOrientation.Vertical;
        public LegendOrientation Orientation
        {
            get => _orientation;
            set => _orientation = value; 
        }

        public Padding Padding { get; set; }
        public VerticalContentAlignment VerticalAlignment { get; set; }
        public HorizontalContentAlignment HorizontalAlignment { get; set; }
        public LegendItemSettings ItemSettings { get; set; }

        /// <summary>
        /// Scales the item sizes and the padding when they are present. Orientation and alignment
        /// stay the same.
        /// </summary>
        internal void Adjust(TemplateItems.AdjustmentRatio ratio)
        {
            if (ItemSettings != null)
            {
                ItemSettings.Adjust(ratio);
            }
            if (Padding != null)
            {
                Padding.Adjust(ratio);
            }
        }
    }
}

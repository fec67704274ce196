/*
 * Carries the user's legend choices: which property to tabulate, which text columns appear, the
 * title, the swatch style and the table style.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HoleBASESI_CAD.Manager.Legend
{
    public class LegendOptions
    {
        public bool HideTitle { get; set; }

        public bool IncludeDescription { get; set; }

        /// <summary>
        /// If this and IncludeDescription are both false, the swatches fill the table's only
        /// column.
        /// </summary>
        public bool IncludeValue { get; set; }

        public string LegendTitle { get; set; }

        public PropertyDefinition SelectedProperty { get; set; }

        public LegendHatchType SelectedHatchType { get; set; }

        public ObjectId SelectedTableStyle { get; set; }
    }
}

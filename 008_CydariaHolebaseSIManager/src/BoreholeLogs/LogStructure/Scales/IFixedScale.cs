/*
 * Contract for a horizontal scale that exposes marker values and their formatted text, together
 * with grid, number and marker settings and a dynamic mode that has its own pattern. Update takes
 * a minimum and a maximum, Adjust applies an AdjustmentRatio, and ScaleClone copies the scale.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Project;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales {
    public interface IFixedScale {
        /// <summary>
        /// Write-only here: a dynamic scale can be handed to an implementer but not read back
        /// through this interface.
        /// </summary>
        IFixedScale DynamicScale { set; }
        GraphGridSettings GridSettings { get; set; }
        TextPresentation DataTextPresentation { get; set; }
        double MarkersHeight { get; set; }
        int MarkersCount { get; }
        bool ShowNumbers { get; set; }
        string DataFormat { get; set; }
        bool IsDynamic { get; set; }
        int[] DynamicPattern { get; set; }
        double[] Values { get; }
        string[] FormattedValues { get; }
        bool ShowGrid { get; set; }
        bool HideExtremityValues { get; set; }
        FixedScaleMetadata Metadata { get; }
        IFixedScale GetScale();
        void ReplaceWithDynamicScale();
        void Update(double tempMin, double tempMax);
        IFixedScale ScaleClone();
        VerticalContentAlignment? PermanentMarkersAlignment { get; set; }
        void Adjust(AdjustmentRatio ratio);
    }
}

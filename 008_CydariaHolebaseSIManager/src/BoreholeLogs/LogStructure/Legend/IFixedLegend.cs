/*
 * Contract for a fixed legend that holds its text, text presentation, a show flag and record
 * settings, can be rescaled by an AdjustmentRatio and cloned into a new IFixedLegend.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Project;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend {
    public interface IFixedLegend {
        void Adjust(AdjustmentRatio ratio);
        IFixedLegend LegendClone();
        string Text { get; set; }
        TextPresentation TextPresentation { get; set; }
        bool ShowLegend { get; set; }
        LegendRecordSettings Settings { get; set; }
    }
}

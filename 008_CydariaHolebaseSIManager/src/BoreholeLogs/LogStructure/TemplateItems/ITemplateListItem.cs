/*
 * Contract for a template reference that yields depth-related items and can hold nested list items
 * in InnerList. It also keeps string links, text presentation and drawing alignment, and can be
 * cloned or rescaled.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public interface ITemplateListItem : ITemplateReference {
        IEnumerable<DepthRelatedItem> GetData();
        List<ITemplateListItem> InnerList { get; set; }
        Dictionary<string, string> Links { get; set; }
        TextPresentation TextPresentation { get; set; }
        DrawingAlignment DrawingAlignment { get; set; }
        ITemplateListItem TemplateClone();
        void Adjust(AdjustmentRatio ratio);
    }
}

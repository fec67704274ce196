using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Entities;
using Cydaria.HolebaseSI.Model.Project;
using Cydaria.HolebaseSI.Model.TemplateWriteBack;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    /// <summary>
    /// Template items provide their data as a string and support TemplateClone.
    /// </summary>
    public interface ITemplateItem {
        string GetData();
        ITemplateItem TemplateClone();
    }
}

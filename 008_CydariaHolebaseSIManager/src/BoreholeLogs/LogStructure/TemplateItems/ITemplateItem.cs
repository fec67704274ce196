/*
 * Contract for a template item that returns its data as a string and can clone itself.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Project;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public interface ITemplateItem {
        string GetData();
        ITemplateItem TemplateClone();
    }
}

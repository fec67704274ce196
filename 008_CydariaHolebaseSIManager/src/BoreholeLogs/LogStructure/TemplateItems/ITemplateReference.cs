/*
 * Base contract for template items that name a reference object and carry a presentation type, a
 * data reader and an expression.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public interface ITemplateReference {
        string ReferenceObject { get; set; }
        PresentationType PresentationType { get; set; }
        DataReader DataReader { get; set; }
        ExpressionContainer Expression { get; set; }
    }
}

/*
 * Contract for an item that carries two expression containers, a main expression and an aggregate
 * one.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public interface IDepthItemExpression {
        ExpressionContainer Expression { get; set; }
        ExpressionContainer AggregateExpression { get; set; }
    }
}

/*
 * Walks an NCalc expression tree and collects the names of the identifiers it refers to, each
 * once, in the order they are first reached. Unary, binary, ternary and function nodes forward the
 * visit to their children, while value nodes add nothing. Only identifier leaves therefore
 * contribute names. Reusing one visitor across several expressions accumulates their names in the
 * same list.
 */
using System.Collections.Generic;
using NCalc.Domain;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.NCalc
{
    /// <summary>
    /// This class will visit a NCalc Expression, and extract it's parameters.
    /// </summary>
    public class ParameterExtractionVisitor : LogicalExpressionVisitor
    {
        #region Var's

        private readonly List<string> _parameters = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// List of parameters extracted.
        /// </summary>
        public List<string> Parameters
        {
            get
            {
                return _parameters;
            }
        }

        #endregion

        #region Overrides

        public override void Visit(Identifier function)
        {
            // The null test ignores case, so "null" and "NULL" are both skipped. The duplicate
            // test is case-sensitive, so "Depth" and "depth" are both kept.
            if (function.Name != null && function.Name.ToLower() != "null" && !_parameters.Contains(function.Name))
            {
                _parameters.Add(function.Name);
            }
        }

        public override void Visit(UnaryExpression expression)
        {
            expression.Expression.Accept(this);
        }

        public override void Visit(BinaryExpression expression)
        {
            expression.LeftExpression.Accept(this);
            expression.RightExpression.Accept(this);
        }

        public override void Visit(TernaryExpression expression)
        {
            expression.LeftExpression.Accept(this);
            expression.RightExpression.Accept(this);
            // The middle operand is visited last, so its names are added after those of the right
            // operand.
            expression.MiddleExpression.Accept(this);
        }

        public override void Visit(Function function)
        {
            // Only the arguments are visited; the function's own name is never collected.
            foreach (LogicalExpression parameter in function.Expressions)
            {
                parameter.Accept(this);
            }
        }

        public override void Visit(ValueExpression expression)
        {            
        }

        public override void Visit(LogicalExpression expression)
        {
        }

        #endregion
    }
}

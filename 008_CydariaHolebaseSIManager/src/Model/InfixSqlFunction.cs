/*
 * NHibernate SQL function that renders exactly two arguments around a fixed operator, so with
 * operator "+" and arguments a and b it yields "a + b".
 */
using System.Collections;
using NHibernate;
using NHibernate.Dialect.Function;
using NHibernate.Engine;
using NHibernate.SqlCommand;
using NHibernate.Type;

namespace Cydaria.HolebaseSI.Manager.Model
{
    /// <summary>
    /// SQL function rendering its two arguments either side of an operator
    /// </summary>
    public sealed class InfixSqlFunction : ISQLFunction
    {
        private readonly string _operator;

        public InfixSqlFunction(string @operator)
        {
            _operator = @operator;
        }

        public bool HasArguments
        {
            get { return true; }
        }

        public bool HasParenthesesIfNoArguments
        {
            get { return false; }
        }

        public SqlString Render(IList args, ISessionFactoryImplementor factory)
        {
            string sql;
            // Any other argument count, including zero, throws a QueryException instead of
            // rendering.
            if (args.Count == 2)
            {
                // No parentheses are added, so the surrounding SQL decides precedence.
                sql = string.Format("{0} {1} {2}", args[0], _operator, args[1]);
            }
            else
            {
                throw new QueryException("must be 2 arguments");
            }
            return new SqlString(sql);
        }

        /// <summary>
        /// The result takes the type of the column it is applied to.
        /// </summary>
        public IType ReturnType(IType columnType, IMapping mapping)
        {
            return columnType;
        }
    }
}

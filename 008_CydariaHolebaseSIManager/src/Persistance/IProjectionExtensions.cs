using System.Diagnostics;
using NHibernate.Criterion;


namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Provides extensions for IProjection instances to provide alternatives to the default
    /// LINQ queries like SUM, COUNT etc. which use the NHibernate projection methods and 
    /// alllow us to continue using LINQ
    /// </summary>
    public static class IProjectionExtensions
    {
        /// <summary>
        /// An extension method alowing any IProjection instance to be given an alias
        /// If you are using a function like SUM you have no easy way to access the result
        /// from LINQ
        /// </summary>
        /// <param name="iProjection">The IProjection to be aliased</param>
        /// <param name="alias">The alias</param>
        /// <returns>An aliasd IProjection instance</returns>
        [DebuggerStepThrough]
        public static IProjection As(this IProjection iProjection, string alias)
        {
            // Wraps Projections.Alias so an aggregate such as SUM gets a name, which a result
            // transformer then receives as that column's alias. DebuggerStepThrough keeps the
            // debugger from stepping in.
            return Projections.Alias(iProjection, alias);
        }
    }
}

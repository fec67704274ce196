namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Wms Failure Web result visitor interface
    /// </summary>
    public interface IFailureWebResultVisitor
    {
        /// <summary>
        /// One overload for each failure kind; a new failure type needs a new overload here.
        /// </summary>
        void Visit(InvalidUriFailureWebResult invalidUriFailureWebResult);
        void Visit(WebExceptionStatusFailureWebResult webExceptionStatusFailureWebResult);
    }
}

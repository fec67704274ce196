/*
 * Visitor over every web result: the two failure overloads of IFailureWebResultVisitor plus one
 * for success.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Wms Web result visitor interface
    /// </summary>
    public interface IWebResultVisitor
    {
        void Visit(InvalidUriFailureWebResult invalidUriFailureWebResult);
        void Visit(SuccessWebResult successWebResult);
        void Visit(WebExceptionStatusFailureWebResult webExceptionStatusFailureWebResult);
    }
}

/*
 * Marks a web request failure caused by an invalid URI. It holds no data and only dispatches
 * visitors.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public sealed class InvalidUriFailureWebResult : IFailureWebResult, IWebResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidUriFailureWebResult" /> class.
        /// </summary>
        public InvalidUriFailureWebResult()
        {
        }

        /// <summary>
        /// Explicit implementations keep the two Accept methods apart, one for each visitor
        /// interface.
        /// </summary>
        void IWebResult.Accept(IWebResultVisitor iWebResultVisitor)
        {
            iWebResultVisitor.Visit(this);
        }

        void IFailureWebResult.Accept(IFailureWebResultVisitor iFailureWebResultVisitor)
        {
            iFailureWebResultVisitor.Visit(this);
        }
    }
}

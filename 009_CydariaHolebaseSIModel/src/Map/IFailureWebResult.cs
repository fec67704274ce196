namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Wms Failed Web result interface
    /// </summary>
    public interface IFailureWebResult
    {
        /// <summary>
        /// Double dispatch: each failure type calls its own Visit overload.
        /// </summary>
        void Accept(IFailureWebResultVisitor iFailureWebResultVisitor);
    }
}

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Wms Web result interface
    /// </summary>
    public interface IWebResult
    {
        /// <summary>
        /// Double dispatch over both success and failure results.
        /// </summary>
        void Accept(IWebResultVisitor iWebResultVisitor);
    }
}

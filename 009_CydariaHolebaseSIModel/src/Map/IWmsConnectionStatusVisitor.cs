namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Visitor of the WMS connection statuses; no status kind is defined yet.
    /// </summary>
    public interface IWmsConnectionStatusVisitor
    {
    }
}

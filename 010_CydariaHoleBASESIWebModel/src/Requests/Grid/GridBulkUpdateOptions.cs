namespace Cydaria.HoleBASESI.Web.Model.Requests.Grid
{
    /// <summary>
    /// The options of a grid bulk update, posted as they are.
    /// </summary>
    public class GridBulkUpdateOptions
    {
    }
}

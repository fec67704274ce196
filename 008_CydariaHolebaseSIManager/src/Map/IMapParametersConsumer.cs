using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Classes that implement this interface define members that consume MapParameters
    /// </summary>
    public interface IMapParametersConsumer
    {
        /// <summary>
        /// Gets or sets the MapParameters that this consumer uses
        /// </summary>
        MapParameters MapParameters { get; set; }
    }
}

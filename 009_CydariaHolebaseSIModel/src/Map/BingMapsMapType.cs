namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// The Bing Maps imagery styles that a Bing layer caches.
    /// </summary>
    public enum BingMapsMapType
    {
        Aerial,
        AerialWithLabels,
        Road
    }
}

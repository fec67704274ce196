/*
 * Serializable choice of Bing base map style, with Road as the zero and default value.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public enum BingMapType
    {
        Road,
        BirdseyeWithLabels,
        Birdseye,
        AerialWithLabels,
        Aerial,
        LondonStreetMap,
        OrdnanceSurveyStreetMap,
    }
}

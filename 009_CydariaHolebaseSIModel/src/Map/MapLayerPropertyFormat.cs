/*
 * Pairs a display format string with a unit string for a map layer property; both are fixed once
 * constructed.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public sealed class MapLayerPropertyFormat
    {
        private readonly string _format;
        private readonly string _unit;

        public MapLayerPropertyFormat(string format, string unit)
        {
            _format = format;
            _unit = unit;
        }

        public string Format => _format;

        public string Unit => _unit;
    }
}

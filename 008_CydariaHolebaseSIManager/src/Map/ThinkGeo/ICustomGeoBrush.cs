/*
 * Contract that exposes a read-only ThinkGeo GeoBrush for drawing.
 */
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo {
    public interface ICustomGeoBrush {
        GeoBrush GeoBrush { get; }
    }
}

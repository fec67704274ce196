/*
 * Nine offset positions, each with several alias names. Center, Middle and Overlapping all equal
 * Centre. The compass and Middle names map onto the side and corner members; for example,
 * NorthEast equals TopRight and MiddleLeft equals Left.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public enum MapOffsetPosition
    {
        Centre,
        Left,
        Right,
        Top,
        TopLeft,
        TopRight,
        Bottom,
        BottomLeft,
        BottomRight,
        Center = Centre,
        Middle = Centre,
        Overlapping = Centre,
        MiddleLeft = Left,
        MiddleRight = Right,
        North = Top,
        NorthWest = TopLeft,
        NorthEast = TopRight,
        West = Left,
        East = Right,
        South = Bottom,
        SouthWest = BottomLeft,
        SouthEast = BottomRight
    }
}

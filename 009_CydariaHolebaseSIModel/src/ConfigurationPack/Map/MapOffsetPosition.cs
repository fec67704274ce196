namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    /// <summary>
    /// Offset positions; Centre is the default zero value.
    /// </summary>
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
        BottomRight
    }
}

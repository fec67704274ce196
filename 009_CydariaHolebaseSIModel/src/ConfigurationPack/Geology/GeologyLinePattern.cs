/*
 * Line patterns for geology drawing, with None meaning no line is drawn.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Geology
{
    public enum GeologyLinePattern
    {
        None,
        Dash,
        RoundDot,
        Solid
    }
}

/*
 * Graph marker shapes. Automatic is the zero default, and None is a separate member.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing
{
    public enum MarkerStyle
    {
        Automatic,
        Circle,
        Cross,
        Dash,
        Diamond,
        Dot,
        None,
        Plus,
        Square,
        Star,
        Triangle
    }
}

/*
 * Line patterns for graphs. Unlike the geology patterns, there is no None member.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing
{
    public enum LinePattern
    {
        Dash,
        DashDot,
        DashDotDot,
        LongDash,
        LongDashDot,
        LongDashDotDot,
        RoundDot,
        Solid,
        SquareDot
    }
}

/*
 * Ways a template item can be presented, such as text, graphs, symbols or images; members are in
 * alphabetical order, so AlternativeCoreRun is zero.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums {
    public enum PresentationType {
        AlternativeCoreRun,
        BarChart,
        CapSymbol,
        ConnectorBarGraph,
        CoverSymbol,
        Graph,
        HorizontalLine,
        Image,
        Installation,
        PointSymbol,
        RotatedText,
        RotatedTextBox,
        ScatterGraph,
        Text,
        TextBox,
        WaterStrike
    }
}

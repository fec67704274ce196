namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    /// <summary>
    /// Holds the Layer names for sections of the Borehole Log
    /// </summary>
    public class StripLayerNames
    {
        /// <summary>
        /// Target layers for each part of the log strip.
        /// </summary>
        public string TextLayer { get; set; }
        public string SymbolsLayer { get; set; }
        public string HeaderLabelLayer { get; set; }
        public string Undefined { get; set; }
    }
}

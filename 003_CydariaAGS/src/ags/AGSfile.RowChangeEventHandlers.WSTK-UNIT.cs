/*
 * Declares, on the typed data set class, a handler delegate for row-change events of each of the
 * WSTK, WETH, UNITS_STORE and UNIT tables. Every delegate takes the sender plus that table's own
 * row-change event argument, so a subscriber written for one table's handler type has a signature
 * specific to that table.
 */
namespace Cydaria.AGS.ags {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSfile : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void WSTKRowChangeEventHandler(object sender, WSTKRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void WETHRowChangeEventHandler(object sender, WETHRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void UNITS_STORERowChangeEventHandler(object sender, UNITS_STORERowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void UNITRowChangeEventHandler(object sender, UNITRowChangeEvent e);
    }
}

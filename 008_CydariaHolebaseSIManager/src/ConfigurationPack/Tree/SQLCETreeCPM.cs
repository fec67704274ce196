namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Tree
{
    /// <summary>
    /// Tree class handling SQL CE configuration pack elements
    /// </summary>
    public class SQLCETreeCPM : TreeCPM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SQLCETreeCPM"/> class.
        /// </summary>
        public SQLCETreeCPM() { }

        /// <summary>
        /// Initializes the element.
        /// </summary>
        public override void Init() { }
    }
}

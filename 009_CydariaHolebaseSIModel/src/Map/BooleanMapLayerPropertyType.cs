namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Marker for a boolean property type, used only for visitor dispatch.
    /// </summary>
    public sealed class BooleanMapLayerPropertyType : IMapLayerPropertyType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanMapLayerPropertyType" /> class.
        /// </summary>
        public BooleanMapLayerPropertyType()
        {
        }

        public void Accept(IMapLayerPropertyTypeVisitor iMapLayerPropertyTypeVisitor)
        {
            iMapLayerPropertyTypeVisitor.Visit(this);
        }
    }
}

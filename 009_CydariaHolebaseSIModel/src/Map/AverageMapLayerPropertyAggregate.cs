namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Marker for the average aggregate. It carries no data and exists so that visitors can
    /// dispatch on its type.
    /// </summary>
    public sealed class AverageMapLayerPropertyAggregate : IMapLayerPropertyAggregate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AverageMapLayerPropertyAggregate" /> class.
        /// </summary>
        public AverageMapLayerPropertyAggregate()
        {
        }

        public void Accept(IMapLayerPropertyAggregateVisitor iMapLayerPropertyAggregateVisitor)
        {
            iMapLayerPropertyAggregateVisitor.Visit(this);
        }
    }
}

/*
 * Six constraint kinds, one overload each; unlike the property type visitor, it covers distinct
 * values and time spans but not boolean or XML.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyConstraintsVisitor
    {
        void Visit(DateTimeMapLayerPropertyConstraints dateTimeMapLayerPropertyConstraints);
        void Visit(DistinctValuesMapLayerPropertyConstraints distinctValuesMapLayerPropertyConstraints);
        void Visit(NaturalNumberMapLayerPropertyConstraints naturalNumberMapLayerPropertyConstraints);
        void Visit(RealNumberMapLayerPropertyConstraints realNumberMapLayerPropertyConstraints);
        void Visit(StringMapLayerPropertyConstraints stringMapLayerPropertyConstraints);
        void Visit(TimeSpanMapLayerPropertyConstraints timeSpanMapLayerPropertyConstraints);
    }
}

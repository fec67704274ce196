/*
 * Six property data types, one overload each: boolean, date-time, natural number, real number,
 * string and XML. A new type class needs an overload here and in every implementer.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyTypeVisitor
    {
        void Visit(BooleanMapLayerPropertyType booleanMapLayerPropertyType);
        void Visit(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType);
        void Visit(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType);
        void Visit(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType);
        void Visit(StringMapLayerPropertyType stringMapLayerPropertyType);
        void Visit(XmlMapLayerPropertyType xmlMapLayerPropertyType);
    }
}

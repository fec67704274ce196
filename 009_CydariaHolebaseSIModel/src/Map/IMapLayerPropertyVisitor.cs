/*
 * Visitor over the three property sources: property definition, table column and XML.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyVisitor
    {
        void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty);
        void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty);
        void Visit(XmlMapLayerProperty xmlMapLayerProperty);
    }
}

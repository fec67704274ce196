/*
 * A map layer definition with no settings of its own. Accept hands it to the definition visitor's
 * Visit overload for this type.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public class BingMapLayerDefinition : MapLayerDefinition
    {
        public BingMapLayerDefinition()
        {            
        }

        public override void Accept(Cydaria.HolebaseSI.Model.Map.IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor)
        {
            iMapLayerDefinitionVisitor.Visit(this);
        }
    }
}

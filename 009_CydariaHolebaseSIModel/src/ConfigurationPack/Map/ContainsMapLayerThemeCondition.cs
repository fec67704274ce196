/*
 * A theme condition that carries a string Value. Accept passes this instance to the visitor's
 * matching Visit overload, so the visitor chooses how Value is matched.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public class ContainsMapLayerThemeCondition : MapLayerThemeCondition
    {
        public ContainsMapLayerThemeCondition()
        {
        }

        public virtual string Value { get; set; }

        public override void Accept(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeConditionVisitor iMapLayerThemeConditionVisitor)
        {
            iMapLayerThemeConditionVisitor.Visit(this);

        }
    }
}

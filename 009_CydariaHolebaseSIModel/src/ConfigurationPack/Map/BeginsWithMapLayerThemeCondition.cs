/*
 * A theme condition that carries a string Value. Accept passes this instance to the visitor's
 * Visit overload, so each visitor decides how to handle this kind of condition.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public class BeginsWithMapLayerThemeCondition : MapLayerThemeCondition
    {
        public BeginsWithMapLayerThemeCondition()
        {
        }

        public virtual string Value { get; set; }

        public override void Accept(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeConditionVisitor iMapLayerThemeConditionVisitor)
        {
            iMapLayerThemeConditionVisitor.Visit(this);

        }
    }
}

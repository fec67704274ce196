/*
 * A constraints type for string properties; it holds no bounds, and Accept only lets a constraints
 * visitor handle the string case.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class StringMapLayerPropertyConstraints : MapLayerPropertyConstraints
	{
		public StringMapLayerPropertyConstraints()
		{
		}

		public override void Accept(IMapLayerPropertyConstraintsVisitor iMapLayerPropertyConstraintsVisitor)
		{
			iMapLayerPropertyConstraintsVisitor.Visit(this);
		}
	}
}

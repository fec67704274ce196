namespace Cydaria.HolebaseSI.Model.Map
{
	/// <summary>
	/// The values a theme condition on a layer property may take; each kind dispatches to its own
	/// visitor overload.
	/// </summary>
	public abstract class MapLayerPropertyConstraints
	{
		public abstract void Accept(IMapLayerPropertyConstraintsVisitor iMapLayerPropertyConstraintsVisitor);
	}
}

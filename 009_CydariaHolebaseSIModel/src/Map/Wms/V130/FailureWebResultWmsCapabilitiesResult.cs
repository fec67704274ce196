namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	/// <summary>
	/// A capabilities request that failed before any reply could be read.
	/// </summary>
	public sealed class FailureWebResultWmsCapabilitiesResult : IWmsCapabilitiesResult
	{
		public FailureWebResultWmsCapabilitiesResult(IFailureWebResult iFailureWebResult)
		{
		}

		public void Accept(IWmsCapabilitiesResultVisitor iWmsCapabilitiesResultVisitor)
		{
			iWmsCapabilitiesResultVisitor.Visit(this);
		}
	}
}

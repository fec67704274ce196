namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using Cydaria.HolebaseSI.Model.Common.Validation;

	/// <summary>
	/// A reply that could not be read as a capabilities document.
	/// </summary>
	public sealed class InvalidXmlWmsCapabilitiesResult : IWmsCapabilitiesResult
	{
		public InvalidXmlWmsCapabilitiesResult(ValidationErrors validationErrors)
		{
		}

		public void Accept(IWmsCapabilitiesResultVisitor iWmsCapabilitiesResultVisitor)
		{
			iWmsCapabilitiesResultVisitor.Visit(this);
		}
	}
}

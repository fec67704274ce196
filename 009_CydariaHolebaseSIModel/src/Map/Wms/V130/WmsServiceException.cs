namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	/// <summary>
	/// One error a WMS service reported, with its code and text.
	/// </summary>
	public sealed class WmsServiceException
	{
		public WmsServiceException(WmsServiceExceptionCode code, string message)
		{
		}
	}
}

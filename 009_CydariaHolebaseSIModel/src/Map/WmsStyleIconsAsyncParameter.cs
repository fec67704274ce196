/*
 * A mutable argument object for an asynchronous operation, carrying a WMS style and the
 * credentials to use with it; both keep their default values until set.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System.Net;
	using Cydaria.HolebaseSI.Model.Common.Concurrency;
	using Wms.V130;

	public sealed class WmsStyleIconsAsyncParameter : AsyncParameter
	{
		private ICredentials _iCredentials;
		private WmsStyle _wmsStyle;

		public WmsStyleIconsAsyncParameter()
		{
		}

		public ICredentials ICredentials
		{
			get { return _iCredentials; }
			set { _iCredentials = value; }
		}

		public WmsStyle WmsStyle
		{
			get { return _wmsStyle; }
			set { _wmsStyle = value; }
		}
	}
}

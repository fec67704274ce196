/*
 * A WMS layer address whose URI is fixed at construction, with credentials that can be set or
 * replaced afterwards.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System;
	using System.Net;

	public sealed class WmsMapLayerEntity
	{
		private ICredentials _iCredentials;
		private readonly Uri _uri;

		public WmsMapLayerEntity(Uri uri)
		{
			_uri = uri;
		}

		public ICredentials ICredentials
		{
			get { return _iCredentials; }
			set { _iCredentials = value; }
		}

		public Uri Uri
		{
			get { return _uri; }
		}
	}
}

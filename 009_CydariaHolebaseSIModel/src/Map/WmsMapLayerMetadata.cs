/*
 * Immutable metadata for a WMS layer source: a display name, credentials, initial visibility, a
 * collection of per-layer metadatums, and a FileInfo named as the GetCapabilities cache. It is
 * dispatched to a metadata visitor only through the explicitly implemented
 * IMapLayerMetadata.Accept.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System.Collections.Generic;
	using System.IO;
	using System.Net;

	public sealed class WmsMapLayerMetadata : IMapLayerMetadata
	{
		private readonly FileInfo _getCapabilitiesCache;
		private readonly ICredentials _iCredentials;
		private readonly bool _initiallyVisible;
		private readonly string _name;
		private readonly ICollection<WmsMapLayerMetadatum> _wmsMapLayerMetadatum;

		/// <summary>
		/// The fields are assigned in a different order from the parameters; the collection and the
		/// FileInfo are kept by reference, and neither is checked for null or for the file's
		/// existence.
		/// </summary>
		public WmsMapLayerMetadata(string name, ICredentials iCredentials, bool initiallyVisible,
			ICollection<WmsMapLayerMetadatum> wmsMapLayerMetadatums, FileInfo getCapabilitiesCache)
		{
			_getCapabilitiesCache = getCapabilitiesCache;
			_iCredentials = iCredentials;
			_initiallyVisible = initiallyVisible;
			_name = name;
			_wmsMapLayerMetadatum = wmsMapLayerMetadatums;
		}

		public FileInfo GetCapabilitiesCache
		{
			get { return _getCapabilitiesCache; }
		}

		public ICredentials ICredentials
		{
			get { return _iCredentials; }
		}

		public bool InitiallyVisible
		{
			get { return _initiallyVisible; }
		}

		public string Name
		{
			get { return _name; }
		}

		public ICollection<WmsMapLayerMetadatum> WmsMapLayerMetadatums
		{
			get { return _wmsMapLayerMetadatum; }
		}

		/// <summary>
		/// Because this implementation is explicit, only a caller holding an IMapLayerMetadata
		/// reference can dispatch it.
		/// </summary>
		void IMapLayerMetadata.Accept(IMapLayerMetadataVisitor iMapLayerMetadataVisitor)
		{
			iMapLayerMetadataVisitor.Visit(this);
		}
	}
}

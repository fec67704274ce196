/*
 * Loads a document's stored bytes as a ThinkGeo GeoImage and identifies it by the document's Id.
 * The constructor fetches the data through the service locator and reads the image size once.
 * Equality, hashing and ToString use only the document Id, so two instances built from the same
 * document compare equal.
 */
using System;
using System.IO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Documents;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
	[ Serializable ]
	public sealed class CustomGeoImage : IDisposable, IEquatable< CustomGeoImage >
	{
		public CustomGeoImage( Document document )
		{
			_documentId = document.Id;

			// The byte array is wrapped in a non-writable stream for GeoImage to read.
			var memoryStream = new MemoryStream( ServiceLocator.Manager.Document.RetrieveData( document ), false );
			_geoImage = new GeoImage( memoryStream );
			// Height and width are cached here, so they stay readable after Dispose has released
			// the image.
			_height = _geoImage.GetHeight();
			_width = _geoImage.GetWidth();
		}

		private readonly Guid _documentId;
		private GeoImage _geoImage;
		private readonly Int32 _height;
		private readonly Int32 _width;

		public GeoImage GeoImage { get { return _geoImage; } }

		public Int32 Height { get { return _height; } }

		public Int32 Width { get { return _width; } }

		public static Boolean operator ==( CustomGeoImage left, CustomGeoImage right ) { return Equals( left, right ); }

		public static Boolean operator !=( CustomGeoImage left, CustomGeoImage right ) { return !( left == right ); }

		public void Dispose()
		{
			Dispose( true );

			GC.SuppressFinalize( this );
		}

		private void Dispose( Boolean disposing )
		{
			if ( disposing && _geoImage != null )
			{
				_geoImage.Dispose();
				// Nulling the field makes repeat Dispose calls do nothing; the GeoImage property
				// returns null afterwards.
				_geoImage = null;
			}
		}

		public override Boolean Equals( Object obj ) { return Equals( obj as CustomGeoImage ); }

		public Boolean Equals( CustomGeoImage other )
		{
			if ( other == null )
			{
				return false;
			}

			if ( ReferenceEquals( this, other ) )
			{
				return true;
			}

			return _documentId == other._documentId;
		}

		public override Int32 GetHashCode() { return _documentId.GetHashCode(); }

		public override String ToString() { return _documentId.ToString(); }
	}
}

/*
 * Wraps a ThinkGeo GeoBrush of type T so it can be compared and hashed. The brush is exposed
 * typed, and untyped through ICustomGeoBrush, while equality is delegated to the subclass's
 * comparison of the two wrapped brushes.
 */
using System;
using ThinkGeo.MapSuite.Core;
using GeoBrush = ThinkGeo.MapSuite.Core.GeoBrush;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
	[ Serializable ]
	public abstract class CustomGeoBrush< T > : ICustomGeoBrush, IEquatable<CustomGeoBrush< T >> where T : GeoBrush
	{
		public CustomGeoBrush( T geoBrush ) { _geoBrush = geoBrush; }

		private readonly T _geoBrush;

		public T GeoBrush { get { return _geoBrush; } }

		GeoBrush ICustomGeoBrush.GeoBrush { get { return _geoBrush; } }

		/// <summary>
		/// Subclasses define when two wrapped brushes count as equal; Equals(CustomGeoBrush)
		/// reaches this only after its null and reference checks.
		/// </summary>
		protected abstract Boolean Equals( T left, T right );

		public static Boolean operator ==( CustomGeoBrush< T > left, CustomGeoBrush< T > right ) { return Equals( left, right ); }

		public static Boolean operator !=( CustomGeoBrush< T > left, CustomGeoBrush< T > right ) { return !( left == right ); }

		public override Boolean Equals( Object obj ) { return Equals( obj as CustomGeoBrush< T > ); }

		public Boolean Equals( CustomGeoBrush< T > other )
		{
			if ( other == null )
			{
				return false;
			}

			if ( ReferenceEquals( this, other ) )
			{
				return true;
			}

			return Equals( _geoBrush, other._geoBrush );
		}

		/// <summary>
		/// Hashes on the wrapped brush's Id, read through the GeoBrush base type.
		/// </summary>
		public override Int32 GetHashCode() { return ( (GeoBrush)_geoBrush ).Id.GetHashCode(); }

		public override String ToString() { return _geoBrush.ToString(); }
	}
}

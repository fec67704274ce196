/*
 * A value object for a WMS tooltip property name, compared ordinally and case-sensitively; it can
 * also be compared to a MapLayerThemeToolTip through that tooltip's Name.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System;
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

	public sealed class WmsConnectionSimpleXmlToolTip : IEquatable<MapLayerThemeToolTip>,
		IEquatable<WmsConnectionSimpleXmlToolTip>
	{
		private readonly int _hashCode;
		private readonly string _property;

		public WmsConnectionSimpleXmlToolTip(string property)
		{
			// The hash is computed once from a one-item tuple; the property never changes, so the
			// hash cannot go stale, and equal strings give equal hashes.
			_hashCode = Tuple.Create(property).GetHashCode();
			_property = property;
		}

		public string Property
		{
			get { return _property; }
		}

		/// <summary>
		/// If other is null this throws, because its Name is read before the comparison.
		/// </summary>
		public bool Equals(MapLayerThemeToolTip other)
		{
			return Equals(other.Name);
		}

		public bool Equals(WmsConnectionSimpleXmlToolTip other)
		{
			return Equals(other._property);
		}

		private bool Equals(string other)
		{
			return string.Equals(_property, other, StringComparison.Ordinal);
		}

		/// <summary>
		/// This accepts only another tooltip of this class, so a MapLayerThemeToolTip compares
		/// unequal here even when Equals(MapLayerThemeToolTip) would return true.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as WmsConnectionSimpleXmlToolTip;
			return other != null && Equals(other);
		}

		public override int GetHashCode()
		{
			return _hashCode;
		}

		public override string ToString()
		{
			return _property;
		}
	}
}

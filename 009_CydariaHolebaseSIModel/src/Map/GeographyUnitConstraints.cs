/*
 * An immutable set of coordinate limits: digit counts for the whole and fractional parts, plus
 * optional east and north bounds, all set once in the constructor.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class GeographyUnitConstraints
	{
		private readonly decimal? _eastMaximum;
		private readonly decimal? _eastMinimum;
		/// <summary>
		/// Both digit counts are bytes, which limits each to the range 0 to 255.
		/// </summary>
		private readonly byte _fractionalNumbers;
		private readonly decimal? _northMaximum;
		private readonly decimal? _northMinimum;
		private readonly byte _wholeNumbers;

		/// <summary>
		/// The parameter order differs from the field order: the digit counts come first, then each
		/// axis with its maximum before its minimum; a null bound is stored as null.
		/// </summary>
		public GeographyUnitConstraints(byte wholeNumbers, byte fractionalNumbers, decimal? eastMaximum,
			decimal? eastMinimum, decimal? northMaximum, decimal? northMinimum)
		{
			_eastMaximum = eastMaximum;
			_eastMinimum = eastMinimum;
			_fractionalNumbers = fractionalNumbers;
			_northMaximum = northMaximum;
			_northMinimum = northMinimum;
			_wholeNumbers = wholeNumbers;
		}

		public decimal? EastMaximum
		{
			get { return _eastMaximum; }
		}

		public decimal? EastMinimum
		{
			get { return _eastMinimum; }
		}

		public byte FractionalNumbers
		{
			get { return _fractionalNumbers; }
		}

		public decimal? NorthMaximum
		{
			get { return _northMaximum; }
		}

		public decimal? NorthMinimum
		{
			get { return _northMinimum; }
		}

		public byte WholeNumbers
		{
			get { return _wholeNumbers; }
		}
	}
}

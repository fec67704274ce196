using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings
{
	/// <summary>
	/// Data class that holds template's value along with various calculations needed for scale conversion.
	/// LogScale will represent modern scale while LegacyLogScale will
	/// hold current legacy scale's behaviour.
	/// </summary>
	public abstract class LogScaleBase
	{
		private const double METERS_IN_ONE_MILIMETER = 1000d;
		private const double FEETS_IN_ONE_MILIMETER = 304.8;
		private string _scale;
		private TemplateUnit _units;
		private int _numerator;
		private double _denominator;
		private double _unitsInOneMilimeter;
		private double _ratio;
		private int _partsInOneUnit;
		private double _step;
		private double _oneMeterInLocalUnits;

		public double Ratio => _ratio;
		public TemplateUnit Units => _units;

		public int Numerator => _numerator;
		public double Denominator => _denominator;
		public int Increment { get; set; }
		public int PartsInOneUnit
		{
			get { return _partsInOneUnit; }
			protected set { _partsInOneUnit = value; }
		}
		public double Step
		{
			get { return _step; }
			protected set { _step = value; }
		}
		public double OneMeterInLocalUnits => _oneMeterInLocalUnits;

		private LogScaleBase(TemplateUnit units, bool noSubMarks, bool markerNumberOfTen)
		{
			Increment = 1;
			_units = units;
			// Unit value 0 selects the metric constant and every other unit value the feet
			// constant.
			_unitsInOneMilimeter = _units == TemplateUnit.Metres ? METERS_IN_ONE_MILIMETER : FEETS_IN_ONE_MILIMETER;
		}

		/// <summary>
		/// Scale is created from existing ratio, where numerator is usually 1, but could take other values
		/// </summary>
		public LogScaleBase(int numerator, int denominator, TemplateUnit units, bool noSubMarks = false, bool markerNumberOfTen = false) :
			this(units, noSubMarks, markerNumberOfTen)
		{
			InitialiseScale(numerator, denominator);
		}

		public LogScaleBase(int numerator, double denominator, TemplateUnit units, bool noSubMarks = false, bool markerNumberOfTen = false) :
			this(units, noSubMarks, markerNumberOfTen)
		{
			InitialiseScale(numerator, denominator);
		}

		/// <summary>
		/// Scale is created from the knowledge of 1 meter's representation on paper
		/// </summary>
		public LogScaleBase(double meters, double availableArea, TemplateUnit units, bool noSubMarks = false, bool markerNumberOfTen = false, bool zeroed = true)
			: this(units, noSubMarks, markerNumberOfTen)
		{
			// calculated how many local units will one meter of scale take up (this does not have to be 1000d). As local units could be anything starting form mm up to ft/inches.
			_oneMeterInLocalUnits = availableArea / meters;
			// from this gross scale is calculted which could have numerator other that 1
			double localCalculatedScale = 3.7795275590551185 * _unitsInOneMilimeter / _oneMeterInLocalUnits;
			decimal convertedLocalCalculatedScale = Convert.ToDecimal(localCalculatedScale);
			// Truncating to six decimals drops floating noise before any rounding up, e.g.
			// 99.99999999 becomes 99.999999 and 100.0000001 becomes 100.
			convertedLocalCalculatedScale = Math.Truncate(convertedLocalCalculatedScale * 1000000m) / 1000000m;

			// gross scale denominator is rounded up and assigned to the denominator.
			var denominatorForScale = zeroed ? Convert.ToDouble(Math.Ceiling(convertedLocalCalculatedScale)) :
				                            Convert.ToDouble(convertedLocalCalculatedScale);
			// InitialiseScale recomputes OneMeterInLocalUnits from the rounded denominator, so the
			// stored value can differ slightly from availableArea / meters.
			InitialiseScale(1, denominatorForScale);
		}

		/// <summary>
		/// Derieved classes would work out all calculations and return a scale which would have all it's numbers already calculated for
		/// different version of scale
		/// </summary>
		public virtual LogScaleBase GetScaleInUnits(TemplateUnit units)
		{
			return this;
		}

		public double MetersToLocalUnits(double meter)
		{
			return meter * _oneMeterInLocalUnits;
		}

		private void InitialiseScale(int numerator, double denominator)
		{
			_numerator = numerator;
			_denominator = denominator;
			// The display string always rounds the denominator up, so 1:99.5 shows as 1:100.
			_scale = $"{numerator}:{(int)Math.Ceiling(denominator)}";
			_ratio = denominator / numerator;
			_oneMeterInLocalUnits = 3.7795275590551185 * numerator / denominator * _unitsInOneMilimeter;
		}

		public override string ToString()
		{
			return _scale;
		}
	}
}

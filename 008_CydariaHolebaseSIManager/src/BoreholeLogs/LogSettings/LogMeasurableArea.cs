/*
 * Fits a vertical paper area to whole scale steps and converts that area to client depth. It snaps
 * a user depth range outward to step boundaries and tracks whether the sheet at SheetIndex is the
 * one where the range ends. Sheets stack downward from the range top, each one area deep. Setting
 * VerticalScale recomputes steps, area and range. Setting OriginalRange, or calling SetRangeMin or
 * SetRangeMax, re-snaps the range, and setting SheetIndex re-checks the limit. The Limited methods
 * then return the drawable depth, which is shortened on the last sheet.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings
{
	/// <summary>
	/// This class handles a particular implementation of measureable area for drawing a log.
	/// It has a built in mechanism designed to narrow down the available drawing range if overall templates drawing range is smaller than what is available on paper.
	/// </summary>
	public class LogMeasurableArea
	{
		public readonly double TOTAL_SCALE_AREA_AVAILABLE;

		private double _rangeStartsAt;
		private double? _rangeEndsAt;
		private LogRange _originalRange;
		private int _totalSteps;
		private bool _fixToWholeUnit;
		/// <summary>
		/// Stays at -1 until a sheet is chosen, which places the page depths one sheet above the
		/// range top.
		/// </summary>
		private int _sheetIndex = -1;

		// Scale related variables
		private LegacyLogScale _horizontalScale;
		private LogScaleBase _verticalScale;
		private double _verticalMeasureAreaInLocalUnits;
		private double _verticalMeasureAreaInClientUnits;

		private double _inclinedRatio = 1;
		private double _inclination = 90;

		public double? OverWriteStartingValue { get; set; }

		/// <summary>
		/// Resulting Range which considers MinToMax
		/// </summary>
		public LogRange Range { get; private set; }

		/// <summary>
		/// User defined range which results in a new Range
		/// </summary>
		public LogRange OriginalRange
		{
			get { return _originalRange; }
			set
			{
				_originalRange = value;
				SetRange();
			}
		}

		public int TotalSteps => _totalSteps;

		public bool FixToWholeUnit
		{
			set { _fixToWholeUnit = value; }
			get { return _fixToWholeUnit; }
		}

		public int SheetIndex
		{
			get { return _sheetIndex; }
			set
			{
				_sheetIndex = value;
				_isPageLimited = ShouldPageBeLimited();
			}
		}

		public int SheetsNumber { get; set; }

		public LegacyLogScale HorizontalScale
		{
			get { return _horizontalScale; }
			set { _horizontalScale = value; }
		}

		public LogScaleBase VerticalScale
		{
			get { return _verticalScale; }
			set
			{
				_verticalScale = value;
				SetVerticalMeasureArea();
			}
		}

		public double VerticalMeasureAreaInLocalUnits
		{
			set
			{
				if (value != _verticalMeasureAreaInLocalUnits)
				{
					_verticalMeasureAreaInLocalUnits = value;
					SetVerticalMeasureArea();
				}
			}
			get { return _verticalMeasureAreaInLocalUnits; }
		}

		public double VerticalMeasureAreaInClientUnits => _verticalMeasureAreaInClientUnits;

		public double InclinedRatio
		{
			get { return _inclinedRatio; }
			set { _inclinedRatio = value; }
		}

		public double Inclination
		{
			get { return _inclination; }
			set { _inclination = value; }
		}

		public virtual double PreviousPageDepthInClientUnits
		{
			get { return (_sheetIndex * _verticalMeasureAreaInClientUnits) + _rangeStartsAt; }
		}

		public virtual double CurrentPageDepthInClientUnits
		{
			get { return ((_sheetIndex + 1) * _verticalMeasureAreaInClientUnits) + _rangeStartsAt; }
		}

		public bool IsPageLimited => _isPageLimited;

		private bool _isPageLimited;

		private double _groundLevel;
		public double GroundLevel { get {
				return _groundLevel;
			}
			set {
				_groundLevel = value;
			}
		}

		public CombinedLogSection CombinedLogSection { set; get; }
		public bool IsCombinedTemplate { set; get; }

		public void SetRangeMin(double? min) 
		{
			// Creating the range goes through the setter, but changing Top on the existing object
			// does not, so SetRange is called again.
			if (_originalRange == null)
			{
				OriginalRange = new LogRange();
			}
			OriginalRange.Top = min;
			SetRange();
		}

		public void SetRangeMax(double? max)
		{
			if (_originalRange == null)
			{
				OriginalRange = new LogRange();
			}
			OriginalRange.Base = max;
			SetRange();
		}

		public LogMeasurableArea(LogScaleBase verticalScale, double verticalMeasureableArea, bool fixeToWholeUnit = false, LogRange range = null)
		{
			_fixToWholeUnit = fixeToWholeUnit;
			_verticalScale = verticalScale;
			_verticalMeasureAreaInLocalUnits = verticalMeasureableArea;
			TOTAL_SCALE_AREA_AVAILABLE = verticalMeasureableArea;
			SetVerticalMeasureArea();
			if (range != null)
			{
				OriginalRange = range;
			}
		}

		/// <summary>
		/// Copies the scale and the whole-unit flag, fits the new area, and shares the same
		/// OriginalRange object rather than a copy.
		/// </summary>
		public LogMeasurableArea(LogMeasurableArea measurableArea, double verticalMeasureableArea)
			: this(measurableArea.VerticalScale, verticalMeasureableArea, measurableArea.FixToWholeUnit)
		{
			OriginalRange = measurableArea.OriginalRange;
			CombinedLogSection = measurableArea.CombinedLogSection;
			IsCombinedTemplate = measurableArea.IsCombinedTemplate;
		}

		public double LimitedByRangeVerticalMeasureAreaInLocalUnits()
		{
			if (!_isPageLimited) return _verticalMeasureAreaInLocalUnits;
			// On the last sheet only the part down to the snapped range end is drawn. With 75.59
			// units a metre, a sheet top of 1.25 m and an end of 2.625 m, this gives about 103.94
			// units.
			return _verticalScale.OneMeterInLocalUnits * (Range.Base.Value - PreviousPageDepthInClientUnits);
		}

		public double LimitedByRangeVerticalMeasureAreaInClientUnits()
		{
			if (!_isPageLimited) return CurrentPageDepthInClientUnits;
			return Range.Base.Value;
		}

		private void SetVerticalMeasureArea()
		{
			// Rounding to five and then four decimals absorbs floating noise, so 9.9999999 steps
			// counts as 10 before flooring. For example, at 1:50 in metres the step is about
			// 9.449, so 270 units gives 28 steps.
			double availableSteps = System.Math.Round(System.Math.Round(TOTAL_SCALE_AREA_AVAILABLE / _verticalScale.Step, 5), 4);
			_totalSteps = (int)System.Math.Floor(availableSteps);
			// This forces the area to equal n * 10s space
			if (_fixToWholeUnit && _totalSteps % _verticalScale.PartsInOneUnit != 0)
			{
				// With 8 parts per metre, 28 steps drop to 24, which is a whole 3 m.
				_totalSteps = (int)((System.Math.Floor((double)_totalSteps / _verticalScale.PartsInOneUnit)) * _verticalScale.PartsInOneUnit);
			}

			SetRange();

			_verticalMeasureAreaInLocalUnits = _totalSteps * _verticalScale.Step;
			// Converts the area back to depth: 24 steps of 9.449 units, divided by 75.59 units a
			// metre, gives 3.0.
			_verticalMeasureAreaInClientUnits = System.Math.Round(_verticalMeasureAreaInLocalUnits / _verticalScale.OneMeterInLocalUnits, 4);
		}

		private void SetRange()
		{
			_rangeStartsAt = 0;
			_rangeEndsAt = null;
			if (OriginalRange != null && OriginalRange.IsValid())
			{
				if (OriginalRange.Top.HasValue || OriginalRange.Base.HasValue)
				{
					Range = new LogRange();

					if (OriginalRange.Top.HasValue)
					{
						// Top is floored to a step and Base is rounded up, so the snapped range
						// always covers the requested one; decimal arithmetic keeps the step count
						// exact. A Top of 1.3 m at 1:50 is 10.4 steps, floored to 10, which gives
						// 1.25 m.
						decimal topSteps = System.Convert.ToDecimal(OriginalRange.Top.Value) * System.Convert.ToDecimal(_verticalScale.OneMeterInLocalUnits) / System.Convert.ToDecimal(_verticalScale.Step);
						long steps = (long)System.Math.Floor(topSteps);
						_rangeStartsAt = System.Math.Round(steps * _verticalScale.Step / _verticalScale.OneMeterInLocalUnits, 4);
						Range.Top = _rangeStartsAt;
					}

					if (OriginalRange.Base.HasValue)
					{
						decimal bottomSteps = System.Convert.ToDecimal(OriginalRange.Base.Value) * System.Convert.ToDecimal(_verticalScale.OneMeterInLocalUnits) / System.Convert.ToDecimal(_verticalScale.Step);
						// Rounding to ten places first keeps a count like 20.00000000001 from
						// rising to 21. A Base of 2.6 m is 20.8 steps, raised to 21, which gives
						// 2.625 m.
						long steps = (long)System.Math.Ceiling(System.Math.Round(bottomSteps, 10));
						_rangeEndsAt = System.Math.Round(steps * _verticalScale.Step / _verticalScale.OneMeterInLocalUnits, 4);
						Range.Base = _rangeEndsAt;
					}
				}
			}
			else
			{
				// A null range, or one with Top not less than Base, clears Range, and because the
				// ends were reset above, no sheet is limited.
				Range = null;
			}
			_isPageLimited = ShouldPageBeLimited();
		}

		private bool ShouldPageBeLimited()
		{
			// True only for the sheet whose top lies above the range end and whose bottom reaches
			// it. For example, a sheet from 1.25 m to 4.25 m with an end of 2.625 m is limited.
			if (_rangeEndsAt != null && (PreviousPageDepthInClientUnits < _rangeEndsAt && CurrentPageDepthInClientUnits >= _rangeEndsAt))
			{
				return true;
			} return false;
		}
	}
}

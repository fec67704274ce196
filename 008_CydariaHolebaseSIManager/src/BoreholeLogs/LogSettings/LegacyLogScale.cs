/*
 * Legacy scale that chooses how many tick subdivisions a metre gets from how long a metre is on
 * paper. Flags can force a single part, or fixed counts of ten or twenty.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings
{
	/// <summary>
	/// This log scale has it's number of sub scales locked at current legacy implementation.
	/// </summary>
	public class LegacyLogScale : LogScaleBase
	{
		private bool _markersNumberOfTen;
		private bool _noSubGrades;

		/// <summary>
		/// The base constructors take both flags but do not store them, so they are kept here for
		/// CalculateSteps and for rebuilding in other units. CalculateSteps must run after the base
		/// has set OneMeterInLocalUnits.
		/// </summary>
		public LegacyLogScale(int numerator, int denominator, TemplateUnit units, bool noSubMarks = false, bool markerNumberOfTen = false) :
			base(numerator, denominator, units, noSubMarks, markerNumberOfTen)
		{
			_markersNumberOfTen = markerNumberOfTen;
			_noSubGrades = noSubMarks;
			CalculateSteps();
		}

		public LegacyLogScale(int numerator, double denominator, TemplateUnit units, bool noSubMarks = false, bool markerNumberOfTen = false) :
			base(numerator, denominator, units, noSubMarks, markerNumberOfTen)
		{
			_markersNumberOfTen = markerNumberOfTen;
			_noSubGrades = noSubMarks;
			CalculateSteps();
		}

		public LegacyLogScale(double meters, double availableArea, TemplateUnit units, bool noSubMarks = false, bool markerNumberOfTen = false)
			: base(meters, availableArea, units, noSubMarks, markerNumberOfTen, true)
		{
			_markersNumberOfTen = markerNumberOfTen;
			_noSubGrades = noSubMarks;
			CalculateSteps();
		}

		public override LogScaleBase GetScaleInUnits(TemplateUnit units)
		{
			if (units == Units) return this;
			// Rebuilds through the double-denominator constructor, so a scale made from metres and
			// area comes back as 1:its computed denominator, with the same flags.
			return new LegacyLogScale(Numerator, Denominator, units, _noSubGrades, _markersNumberOfTen);
		}

		private void CalculateSteps()
		{
			// In this case there are either 1 sub or 10 subs lines
			if (_noSubGrades || OneMeterInLocalUnits < 10d)
			{
				Step = OneMeterInLocalUnits;
				PartsInOneUnit = 1;
				return;
			}

			if (OneMeterInLocalUnits < 100d)
			{
				if (_markersNumberOfTen)
				{
					PartsInOneUnit = 10;
					Step = OneMeterInLocalUnits / PartsInOneUnit;
					return;
				}

				// Takes the first bound above the metre length and uses bound/10 parts. At 1:50 in
				// metres a metre is about 75.59 units, so it gets 8 parts of about 9.45.
				int[] values = { 40, 60, 80, 100 };
				foreach (int val in values)
				{
					if (OneMeterInLocalUnits < val)
					{
						PartsInOneUnit = val / 10;
						Step = OneMeterInLocalUnits / PartsInOneUnit;
						return;
					}
				}
				return;
			}

			if (_markersNumberOfTen)
			{
				PartsInOneUnit = 20;
				Step = OneMeterInLocalUnits / PartsInOneUnit;
				return;
			}

			// Same rule in hundreds: at 1:20 a metre is about 188.98 units, which is under 200, so
			// it gets 20 parts of about 9.45.
			for (int val = 100; val <= 500; val += 100)
			{
				if (OneMeterInLocalUnits < val)
				{
					PartsInOneUnit = val / 10;
					Step = OneMeterInLocalUnits / PartsInOneUnit;
					return;
				}
			}
		}
	}
}

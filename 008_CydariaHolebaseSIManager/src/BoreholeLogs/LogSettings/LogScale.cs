/*
 * Modern scale that always splits a metre into 20 steps. For example, 1:100 in metres gives about
 * 37.8 units a metre and steps of about 1.89.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings
{
	public class LogScale : LogScaleBase
	{
        public LogScale(int numerator, int denominator, TemplateUnit units)
			: base(numerator, denominator, units)
		{
			CalculateSteps();
		}

        public LogScale(int numerator, double denominator, TemplateUnit units)
            : base(numerator, denominator, units)
        {
            CalculateSteps();
        }

        /// <summary>
        /// With zeroed false the computed denominator keeps its fraction; the three-argument form
        /// rounds it up.
        /// </summary>
        public LogScale(double meters, double availableArea, TemplateUnit units, bool zeroed)
			: base(meters, availableArea, units, false, false, zeroed)
		{
			CalculateSteps();
		}

		public LogScale(double meters, double availableArea, TemplateUnit units)
			: base(meters, availableArea, units, false, false, true)
		{
			CalculateSteps();
		}

		public override LogScaleBase GetScaleInUnits(TemplateUnit units)
		{
			if (units == Units) return this;
			return new LogScale(Numerator, Denominator, units);
		}

		private void CalculateSteps()
		{
			PartsInOneUnit = 20;
			Step = OneMeterInLocalUnits / PartsInOneUnit;
		}
	}
}

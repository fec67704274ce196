namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings
{
	/// <summary>
	/// This class handles a particular implementation of measureable area for drawing a combined log.
	/// It has a built in mechanism designed to narrow down the available drawing range if overall templates drawing range is smaller than what is available on paper.
	/// It also shifts starting point base don the distance given.
	/// </summary>
	public class LogMeasurableAreaForCombinedLogs : LogMeasurableArea
	{
		/// <summary>
		/// Real available drawing area
		/// </summary>
		public readonly double SCALE_AREA_AVAILABLE_ACROSS_ALL_TEMPLATES;
		/// <summary>
		/// Real available drawing area in client
		/// </summary>
		public readonly double SCALE_AREA_AVAILABLE_ACROSS_ALL_TEMPLATES_IN_CLIENT_UNITS;

		private double _startingDistance;

		public double VerticalAreaAvailableAcrossdAllTemplatesInClientUnits { set; get; }

		public override double PreviousPageDepthInClientUnits
		{
			// A combined section starts at the given distance instead of at a multiple of the
			// sheet height.
			get { return _startingDistance; }
		}

		public override double CurrentPageDepthInClientUnits
		{
			// Sheet index is ignored here; each combined section covers exactly one area height
			// below its starting distance.
			get { return VerticalMeasureAreaInClientUnits + _startingDistance; }
		}

		public LogMeasurableAreaForCombinedLogs(LogMeasurableArea measurableArea, double verticalMeasureableArea, double distance, double verticalMeasurableAreaAcrossAllTemplates)
			: base(measurableArea, verticalMeasureableArea)
		{
			_startingDistance = distance;
			GroundLevel = measurableArea.GroundLevel;
			Inclination = measurableArea.Inclination;
			InclinedRatio = measurableArea.InclinedRatio;
			SCALE_AREA_AVAILABLE_ACROSS_ALL_TEMPLATES = verticalMeasurableAreaAcrossAllTemplates;
			// Taken from the source area before this section's own area was applied, so it
			// reflects the full template height.
			SCALE_AREA_AVAILABLE_ACROSS_ALL_TEMPLATES_IN_CLIENT_UNITS = measurableArea.VerticalMeasureAreaInClientUnits;
		}

	}
}

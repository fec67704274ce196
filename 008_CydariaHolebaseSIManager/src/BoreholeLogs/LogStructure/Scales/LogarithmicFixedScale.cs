/*
 * Builds a logarithmic scale in which each value is the previous one times the absolute increment,
 * with Count+1 values starting at StartAt. Update counts how many extra factor steps each side
 * needs to reach the data. It stores the widened metadata in a new dynamic scale, and
 * ReplaceWithDynamicScale rebuilds this scale's values from it.
 */
using System;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class LogarithmicFixedScale : FixedScaleBase
    {
        private LogarithmicFixedScale() { }
        public LogarithmicFixedScale(FixedScaleMetadata metadata, string dataFormat)
        {
            Initialise(metadata, dataFormat);
        }

        private void Initialise(FixedScaleMetadata metadata, string dataFormat)
        {
            Metadata = metadata;
            // With no format given, "G29" is used.
            DataFormat = dataFormat ?? "G29";

            int count = Metadata.Count;
            decimal increment = Math.Abs(Metadata.Increment);
            // A factor of 1 would give no growth. In that case, or with a zero factor or a count
            // of zero or less, the values are left as they were.
            if (count > 0 && increment > 0 && increment != 1)
            {
                Values = new double[count + 1];
                FormattedValues = new string[count + 1];

                decimal incrementValue = Metadata.StartAt;
                for (int i = 0; i <= count; i++)
                {
                    Values[i] = (double)incrementValue;
                    FormattedValues[i] = incrementValue.ToString(DataFormat);
                    // Example: start 1, increment 10, count 3 gives 1, 10, 100, 1000. An increment
                    // of -10 gives the same values, because its absolute value is used.
                    incrementValue *= increment;
                }
            }
        }

        public override void Update(double tempMin, double tempMax)
        {
            // A factor below 1 makes the values fall, so the last value is the minimum.
            bool fromMinToMax = Metadata.Increment > 1;
            decimal startAtValue = Metadata.StartAt;
            int minExtraCount = 0, maxExtraCount = 0;
            // Measures against this scale's own values and not the dynamic scale, as the metadata
            // counts the extra steps of each side from the original ends.
            double originalMin = fromMinToMax ? Values.First() : Values.Last();
            double originalMax = fromMinToMax ? Values.Last() : Values.First();
            UpdateLogarithmicScale(Metadata, fromMinToMax, originalMin,
                originalMax, tempMin, tempMax, ref minExtraCount, ref maxExtraCount, ref startAtValue);

            // Nothing is replaced when the data already fit.
            if (minExtraCount > 0 || maxExtraCount > 0)
            {
                var newMd = UpdatedDynamicScale(startAtValue, minExtraCount, maxExtraCount);
                DynamicScale = new LogarithmicFixedScale(newMd, DataFormat);
            }
        }

        public override void ReplaceWithDynamicScale()
        {
            base.ReplaceWithDynamicScale();

            Initialise(DynamicScale.Metadata, DataFormat);
        }

        /// <summary>
        /// The clone shares the Metadata object and both arrays. DynamicScale is not copied.
        /// </summary>
        public override IFixedScale ScaleClone()
        {
            return new LogarithmicFixedScale()
            {
                Metadata = Metadata,
                DataTextPresentation = DataTextPresentation,
                Values = Values,
                FormattedValues = FormattedValues,
                DataFormat = DataFormat,
                MarkersHeight = MarkersHeight,
                ShowNumbers = ShowNumbers,
                ShowGrid = ShowGrid,
                IsDynamic = IsDynamic,
                DynamicPattern = DynamicPattern,
                GridSettings = GridSettings,
                HideExtremityValues = HideExtremityValues
            };
        }

        /// <summary>
        /// Steps outward from each end, one factor at a time, until the data are covered. Example:
        /// min 1, factor 10, tempMin 0.005 gives 0.1, 0.01, 0.001. So minExtraCount is 3, and on a
        /// rising scale the new start is 0.001.
        /// </summary>
        private void UpdateLogarithmicScale(FixedScaleMetadata metadata, bool fromMinToMax, double min, double max,
            double tempMin, double tempMax, ref int minExtraCount, ref int maxExtraCount, ref decimal startAtValue)
        {
            double increment = decimal.ToDouble(Math.Abs(metadata.Increment));

            if (tempMin < min)
            {
                bool finish = false;
                double temp = min;
                while (!finish)
                {
                    minExtraCount++;
                    // For a factor below 1, multiplying moves downward, so the operations are
                    // swapped to keep temp falling.
                    temp = increment > 1 ? (temp / increment) : (temp * increment);
                    finish = temp <= tempMin;
                }
                if(fromMinToMax)
                {
                    startAtValue = Convert.ToDecimal(temp);
                }
            }

            if (tempMax > max)
            {
                bool finish = false;
                double temp = max;
                while (!finish)
                {
                    maxExtraCount++;
                    temp = increment > 1 ? (temp * increment) : (temp / increment);
                    finish = temp >= tempMax;
                }
                // On a falling scale, the top end found here becomes the new start.
                if (!fromMinToMax)
                {
                    startAtValue = Convert.ToDecimal(temp);
                }
            }
        }
    }
}

/*
 * Builds a linear scale of Count+1 evenly spaced values from StartAt, with formatted labels, and
 * widens it when data fall outside its range. Without a DynamicPattern, Update widens the step by
 * whole multiples of the original range. With a pattern, it picks a new step from the pattern
 * times a power of ten. Either result is stored as DynamicScale. ReplaceWithDynamicScale rebuilds
 * this scale's own values from the dynamic scale's metadata.
 */
using System;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class FixedScale : FixedScaleBase
    {
        private FixedScale() { }

        public FixedScale(FixedScaleMetadata metadata, string dataFormat)
        {
            Initialise(metadata, dataFormat);
        }

        /// <summary>
        /// With a count of zero or less, or a zero increment, Values and FormattedValues are left
        /// as they were.
        /// </summary>
        private void Initialise(FixedScaleMetadata metadata, string dataFormat)
        {
            Metadata = metadata;
            DataFormat = dataFormat;

            int count = Metadata.Count;
            decimal increment = Metadata.Increment;
            if (count > 0 && increment != 0)
            {
                Values = new double[count + 1];
                FormattedValues = new string[count + 1];

                // Values accumulate in decimal and are converted one at a time. A step of 0.1 from
                // 0 therefore gives the exact labels 0.1, 0.2, 0.3.
                decimal incrementValue = Metadata.StartAt;
                for (int i = 0; i <= count; i++)
                {
                    Values[i] = (double)incrementValue;
                    FormattedValues[i] = incrementValue.ToString(DataFormat);
                    incrementValue += increment;
                }
            }
        }

        public override void Update(double tempMin, double tempMax)
        {
            // A negative increment means the values run downward, so the first value is the
            // maximum.
            bool fromMinToMax = Metadata.Increment > 0;
            // The 1-2-5 branch measures against the current scale, which is the dynamic one when
            // it exists.
            var scale = GetScale();
            double originalMin = fromMinToMax ? scale.Values.First() : scale.Values.Last();
            double originalMax = fromMinToMax ? scale.Values.Last() : scale.Values.First();


            if (DynamicPattern == null)
            {
                decimal startAtValue = Metadata.StartAt;
                int minExtraCount = 0, maxExtraCount = 0, minSideExtension = 0, maxSideExtension = 0;

                // The doubling branch measures against this scale's own values, not the dynamic
                // scale's. Each extension is therefore counted from the original ends.
                double originalMinClosest = fromMinToMax ? Values.First() : Values.Last();
                double originalMaxClosest = fromMinToMax ? Values.Last() : Values.First();
                // Both formulas give the distance between the two ends. For example, -5 and 15
                // give 5 + 15 = 20.
                double originalRange = Math.Sign(originalMaxClosest) == Math.Sign(originalMinClosest) ? Math.Abs(originalMaxClosest - originalMinClosest) : Math.Abs(originalMaxClosest) + Math.Abs(originalMinClosest);

                UpdateDoublingScale(Metadata, fromMinToMax, originalMinClosest, originalMaxClosest, originalRange, tempMin, tempMax, ref minExtraCount, ref maxExtraCount, ref startAtValue, ref minSideExtension, ref maxSideExtension);

                // When the data fit inside the range, no dynamic scale is created.
                if (minSideExtension > 0 || maxSideExtension > 0)
                {
                    // Worked example: start 0, step 2, Count 10, range 20, tempMin -25. That gives
                    // minSideExtension 2 and start 0 - 2*10*2 = -40. The step becomes 2 + 2*2 = 6,
                    // and the values run -40, -34, ..., 20.
                    var newMd = UpdatedDynamicScaleIncrement(startAtValue, minSideExtension, maxSideExtension);
                    DynamicScale = new FixedScale(newMd, DataFormat);
                }
            }
            else if (tempMax > originalMax || tempMin < originalMin)
            {
                // Update scale new pattern metadata.
                Update125Scale(tempMax, tempMin, fromMinToMax);
            }
        }

        /// <summary>
        /// The base call comes first; the values are then regenerated from the dynamic metadata.
        /// </summary>
        public override void ReplaceWithDynamicScale()
        {
            base.ReplaceWithDynamicScale();

            Initialise(DynamicScale.Metadata, DataFormat);
        }

        /// <summary>
        /// The clone shares the Metadata object and the Values and FormattedValues arrays.
        /// DynamicScale is not copied.
        /// </summary>
        public override IFixedScale ScaleClone()
        {
            return new FixedScale()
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

        private void UpdateDoublingScale(FixedScaleMetadata metadata, bool fromMinToMax, double min, double max, double originalRange,
            double tempMin, double tempMax,
            ref int minExtraCount, ref int maxExtraCount, ref decimal startAtValue, ref int minSideExtension, ref int maxSideExtension)
        {
            if (tempMin < min)
            {
                // The extension is a whole number of original ranges: tempMin -25 below a minimum
                // of 0 with range 20 gives ceiling(1.25) = 2.
                minSideExtension = (int)Math.Ceiling((min - tempMin) / originalRange);
                minExtraCount = minSideExtension * metadata.Count;
                if (fromMinToMax)
                {
                    // For a falling scale the start is the top value, so a low-side extension
                    // leaves it unchanged.
                    startAtValue = metadata.StartAt - metadata.Increment * metadata.Count * minSideExtension;
                }
            }

            if (tempMax > max)
            {
                maxSideExtension = (int)Math.Ceiling((tempMax - max) / originalRange);
                maxExtraCount = maxSideExtension * metadata.Count;
                if (!fromMinToMax)
                {
                    // For a falling scale the start is the top value, so it rises by whole
                    // original ranges.
                    startAtValue = metadata.StartAt + Math.Abs(metadata.Increment) * metadata.Count * maxSideExtension;
                }
            }
        }
        /// <summary>
        /// Example with pattern {1,2,5}, Count 10, data from 3 to 47. The range is 44, so the raw
        /// step is 4.4, which rounds up to the candidate 5. The start is floor(3/5)*5 = 0 and the
        /// end is 50, which covers 47.
        /// </summary>
        private void Update125Scale(double tempMax, double tempMin, bool fromMinToMax)
        {
            var newPattern = DynamicPattern;

            double range = Math.Sign(tempMax) == Math.Sign(tempMin) ? Math.Abs(tempMax - tempMin) : Math.Abs(tempMax) + Math.Abs(tempMin);
            double value = range / Metadata.Count;
            double newLowerValue = GetNewValueFor125Scale(value, newPattern);
            double newStart = (int)Math.Floor(tempMin / newLowerValue) * newLowerValue;
            double newEnd = newStart + newLowerValue * Metadata.Count;

            // Flooring the start can push the end below tempMax. The step is then recomputed over
            // the range from the new start until the scale reaches tempMax.
            while (tempMax > newEnd)
            {
                range = Math.Sign(tempMax) == Math.Sign(newStart) ? Math.Abs(tempMax - newStart) : Math.Abs(tempMax) + Math.Abs(newStart);
                value = range / Metadata.Count;
                newLowerValue = GetNewValueFor125Scale(value, newPattern);
                newStart = (int)Math.Floor(tempMin / newLowerValue) * newLowerValue;
                newEnd = newStart + newLowerValue * Metadata.Count;
            }

            // For a falling scale, the start moves to the top end and the step turns negative. For
            // example, 0 with step 5 becomes 50 with step -5.
            if (!fromMinToMax)
            {
                newStart = newStart + (newLowerValue * Metadata.Count);
                newLowerValue = newLowerValue * -1;
            }


            // The new metadata is built with isIncrementFixed set to false.
            DynamicScale = new FixedScale(new FixedScaleMetadata(Convert.ToDecimal(newStart), Convert.ToDecimal(newLowerValue), Metadata.Count, false), DataFormat);
        }
        /// <summary>
        /// Tries each pattern entry times the multiplier, then ten times the multiplier, and so on.
        /// It returns the first candidate at or above the requested value. For 0.15 with {1,2,5},
        /// the multiplier is 0.1, and 0.1 fails before 0.2 is returned.
        /// </summary>
        private double GetNewValueFor125Scale(double tempMax, int[] pattern, double range =0)
        {
            double candidate = tempMax;
            double multiplier = 1;

            // When range is zero, which is the default, the power of ten is taken from the value
            // itself.
            if (range == 0)
            {
                multiplier = GetMultiplier(tempMax);
            }
            else
            {
                multiplier = GetMultiplier(range);
            }

            bool found = false;
            while (!found)
            {
                for (int i = 0; i < pattern.Length; i++)
                {
                    candidate = pattern[i] * multiplier;
                    if (tempMax <= candidate)
                    {
                        found = true;
                        break;
                    }
                }
                multiplier = multiplier * 10;
            }


            return candidate;
        }
        /// <summary>
        /// Gets the power of ten from the exponent of a one-digit scientific string. For 4.4 the
        /// string is "4E+000", giving 1; for 0.044 it is "4E-002", giving 0.01. Rounding to one
        /// digit can raise the exponent: 9.9 gives "1E+001", so 10.
        /// </summary>
        private double GetMultiplier(double range)
        {
            double multiplier = 1;
            string startValue = range.ToString("E0");
            int startIndex = startValue.IndexOf("E") + 1;
            int count = Int32.Parse(startValue.Substring(startIndex, startValue.Length - startIndex));
            // An exponent of -1 is mapped straight to 0.1 instead of going through Math.Pow.
            if (count == -1)
            {
                multiplier = 0.1;
            }
            else
            {
                multiplier = Math.Pow(10, count);
            }

            return multiplier;
        }
    }
}

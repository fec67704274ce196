/*
 * Fills each value set of a horizontal scale with per-item text once the item count and the
 * chainage and offset values are known. SetConstants keeps the marker array and then walks
 * ValueSets. External chainage and offset items get strings formatted by ConvertToStringArray.
 * Every non-external item gets an array of null slots, which HorizontalScaleData.GetContent later
 * fills from its template item.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scale
{
    public class HorizontalScale
    {
        /// <summary>
        /// Stored as passed, not copied, so Markers hands back the caller's own array.
        /// </summary>
        private double[] _markers;

        public double Height { get; set; }

        public List<HorizontalScaleData> ValueSets { get; set; }

        public double[] Markers => _markers;

        public HorizontalScale()
        {
            ValueSets = new List<HorizontalScaleData>();
        }

        public void SetConstants(int itemsCount, decimal?[] chainages, string chainageFormat, decimal?[] offsets, string offsetFormat, double[] markers)
        {
            _markers = markers;

            foreach (var valueSet in ValueSets)
            {
                if (valueSet.TemplateItem is TemplateExternalItem)
                {
                    // A chainage array is used only when its length equals itemsCount; otherwise
                    // the value set keeps whatever Content it already had.
                    if ((valueSet.TemplateItem as TemplateExternalItem).Type == ExternalItem.Chainage && chainages != null && chainages.Length == itemsCount)
                    {
                        valueSet.Content = ConvertToStringArray(chainages, chainageFormat);

                        valueSet.ActualScale = true;
                        valueSet.ActualScaleFormat = chainageFormat;
                    }

                    if ((valueSet.TemplateItem as TemplateExternalItem).Type == ExternalItem.Offset && offsets != null && offsets.Length == itemsCount)
                    {
                        valueSet.Content = ConvertToStringArray(offsets, offsetFormat);
                    }
                }
                else
                {
                    // Null slots make GetContent call TemplateItem.GetData for each index on its
                    // first read.
                    valueSet.Content = new string[itemsCount];
                }
            }
        }

        private string[] ConvertToStringArray(decimal?[] source, string format)
        {
            string[] convertedSource = new string[source.Length];

            for (int i = 0; i < source.Length; i++)
            {
                if (source[i].HasValue)
                {
                    // Formats with the current culture, e.g. 12.5 with "0.00" gives "12.50"; a
                    // null entry becomes an empty string, which GetContent returns as is instead
                    // of asking the template item.
                    convertedSource[i] = source[i].Value.ToString(format);
                }
                else
                {
                    convertedSource[i] = string.Empty;
                }
            }

            return convertedSource;
        }
    }
}

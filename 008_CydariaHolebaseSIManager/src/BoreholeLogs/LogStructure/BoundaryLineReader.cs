/*
 * Builds and caches pen settings for geology boundary lines from the configuration pack's geology
 * line styles, keyed by each style's pick list ID as a string. Refresh fills the cache only when
 * it is empty. Reset drops the cache and empties the boundary line ID set, so the next Refresh
 * reloads the styles. Each style becomes a PenBuilder carrying a thickness, an ARGB hex colour and
 * an optional dash pattern, or null when the style has no line.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class BoundaryLineReader
    {
        /// <summary>
        /// Null until the first Refresh and again after Reset; values can be null for styles whose
        /// pattern is None.
        /// </summary>
        private Dictionary<string, PenBuilder> _geologyLineStyles;

        public Dictionary<string, PenBuilder> GeologyLineStyles
        {
            get
            {
                return _geologyLineStyles;
            }
        }

        /// <summary>
        /// Reset clears this set in place, so any caller holding the reference sees it emptied.
        /// </summary>
        private HashSet<Guid> _boundaryLineIds;

        public HashSet<Guid> BoundaryLineIds
        {
            get
            {
                return _boundaryLineIds;
            }
        }


        public BoundaryLineReader()
        {
            _boundaryLineIds = new HashSet<Guid>();
        }

        public void Reset()
        {
            _boundaryLineIds.Clear();
            _geologyLineStyles = null;
        }

        /// <summary>
        /// Styles are loaded only when the cache is null, so repeated calls do not reach the
        /// configuration pack again until Reset runs.
        /// </summary>
        public void Refresh()
        {
            if(_geologyLineStyles == null)
            {
                _geologyLineStyles = RetrieveData();
            }
        }

        private Dictionary<string, PenBuilder> RetrieveData()
        {
            Dictionary<string, PenBuilder> res = new Dictionary<string, PenBuilder>();

            IEnumerable<GeologyLineStyleDetails> styles = ServiceLocator.CPM.Geology.GetGeologyLineStyles();
            if (styles.Any())
                foreach (GeologyLineStyleDetails style in styles)
                {
                    PenBuilder penBuilder = GetPenBuilder(style);
                    // Dictionary.Add throws if two styles share a PickListId.
                    res.Add(style.PickListId.ToString(), penBuilder);
                }
            return res;
        }

        private PenBuilder GetPenBuilder(GeologyLineStyleDetails style)
        {
            PenBuilder penBuilder = null;

            // A None pattern leaves the builder null, and that null is still stored under the
            // style's key.
            if (style.LinePattern != GeologyLinePattern.None)
            {
                penBuilder = new PenBuilder(ServiceLocator.CPM.Geology.GetLineThickness(style.LineWeight));
                Color lineColour = Color.FromArgb(style.LineColourAlpha, style.LineColourRed, style.LineColourGreen, style.LineColourBlue);
                string colString = ColourToHex(lineColour); ;
                penBuilder.ColourString = colString;
                List<double> linePattern = null;

                // Dash gives the sequence 12,6 and RoundDot gives 1,5. Solid and any unrecognised
                // pattern keep linePattern null, so no Pattern is set.
                switch (style.LinePattern)
                {
                    case GeologyLinePattern.Dash:
                        linePattern = new List<double>() { 12, 6 };
                        break;
                    case GeologyLinePattern.RoundDot:
                        linePattern = new List<double>() { 1, 5 };
                        break;
                    case GeologyLinePattern.Solid:
                        break;
                    default:
                        ServiceLocator.GlobalLogger.LogInfo($"Unknown LinePattern: {style.LinePattern}. Standard black solid line will be used instead.");
                        break;
                }
                if (linePattern != null)
                {
                    penBuilder.Pattern = string.Join(",", linePattern);
                }
            }

            return penBuilder;
        }

        /// <summary>
        /// Each channel is written as uppercase hex and padded to two digits, in alpha, red, green,
        /// blue order; for example A=255, R=10, G=0, B=171 gives "#FF0A00AB".
        /// </summary>
        public string ColourToHex(Color color)
        {
            //Arange alpha-red-green-blue hex reprentation
            return string.Format("#{0}{1}{2}{3}",
                color.A.ToString("X").Length == 1 ? string.Format("0{0}", color.A.ToString("X")) : color.A.ToString("X"),
                color.R.ToString("X").Length == 1 ? string.Format("0{0}", color.R.ToString("X")) : color.R.ToString("X"),
                color.G.ToString("X").Length == 1 ? string.Format("0{0}", color.G.ToString("X")) : color.G.ToString("X"),
                color.B.ToString("X").Length == 1 ? string.Format("0{0}", color.B.ToString("X")) : color.B.ToString("X"));
        }
    }
}

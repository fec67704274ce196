/*
 * Holds the layout settings for a stratigraphic legend and builds its entries, which are pairs of
 * image brush and text, through the DataReader. The legend is built once and cached until
 * ClearLegend is called. Expression and PresentationType throw NotSupportedException on any
 * access.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateStratigraphicLegendItem : ITemplateReference
    {
        public string TopDepth { get; set; }
        public string BaseDepth { get; set; }
        public string GroundLevelEntity { get; set; }
        public string GroundLevelProperty { get; set; }
        public string ReferenceObject { get; set; }
        public double Width { get; set; }
        public string Header { get; set; }
        public string TextField { get; set; }
        public string IconText { get; set; }
        public double IconWidth { get; set; }
        public double IconHeight { get; set; }
        public TextPresentation HeaderPresentation { get; set; }
        public TextPresentation TextPresentation { get; set; }
        public DataReader DataReader { get; set; }
        private IEnumerable<KeyValuePair<ImageBrush, string>> _legend;

        /// <summary>
        /// The show flags only matter on a call that builds the legend; later calls return the
        /// cached result whatever flags they pass, so call ClearLegend first to rebuild with new
        /// flags.
        /// </summary>
        public IEnumerable<KeyValuePair<ImageBrush, string>> GetData(bool[] show)
        {
            if (_legend == null)
            {
                Log.Debug("[Quick Sections, Data Reader] Building legend start");
                _legend = DataReader.GetStratigraphicLegend(this, show);
                Log.Debug("[Quick Sections, Data Reader] Building legend end");
            }
            return _legend;
        }

        public void ClearLegend()
        {
            _legend = null;
        }

        public ExpressionContainer Expression
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public PresentationType PresentationType
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
    }
}

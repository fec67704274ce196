namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using XmlEnums;

    /// <summary> 
    /// Provides a Legend of images and descriptions
    /// </summary> 
    public class TemplateLegendItem : ITemplateReference
    {
        /// <summary>
        /// Private Data
        /// </summary>
        private IEnumerable<KeyValuePair<ImageBrush, string>> _legend;

        /// <summary>
        /// Gets or sets ReferenceObject
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        /// Gets or sets Width
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets Header Text
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets TextField Source
        /// </summary>
        public string TextField { get; set; }

        /// <summary>
        /// Gets or sets Icon Text
        /// </summary>
        public string IconText { get; set; }

        /// <summary>
        /// Gets or sets Icon Width
        /// </summary>
        public double IconWidth { get; set; }

        /// <summary>
        /// Gets or sets Icon Height
        /// </summary>
        public double IconHeight { get; set; }

        /// <summary>
        /// Gets or sets HeaderPresentation
        /// </summary>
        public TextPresentation HeaderPresentation { get; set; }

        /// <summary>
        /// Gets or sets TextPresentation
        /// </summary>
        public TextPresentation TextPresentation { get; set; }

        /// <summary>
        /// Gets or sets DataReader
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Get the data for the template item
        /// </summary>
        /// <returns>The legend data</returns>
        public IEnumerable<KeyValuePair<ImageBrush, string>> GetData()
        {
            // this is store data and is the same for every page, but is called each time the template item is used
            // so this will prevent reading the legend from database multiple times
            if (_legend == null)
            {
                Log.Debug("[Quick Sections, Data Reader] Building legend start");

                // Have to sort here, this allows the use of taking steps to get the legend a different way to just using the table
                this._legend = this.DataReader.GetLegend(ReferenceObject, IconText, TextField).OrderBy(x => x.Value);

                Log.Debug("[Quick Sections, Data Reader] Building legend end");
            }

            return _legend;
        }

        /// <summary>
        /// Get the data for the template item
        /// </summary>
        /// <param name="show">List of elements to show where the null element in _legend has a corresponding boolean</param>
        /// <returns>The legend data</returns>
        public IEnumerable<KeyValuePair<ImageBrush, string>> GetData(bool[] show)
        {
            // this is store data and is the same for every page, but is called each time the template item is used
            // so this will prevent reading the legend from database multiple times
            if (_legend == null)
            {
                Log.Debug("[Quick Sections, Data Reader] Building legend start");

                // Have to sort here, this allows the use of taking steps to get the legend a different way to just using the table
                this._legend = this.DataReader.GetLegend(ReferenceObject, IconText, TextField, show).OrderBy(x => x.Value);

                Log.Debug("[Quick Sections, Data Reader] Building legend end");
            }

            return _legend;
        }

        /// <summary>
        /// Clears the legend so that it can be rebuilt for the next log
        /// </summary>
        public void ClearLegend()
        {
            // Must be called between logs, or the legend built for the previous log is reused.
            this._legend = null;
        }

        /// <summary>
        /// Gets or sets Expression - Not supported
        /// </summary>
        public Expressions.ExpressionContainer Expression { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        /// <summary>
        /// Gets or sets Presentation Type - Not supported
        /// </summary>
        public PresentationType PresentationType { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }
}

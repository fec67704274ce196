/*
 * Describes a scatter-graph entry for a log column. GetData hands the reference object, the X and
 * Y positions, the point vector value and the item itself to the DataReader, which returns the
 * depth-related items to plot. The VectorSymbol setter scales a symbol by Scale when Scale is
 * valid, then freezes it, so Scale has to be assigned before the symbol for the scaling to take
 * effect. Adjust forwards a ratio to the text presentation, fixed scale and legend. TemplateClone
 * returns a new item with every setting of the source.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateGraphScatterItem : ITemplateListItem, ITemplateReference, IHorizontallyScaledItem, IDepthItemExpression
    {
        public string XPos { get; set; }
        public LogProperty YPos { get; set; }
        public ScalingParameter Scale { get; set; }
        public string PointVectorValue { get; set; }

        private DrawingGroup _vectorSymbol;

        public DrawingGroup VectorSymbol
        {
            get { return _vectorSymbol; }
            set
            {
                _vectorSymbol = value;
                // A null symbol is stored as it is, with no scaling and no freezing.
                if (_vectorSymbol != null)
                {
                    if (Scale != null && Scale.IsValid())
                    {
                        Scale.ScaleDrawingGroup(_vectorSymbol);
                    }
                    // Freezing makes the group read-only, so nothing can change it after this
                    // point, including a Scale assigned later; WPF also allows a frozen drawing to
                    // be used from other threads.
                    _vectorSymbol.Freeze();
                }
            }
        }

        public string ReferenceObject { get; set; }
        public PresentationType PresentationType { get; set; }
        public DataReader DataReader { get; set; }
        public ExpressionContainer Expression { get; set; }
        public ExpressionContainer AggregateExpression { get; set; }
        public IFixedLegend Legend { get; set; }
        public IFixedScale FixedScale { get; set; }
        public TextPresentation TextPresentation { get; set; }

        public IEnumerable<DepthRelatedItem> GetData() { return DataReader.GetGraphScatterItems(ReferenceObject, XPos, YPos, PointVectorValue, this); }

        /// <summary>
        /// VectorSymbol, Legend and DrawingAlignment are copied; the symbol is shared as already
        /// scaled and frozen.
        /// </summary>
        public ITemplateListItem TemplateClone()
        {
            // Assigning the _vectorSymbol field rather than VectorSymbol skips the setter, so
            // Scale is not applied to the symbol a second time.
            return new TemplateGraphScatterItem
            {
                ReferenceObject = ReferenceObject,
                YPos = YPos,
                XPos = XPos,
                PointVectorValue = PointVectorValue,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Expression = Expression,
                AggregateExpression = AggregateExpression,
                Scale = Scale,
                TextPresentation = TextPresentation,
                FixedScale = FixedScale,
                Legend = Legend,
                DrawingAlignment = DrawingAlignment,
                _vectorSymbol = _vectorSymbol
            };
        }

        /// <summary>
        /// Each of the three optional parts gets the ratio only when it is set; Scale is not
        /// adjusted here.
        /// </summary>
        public void Adjust(AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
            if (FixedScale != null)
            {
                FixedScale.Adjust(ratio);
            }
            if (Legend != null)
            {
                Legend.Adjust(ratio);
            }
        }

        /// <summary>
        /// This item keeps no inner list or links: any get or set of InnerList or Links throws
        /// NotSupportedException.
        /// </summary>
        public List<ITemplateListItem> InnerList
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public Dictionary<string, string> Links
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
        public DrawingAlignment DrawingAlignment { get; set; }
    }
}

/*
 * Holds the settings for a connector bar item: two horizontal position strings, a vertical
 * LogProperty, two expressions, a legend, a fixed scale and a text presentation. GetData hands the
 * whole item to DataReader.GetConnectorBarItems, and Adjust scales its presentation parts. The
 * list and link members required by ITemplateListItem are not supported.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using PresentationType = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.PresentationType;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateConnectorBarItem : ITemplateListItem, ITemplateReference, IHorizontallyScaledItemX2
    {
        public string XPos { get; set; }
        public string X2Pos { get; set; }
        public LogProperty YPos { get; set; }

        public DrawingAlignment DrawingAlignment { get; set; }

        public string ReferenceObject
        {
            get;
            set;
        }
        public Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.PresentationType PresentationType { get; set; }
        public DataReader DataReader { get; set; }
        public ExpressionContainer Expression { get; set; }
        public ExpressionContainer Expression2 { get; set; }
        public IFixedLegend Legend { get; set; }
        public IFixedScale FixedScale { get; set; }
        public TextPresentation TextPresentation { get; set; }

        /// <summary>
        /// Passes the whole item to the reader instead of the separate arguments that the depth
        /// items use.
        /// </summary>
        public IEnumerable<DepthRelatedItem> GetData()
        {
            return DataReader.GetConnectorBarItems(this);
        }

        /// <summary>
        /// Assigns every settable property from this item to the new one; InnerList and Links are
        /// left out because they throw.
        /// </summary>
        public ITemplateListItem TemplateClone()
        {
            return new TemplateConnectorBarItem
            {
                ReferenceObject = ReferenceObject,
                YPos = YPos,
                XPos = XPos,
                X2Pos = X2Pos,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Expression = Expression,
                Expression2 = Expression2,
                Legend = Legend,
                TextPresentation = TextPresentation,
                DrawingAlignment = DrawingAlignment,
                FixedScale = FixedScale,
            };
        }

        /// <summary>
        /// The text presentation, fixed scale and legend are each scaled with the same ratio when
        /// present; a null part is skipped.
        /// </summary>
        public void Adjust(AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
                TextPresentation.Adjust(ratio);
            if (FixedScale != null)
                FixedScale.Adjust(ratio);
            if (Legend != null)
                Legend.Adjust(ratio);
        }

        /// <summary>
        /// Any read or write throws NotSupportedException, so callers must not walk or assign
        /// nested items on this type.
        /// </summary>
        public List<ITemplateListItem> InnerList
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Links likewise throws on both get and set.
        /// </summary>
        public Dictionary<string, string> Links
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
    }
}

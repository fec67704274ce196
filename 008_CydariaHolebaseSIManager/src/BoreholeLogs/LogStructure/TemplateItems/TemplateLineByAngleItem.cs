/*
 * Holds the settings for an item that reads depth-ranged data keyed by an Angle string and carries
 * a PenBuilder. Many ITemplateListItem members throw NotSupportedException on access, and Adjust
 * does nothing.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using System.Drawing;
using PresentationType = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.PresentationType;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateLineByAngleItem : ITemplateListItem, ITemplateReference
    {
        /// <summary>
        /// Starts as HorizontalLine, so an item built without a presentation type still has one.
        /// </summary>
        private PresentationType _presentationType = PresentationType.HorizontalLine;

        /// <summary>
        /// InnerList, Links, DrawingAlignment, Expression and TextPresentation all throw on get and
        /// set; code that handles list items generically must not touch them on this type.
        /// </summary>
        public List<ITemplateListItem> InnerList
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public Dictionary<string, string> Links
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public DrawingAlignment DrawingAlignment
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public ExpressionContainer Expression
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }


        public TextPresentation TextPresentation
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public string ReferenceObject { get; set; }
        public LogProperty TopDepth { get; set; }
        public LogProperty BaseDepth { get; set; }
        public string Angle { get; set; }
        public PresentationType PresentationType
        {
            get { return _presentationType; }
            set { _presentationType = value; }
        }
        public DataReader DataReader { get; set; }
        public PenBuilder Pen { get; set; }

        public IEnumerable<DepthRelatedItem> GetData()
        {
            // Angle goes in the argument slot where TemplateCentredDepthItem passes LegendCode;
            // the style, inner list and trailing item are null, and order is 0.
            return DataReader.GetDepthRelatedItems(null, ReferenceObject, Angle, null, TopDepth, 0, null, BaseDepth, null, null);
        }

        /// <summary>
        /// Only the supported properties are copied; reading the throwing ones here would raise
        /// NotSupportedException.
        /// </summary>
        public ITemplateListItem TemplateClone()
        {
            return new TemplateLineByAngleItem
            {
                ReferenceObject = ReferenceObject,
                TopDepth = TopDepth,
                BaseDepth = BaseDepth,
                Angle = Angle,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Pen = Pen,
            };
        }

        /// <summary>
        /// Left empty: no part of this item, Pen included, is scaled by the ratio.
        /// </summary>
        public void Adjust(AdjustmentRatio ratio)
        {
        }
    }
}

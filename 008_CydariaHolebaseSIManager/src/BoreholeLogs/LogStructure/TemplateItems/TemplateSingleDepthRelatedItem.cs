using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    /// <summary>
    /// Template item that reads depth-related records for one reference object and, for
    /// installations, attaches symbols and images to the inner columns of each returned record.
    /// </summary>
    public class TemplateSingleDepthRelatedItem : ITemplateListItem, ITemplateReference, IDepthItemExpression
    {
        /// <summary>
        ///     The reference object
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        ///     The depth
        /// </summary>
        public LogProperty Depth { get; set; }

        /// <summary>
        ///     The order in which this item is to be displayed
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        ///     The reference property
        /// </summary>
        public string ReferenceProperty { get; set; }

        /// <summary>
        ///     The data reader
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        ///     The add line
        /// </summary>
        public bool AddLine { get; set; }

        /// <summary>
        ///     The vertical aligment
        /// </summary>
        public DataVerticalAlignment VerticalAligment { get; set; }

        /// <summary>
        ///     The presentation type
        /// </summary>
        public PresentationType PresentationType { get; set; }

        /// <summary>
        ///     The text presentation
        /// </summary>
        public TextPresentation TextPresentation { get; set; }

        /// <summary>
        ///     The drawing alignment
        /// </summary>
        public DrawingAlignment DrawingAlignment { get; set; }

        /// <summary>
        ///     The splitters
        /// </summary>
        public List<ISplitter> Splitters { get; set; }

        /// <summary>
        ///     Gets the data
        /// </summary>
        /// <returns>
        ///     List
        /// </returns>
        IEnumerable<DepthRelatedItem> ITemplateListItem.GetData()
        {
            // Inner item lists of each returned record are indexed in step with InnerList, so
            // item.InnerItems[i] below belongs to InnerList[i].
            var returnList = DataReader.GetDepthRelatedItems(null,
                ReferenceObject, ReferenceProperty, Splitters, Depth, Order, InnerList, null, null, this);
            switch (PresentationType)
            {
                case PresentationType.Image:
                    DataReader.MapImages(this.ReferenceObject, this.ReferenceProperty, returnList);
                    break;
                case PresentationType.Installation:
                    // Each symbol column is handled in turn; a split done for an earlier column
                    // changes returnList before later columns are mapped.
                    if (InnerList != null)
                    {
                        for (int i = 0; i < InnerList.Count; i++)
                        {
                            // Point symbols always get the split of unlinked pipe records before
                            // mapping, so each installation carries its own symbol.
                            if (InnerList[i].PresentationType == PresentationType.PointSymbol && (InnerList[i] is TemplateSingleDepthRelatedItem))
                            {
                                SplitNullPipeReferencesToDifferentInstallations(ref returnList, i);
                                foreach(DepthRelatedItem item in returnList)
                                { 
                                    DataReader.MapInstallationSymbols(InnerList[i].ReferenceObject, (InnerList[i] as TemplateSingleDepthRelatedItem).ReferenceProperty, item.InnerItems[i]);
                                }
                            }
                            else if (InnerList[i].PresentationType == PresentationType.CoverSymbol || InnerList[i].PresentationType == PresentationType.CapSymbol)
                            {
                                // Only cover symbols are split; cap symbols are mapped on the
                                // records as they stand.
                                if (InnerList[i] is TemplateLinearPointSymbolItem)
                                {
                                    if (InnerList[i].PresentationType == PresentationType.CoverSymbol)
                                    {
                                        SplitNullPipeReferencesToDifferentInstallations(ref returnList, i);
                                    }
                                    foreach (DepthRelatedItem item in returnList)
                                    {
                                        DataReader.MapInstallationSymbols(InnerList[i].ReferenceObject, (InnerList[i] as TemplateLinearPointSymbolItem).Property, item.InnerItems[i]);
                                    } 
                                }
                            }

                        }
                    }
                    break;
                default:
                    break;
            }

            //Mapping Images for installations
            if (InnerList != null)
            {
                // Image columns are mapped for every presentation type, after any installation
                // splitting, so images land on the split records.
                for (int i = 0; i < InnerList.Count; i++)
                {
                    if (InnerList[i].PresentationType == PresentationType.Image && (InnerList[i] is TemplateDepthRelatedItem))
                    {
                        foreach (DepthRelatedItem item in returnList)
                        {
                            DataReader.MapImages(InnerList[i].ReferenceObject, (InnerList[i] as TemplateDepthRelatedItem).LegendCode, item.InnerItems[i]);
                        }
                     
                    }
                }
            }
            

            // Records come back with their symbols and images attached.
            return returnList;
        }

        /// <summary>
        /// Splits the depth related data into different installations when null references in pipes are checked against coresponding symbol (because, coresponding symbol is marked with that element, thus one install is always separated.
        /// This behaviour is not expected when following combo items are present (referencing): linked pipe - pipe => and in the same time: across -arrow connections
        /// </summary>
        /// <param name="depthRelatedData">List of depth related data read directly for specific template item</param>
        /// <param name="innerIndex">index of symbol column for which this data was read</param>
        public void SplitNullPipeReferencesToDifferentInstallations(ref List<DepthRelatedItem> depthRelatedData, int innerIndex)
        {
            // With zero or one record there is nothing to separate, so the list is left unchanged.
            if (depthRelatedData != null && depthRelatedData.Count > 1) //only check when there is something to compare
            {
                int innerItemIndex = 0;
                for (int j = 0; j < depthRelatedData.Count; j++)
                {
                    // Only records with no legend are treated as unlinked pipes; records with a
                    // legend keep all their symbol entries.
                    if (string.IsNullOrWhiteSpace(depthRelatedData[j].Legend) && depthRelatedData[j].InnerItems.Count > 1 && depthRelatedData[j].InnerItems[innerIndex].Count > 0 && depthRelatedData[j].InnerItems[innerIndex].Count > innerItemIndex) //only move null references - actually pipes, other will be used
                    {
                        // The n-th record without a legend keeps the n-th entry of its symbol
                        // column, so the first such record takes entry 0, the second takes entry
                        // 1, and so on.
                        DepthRelatedItem pipeInstallation = depthRelatedData[j].InnerItems[innerIndex][innerItemIndex]; //first index will be used, because of current search algorithm is in the end exactly the same!
                        // The column is replaced with a new list holding that one entry, so the
                        // other entries drop out of this record.
                        depthRelatedData[j].InnerItems[innerIndex] = new List<DepthRelatedItem>();
                        depthRelatedData[j].InnerItems[innerIndex].Add(pipeInstallation);                        
                        //next element might be in wrong place
                        innerItemIndex++; //condition: we know that there was at least 1 element, and index is starting from 0
                    }
                }
            }
        }


        /// <summary>
        ///     The inner list
        /// </summary>
        public List<ITemplateListItem> InnerList { get; set; }

        /// <summary>
        ///     The links
        /// </summary>
        public Dictionary<string, string> Links { get; set; }

        /// <summary>
        ///     The expression
        /// </summary>
        public ExpressionContainer Expression { get; set; }

        /// <summary>
        ///     The aggregate expression
        /// </summary>
        public ExpressionContainer AggregateExpression { get; set; }

        /// <summary>
        ///     Templates the clone.
        /// </summary>
        /// <returns>TemplateSingleDepthRelatedItem</returns>
        public ITemplateListItem TemplateClone()
        {
            // The clone shares InnerList, Splitters, Links and the expressions with the template
            // rather than copying them.
            return new TemplateSingleDepthRelatedItem
            {
                ReferenceObject = ReferenceObject,
                ReferenceProperty = ReferenceProperty,
                DataReader = DataReader,
                AddLine = AddLine,
                Depth = Depth,
                Order = Order,
                Expression = Expression,
                AggregateExpression = AggregateExpression,
                InnerList = InnerList,
                Links = Links,
                PresentationType = PresentationType,
                Splitters = Splitters,
                VerticalAligment = VerticalAligment,
                TextPresentation = TextPresentation,
                DrawingAlignment = DrawingAlignment
            };
        }

        /// <summary>
        ///     Adjusts the specified horizontal ratio.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        public void Adjust(AdjustmentRatio ratio)
        {
            // Text style and every inner item are scaled by the same ratio, so nested columns keep
            // their proportions.
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }

            if (InnerList != null)
            {
                foreach (var item in InnerList)
                {
                    item.Adjust(ratio);
                }
            }
        }

        /// <summary>
        ///     Equals the specified TemplateSingleDepthRelatedItem
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>True if equal</returns>
        public override bool Equals(Object obj)
        {
            var returnValue = false;
            var item = obj as TemplateSingleDepthRelatedItem;
            // ReferenceObject must not be null here, or Equals throws.
            if (item != null && ReferenceObject.Equals(item.ReferenceObject) && Equals(Depth, item.Depth) &&
                PresentationType.Equals(item.PresentationType))
            {
                // The property names are compared when both are set; otherwise both expressions
                // are compared by their text. When neither pair is complete the items are never
                // equal.
                if (ReferenceProperty != null && item.ReferenceProperty != null)
                {
                    returnValue = ReferenceProperty.Equals(item.ReferenceProperty);
                }
                else if ((Expression != null) && (item.Expression != null))
                {
                    returnValue = Expression.Expression == item.Expression.Expression;
                }
            }

            return returnValue;
        }

        /// <summary>
        ///     Gets the hash code for this instance.
        /// </summary>
        /// <returns>Integer representing the hash code</returns>
        public override int GetHashCode()
        {
            // The hash combines the same fields that Equals can compare, through an anonymous
            // type.
            return new { ReferenceObject, Depth, PresentationType, ReferenceProperty, Expression }.GetHashCode();
        }
    }
}

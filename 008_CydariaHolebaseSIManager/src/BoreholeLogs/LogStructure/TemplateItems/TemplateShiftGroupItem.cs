/*
 * Describes a shift entry that groups several properties, with one slot per cell. GetData passes
 * the reference object, the GroupedContent array and the order to the DataReader, which returns
 * the shift-related items. Items are equal when their ReferenceObject strings match, and a clone
 * gets its own array holding the same entries.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateShiftGroupItem : ITemplateListItem, ITemplateReference
    {
        public string ReferenceObject { get; set; }
        public PresentationType PresentationType { get; set; }
        public TextPresentation TextPresentation { get; set; }
        public DrawingAlignment DrawingAlignment { get; set; }
        public DataReader DataReader { get; set; }
        public int Order { get; set; }
        public GroupedProperty[] GroupedContent { get; set; }

        /// <summary>
        /// For example, cellsCount 3 gives three slots, each holding GroupedProperty's default
        /// until it is filled.
        /// </summary>
        public TemplateShiftGroupItem(int cellsCount) { GroupedContent = new GroupedProperty[cellsCount]; }

        public IEnumerable<DepthRelatedItem> GetData() { return DataReader.GetShiftRelatedItems(ReferenceObject, GroupedContent, Order); }

        public void Adjust(AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
        }

        public override bool Equals(object obj)
        {
            var that = obj as TemplateShiftGroupItem;
            // Only ReferenceObject is compared, and GetHashCode hashes just that member, so the
            // two stay consistent.
            return that != null && that.ReferenceObject.Equals(ReferenceObject);
        }

        public override int GetHashCode() { return ReferenceObject.GetHashCode(); }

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

        public ExpressionContainer Expression
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
        
        public ITemplateListItem TemplateClone()
        {
            // Because the clone gets a new array of the same length, replacing a slot in the clone
            // leaves the source's array untouched.
            var clone = new GroupedProperty[GroupedContent.Length];
            for (int i = 0; i < GroupedContent.Length; i++)
            {
                clone[i] = GroupedContent[i];
            }

            // The array allocated by this constructor call is replaced at once by the
            // initializer's GroupedContent.
            return new TemplateShiftGroupItem(GroupedContent.Length)
            {
                Order = Order,
                ReferenceObject = ReferenceObject,
                PresentationType = PresentationType,
                DataReader = DataReader,
                GroupedContent = clone,
                TextPresentation = TextPresentation,
                DrawingAlignment = DrawingAlignment
            };
        }
    }
}

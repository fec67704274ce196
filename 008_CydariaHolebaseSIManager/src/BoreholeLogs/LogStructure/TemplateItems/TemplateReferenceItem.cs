using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using System.Linq;
    using XmlEnums;

    /// <summary>
    /// Base item for getting values from a field record (the first one)
    /// </summary>
    public class TemplateReferenceItem : ITemplateItem, ITemplateReference
    {
        #region ITemplateReference
        /// <summary> Gets or sets Data Reference Object
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        /// Gets or sets Reference Field
        /// </summary>
        public string ReferenceField { get; set; }

        /// <summary>
        /// Gets or sets Presentation Type
        /// </summary>
        public PresentationType PresentationType { get; set; }
        #endregion

        /// <summary>
        /// Gets or sets The data reader
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Return the data described by this template item
        /// </summary>
        /// <returns>The data as a string</returns>
        public string GetData()
        {
            string dataItem = string.Empty;

            if (Expression == null)
            {
                var dataObject = DataReader.GetPropertyValues(ReferenceObject, ReferenceObject, ReferenceField);
                // FirstOrDefault gives null when there are no records, shown as an empty string.
                var firstValue = dataObject.Item1.FirstOrDefault();
                // The tuple is used on the line above before this check, so it is only a guard for
                // Item2.
                if (dataObject != null)
                {
                    var valueFormat = string.Format("{{0:{0}}}", dataObject.Item2);
                    dataItem = firstValue == null ? string.Empty : string.Format(valueFormat, firstValue);
                }
            }
            else
            {
                // A null expression result leaves the empty string.
                var result = DataReader.GetExpressionResult(ReferenceObject, Expression);
                if (result != null)
                {
                    dataItem = result.ToString();
                }
            }

            return dataItem;
        }

        /// <summary>
        /// Gets or sets Expression used to get value
        /// </summary>
        public ExpressionContainer Expression { get; set; }

        /// <summary>
        /// Clone the template item
        /// </summary>
        /// <returns>The cloned item</returns>
        public ITemplateItem TemplateClone()
        {
            return new TemplateReferenceItem()
            {
                ReferenceObject = this.ReferenceObject,
                ReferenceField = this.ReferenceField,
                PresentationType = this.PresentationType,
                DataReader = this.DataReader,
                Expression = Expression
            };              
        }
    }
}

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using System.Collections.Generic;
    using Expressions;
    using XmlEnums;

    /// <summary>
    /// List Reference Returns a string list
    /// </summary>
    public class TemplateListReferenceItem : ITemplateReference
    {
        #region ITemplateReference

        /// <summary>
        /// Gets or sets The reference data object
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        /// Gets or sets The Reference Field
        /// </summary>
        public string ReferenceField { get; set; }

        /// <summary>
        /// Gets or sets The Presentation type
        /// </summary>
        public PresentationType PresentationType { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets The data reader
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Gets or sets The index of the element to use next
        /// </summary>
        public int NextToBeUsed { get; set; }

        /// <summary>
        /// Gets or sets The last line which was drawn
        /// </summary>
        public int LinesDrawn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all the data has been drawn
        /// </summary>
        public bool Finished { get; set; }
        
        /// <summary>
        /// Get the data that the item represents
        /// </summary>
        /// <returns>The data</returns>
        public List<string> GetData()
        {
            // Null values become empty strings so the list keeps one entry per record.
            var data = new List<string>();
            
            if (Expression == null)
            {
                var dataField = DataReader.GetPropertyValues(ReferenceObject, ReferenceObject, ReferenceField);
                // Item2 is a .NET format specifier; for example "0.00" builds "{0:0.00}" and 2.5
                // is shown as "2.50".
                var valueFormat = string.Format("{{0:{0}}}", dataField.Item2);
                
                foreach (var value in dataField.Item1)
                {
                    data.Add(value == null ? string.Empty : string.Format(valueFormat, value));
                }
            }
            else
            {
                data = DataReader.GetExpressionResults(ReferenceObject, Expression);                
            }

            return data;
        }

        /// <summary>
        /// Gets or sets The expression
        /// </summary>
        public ExpressionContainer Expression { get; set; }

        /// <summary>
        /// Clone the template item
        /// </summary>
        /// <returns>The cloned template item</returns>
        public TemplateListReferenceItem TemplateClone()
        {
            // Progress fields NextToBeUsed, LinesDrawn and Finished start at their defaults in the
            // clone.
            return new TemplateListReferenceItem()
            {
                ReferenceObject = this.ReferenceObject, 
                ReferenceField = this.ReferenceField, 
                PresentationType = this.PresentationType, 
                DataReader = this.DataReader,
                Expression = Expression
            };
        }

        /// <summary>
        /// Resets the data for this template item
        /// </summary>
        public void Reset()
        {
            // Returns drawing progress to the start so the list can be drawn again from the first
            // element.
            this.NextToBeUsed = 0;
            this.LinesDrawn = 0;
            this.Finished = false;
        }
    }
}

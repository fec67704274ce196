namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using System;

    /// <summary>
    /// This TemplateItem stands for external code written in as items
    /// User presses a button, gets a list, selects an item and it will output that page
    /// </summary>
    public class TemplateExternalItem : ITemplateItem
    {
        /// <summary>
        /// Private copy of the Type
        /// </summary>
        private ExternalItem _type;

        /// <summary>
        /// Gets or sets the identifier
        /// </summary>
        public ExternalItem Type 
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <returns>Not supported</returns>
        public string GetData()
        {
            // This item has no text value; callers must use Type instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clone the template
        /// </summary>
        /// <returns>The cloned object</returns>
        public ITemplateItem TemplateClone()
        {
            // Only the external item identifier carries state.
            return new TemplateExternalItem()
            {
                Type = _type
            };
        }
    }
}

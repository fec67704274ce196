namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using IOC;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;

    /// <summary>
    /// Retrieve the COMPANY_ADDRESS from configuration pack options
    /// </summary>
    public class TemplateCompanyAddress : ITemplateItem
    {
        /// <summary>
        /// Return the Company Address
        /// </summary>
        /// <returns>Company Address</returns>
        public string GetData()
        {
            // The address is read on every call; the second argument passed is false.
            return ServiceLocator.CPM.Option.GetOption(OptionKey.CompanyAddress, false);
        }

        /// <summary>
        /// Clone the current template item
        /// </summary>
        /// <returns>Fixed object</returns>
        public ITemplateItem TemplateClone()
        {
            // The item holds no state, so the same instance is shared instead of copied.
            return this;
        }
    }
}

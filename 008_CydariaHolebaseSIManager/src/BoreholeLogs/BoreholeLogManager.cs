using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Web;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Documents;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    /// <summary>
    /// A session's borehole log services: the stored borehole log templates and the logs made by
    /// the web service.
    /// </summary>
    public class BoreholeLogManager
    {
        private WebBoreholeLogManager _web;

        public WebBoreholeLogManager Web => _web ?? (_web = new WebBoreholeLogManager());

        /// <summary>
        /// The borehole log template documents; only the active ones when onlyActive is set.
        /// </summary>
        public static List<Document> GetBoreholeDocuments(bool onlyActive)
        {
            return ServiceLocator.Manager.Document.GetDocuments(DocumentType.boreholeLog_templates, onlyActive).ToList();
        }
    }
}

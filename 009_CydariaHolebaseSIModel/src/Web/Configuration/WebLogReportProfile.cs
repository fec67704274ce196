using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Log Report Profile
    /// </summary>
    public class WebLogReportProfile
    {
        /// <summary>
        /// Profile Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Profile Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Profile Creation Date
        /// </summary>
        public DateTime Created { get; set; }
    }
}

using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Basic grid definition class
    /// </summary>
    public class WebBasicGridDefinition
    {
        /// <summary>
        /// Grid Definition Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Grid Definition Name
        /// </summary>
        public string Name { get; set; }

    }
}

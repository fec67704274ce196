using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Basic paper size
    /// </summary>
    public class WebBasicPaperSize
    {
        /// <summary>
        /// Paper size Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Paper size name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Paper Size Width
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Paper Size Height
        /// </summary>
        public double Height { get; set; }
    }
}

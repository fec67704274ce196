/*
 * Small id-and-name records that the web client lists: template documents, log report profiles
 * with their creation time, and paper sizes.
 */
using System;

namespace Cydaria.HoleBASESI.Web.Model.ConfigurationPack
{
    /// <summary>
    /// A template document, by id and name.
    /// </summary>
    public class WebBasicDocument
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    public class WebLogReportProfile
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public DateTime Created { get; set; }
    }

    /// <summary>
    /// A paper size by id and name, with its width and height.
    /// </summary>
    public class WebBasicPaperSize
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }
}

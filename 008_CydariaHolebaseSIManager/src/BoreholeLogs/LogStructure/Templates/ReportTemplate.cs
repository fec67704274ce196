/*
 * A named report holding a list of log templates.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class ReportTemplate
    {
        public string Name { get; set; }

        public List<ILogTemplate> Templates { get; set; }
    }
}

/*
 * A plain settings holder with no behaviour: it names a resource, a map coordinate system id, an
 * XML mapping type, a source format and an import mapping name.
 */
using Cydaria.HolebaseSI.Model;
using LumenWorks.Framework.IO.Csv;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import;
using System;

namespace Cydaria.HolebaseSI.Manager.SystemTools
{
    public class SampleProject
    {        
        public string ResourceName { get; set; }

        public Guid uui_MapCoordinateSystem { get; set; }

        public XMLMappingType MappingType { get; set; }

        public SourceFormat SourceFormat { get; set; }

        public string ImportMappingName { get; set; } 
    }
}

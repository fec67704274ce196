/*
 * Pairs an import source format with a description, the file types it accepts and, when given, an
 * XML mapping type.
 */
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;

namespace Cydaria.HolebaseSI.Model.Import
{
    public class SourceFormatDetails
    {
        public string Description { get; set; }

        public IFileTypes[] FileTypes { get; set; }

        public XMLMappingType XMLType { get; set; }

        public SourceFormat Format { get; set; }

        public SourceFormatDetails(string description, SourceFormat format, IFileTypes[] fileTypes, XMLMappingType documentType)
        {
            Description = description;
            Format = format;
            FileTypes = fileTypes;
            XMLType = documentType;
        }

        /// <summary>
        /// This overload leaves XMLType at its enum default value.
        /// </summary>
        public SourceFormatDetails(string description, SourceFormat format, IFileTypes[] fileTypes)
        {
            Description = description;
            Format = format;
            FileTypes = fileTypes;
        }

        public SourceFormatDetails Clone()
        {
            // MemberwiseClone is shallow: the copy shares the same FileTypes array, so changing an
            // element through one is seen through the other.
            return (SourceFormatDetails)MemberwiseClone();
        }
    }
}

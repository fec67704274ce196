/*
 * Describes a named, Guid-identified transfer mapping and its kind. The kind is a bit-flag set of
 * import and export formats, so one value can hold several formats.
 */
using System;

namespace Cydaria.HoleBASESI.Web.Model.ConfigurationPack
{
    public class WebTransferMapping
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public XMLMappingType Type { get; set; }
    }

    [Flags]
    public enum XMLMappingType
    {
        ImportAGS31 = 1,
        ImportAGS4 = 2,
        ImportCSV = 4,
        ImportGint = 64,
        ImportGeodasy = 128,
        ImportPLog = 256,
        /// <summary>
        /// The combined masks work out as follows: Import is 1|2|4|64|128|256 = 455, Export is
        /// 8|16|32 = 56, and AGS is 1|8|2|16|32 = 59.
        /// </summary>
        Import = ImportAGS31 | ImportAGS4 | ImportCSV | ImportGint | ImportGeodasy | ImportPLog,
        ExportAGS31 = 8,
        ExportAGS4 = 16,
        ExportAGS4_NZ = 32,
        Export = ExportAGS31 | ExportAGS4 | ExportAGS4_NZ,
        AGS = ImportAGS31 | ExportAGS31 | ImportAGS4 | ExportAGS4 | ExportAGS4_NZ
    }

}

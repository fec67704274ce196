/*
 * Bit flags for import and export mapping kinds, with Import, Export and AGS as unions of them.
 * Import covers all seven import bits. Export combines only the three AGS export bits, so
 * ExportCSV (0x0400) tests false against it. AGS holds both AGS imports and the AGS exports.
 */
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [Flags]
    public enum XMLMappingType: int
    {
        ImportAGS31 = 0x0001,
        ImportAGS4 = 0x0002,
        ImportCSV = 0x0004,
        ImportGint = 0x0040,
        ImportGeodasy = 0x0080,
        ImportPLog = 0x0100,
        ImportRapidCPT = 0x0200,
        Import=0x0001|0x0002|0x0004|0x0040|0x0080|0x0100|0x200,
        ExportAGS31 = 0x0008,
        ExportAGS4 = 0x0010,
        ExportAGS4_NZ = 0x0020,
        ExportCSV = 0x0400,
        Export=0x0008|0x0010|0x0020,
        AGS = 0x0001 | 0x0002 | 0x0010 | 0x0020 | 0x0008,

    }
}

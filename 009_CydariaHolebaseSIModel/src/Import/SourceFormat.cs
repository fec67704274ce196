/*
 * Source file formats an import can read, including AGS versions, CSV, several named tool formats
 * and dump files. Values are implicit from zero in declaration order.
 */
namespace Cydaria.HolebaseSI.Model.Import
{
    public enum SourceFormat
    {
        AGS31,
        AGS4,
        CSV,
        AGS4_NZ,
        gINT,
        pLog,
        Geodasy,
        RapidCPT,
        KeyLogbook,
        CsvDump,
        AGSDump,
        PocketSi,
        LLv3,
        SoilsExplorerXml,
        EBASE3_11,
        Strater,
        Logplot,
        AutoCAD,
        VisualSoil,
        HbsiSchema,
        Genie,
        CsvHorizon,
        BGSFile,
        BraviaZipFile
    }
}

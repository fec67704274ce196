namespace Cydaria.HolebaseSI.Model.Import
{
    /// <summary>
    /// Source file formats accepted by import.
    /// </summary>
    public enum SourceFormat
    {
        AGS31,
        AGS4,
        CSV,
        AGS4_NZ,
        gINT,
        pLog,
        Geodasy,
        RapidCPT
    }
}

/*
 * Supported file types for importing locations; CSV is the zero and default value.
 */
namespace Cydaria.HolebaseSI.Manager.Import.Locations {
    public enum ProjectLocationsImportFileType {
        CSV,
        gINT,
        Geodasy
    }
}

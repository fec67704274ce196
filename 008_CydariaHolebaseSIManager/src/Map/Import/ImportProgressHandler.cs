/*
 * Callback type that receives an ImportProgress value as a map import proceeds.
 */
namespace Cydaria.HolebaseSI.Manager.Map.Import {
    public delegate void ImportProgressHandler(ImportProgress importProgress);
}

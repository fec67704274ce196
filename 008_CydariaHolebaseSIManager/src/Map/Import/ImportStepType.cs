/*
 * Named steps of a map file import, from file checks through data insertion and indexing to
 * activation, plus RollingBack; Unknown is the zero value.
 */
namespace Cydaria.HolebaseSI.Manager.Map.Import {
    public enum ImportStepType {
        Unknown,
        CheckFileInfo,
        CheckShpFilesArePresent,
        CreateOgrDataReader,
        CreateColumnConversionDataReader,
        CreateMapDataset,
        CreateTable,
        InsertData,
        CreateSpatialIndex,
        CreateDefaultThemes,
        ActivateMapDataset,
        RollingBack
    }
}

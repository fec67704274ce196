/*
 * How imported records treat existing data: replace it or merge into it.
 */
namespace Cydaria.HolebaseSI.Model.Import
{
    public enum ImportMode
    {
        InsertNewReplaceExisting,
        InsertNewMergeExisting
    }
}

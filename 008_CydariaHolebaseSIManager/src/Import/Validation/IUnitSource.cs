/*
 * Contract that returns an array of unit strings for a table name and field name pair.
 */
namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    public interface IUnitSource
    {
        string[] GetUnit(string table, string field);
    }
}

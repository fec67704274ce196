/*
 * SQL Server column types that a model field can map to, or None.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
    public enum SQLDataType
    {
        None,
        Nvarchar,
        Int,
        Decimal,
        DateTime,
        Bit,
        Uniqueidentifier,
        BigInt,
        VarBinary,
        geometry
    }
}

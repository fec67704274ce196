/*
 * Byte-sized type tags for filter values. Int32 and Int64 are aliases that share the values of
 * Integer and Long.
 */
namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    public enum FilterValueType : byte
    {
        Null,
        Byte,
        Boolean,
        DateTime,
        Decimal,
        Guid,
        Integer,
        Int32 = Integer,
        Long,
        Int64 = Long,
        String
    }
}

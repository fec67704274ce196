/*
 * Where a validation message comes from: HBSI or Plugin.
 */
namespace Cydaria.HoleBASESI.Web.Model.Validation
{
    public enum ValidationSource
    {
        HBSI,

        Plugin
    }
}

/*
 * Treats an id as existing only when it is non-default, valid, and neither erased nor effectively
 * erased.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Extensions
{
    public static class ObjectIdExtension
    {
        public static bool Exist(this ObjectId id)
        {
            return (id != default(ObjectId) && id.IsValid && !id.IsErased && !id.IsEffectivelyErased);
        }
    }
}

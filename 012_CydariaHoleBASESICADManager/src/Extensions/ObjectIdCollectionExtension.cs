/*
 * Copies an ObjectIdCollection into a new List of ObjectId in enumeration order, so list and LINQ
 * operations can be used; an empty collection gives an empty list.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Extensions
{
    public static class ObjectIdCollectionExtension
    {
        public static List<ObjectId> ToList(this ObjectIdCollection collection)
        {
            List<ObjectId> result = new List<ObjectId>();

            foreach (ObjectId objectId in collection)
            {
                result.Add(objectId);
            }

            return result;
        }
    }
}

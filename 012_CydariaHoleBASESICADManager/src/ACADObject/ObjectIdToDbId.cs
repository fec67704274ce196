using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.ACADObject
{
    /// <summary>
    /// A drawing object's id with the id of the database record it shows.
    /// </summary>
    public class ObjectIdToDbId
    {
        public ObjectId ObjectId { get; }

        public Guid DbId { get; }

        public ObjectIdToDbId(ObjectId objectId, Guid dbId)
        {
            ObjectId = objectId;
            DbId = dbId;
        }

        public static List<Guid> GetDBIds(IEnumerable<ObjectIdToDbId> pairs)
        {
            return pairs.Select(x => x.DbId).ToList();
        }

        public static List<ObjectId> GetObjectIds(IEnumerable<ObjectIdToDbId> pairs)
        {
            return pairs.Select(x => x.ObjectId).ToList();
        }

        /// <summary>
        /// Maps each database id to its pair; a database id shown more than once keeps its first pair
        /// </summary>
        public static Dictionary<Guid, ObjectIdToDbId> GetGuidToPairMap(IEnumerable<ObjectIdToDbId> pairs)
        {
            var map = new Dictionary<Guid, ObjectIdToDbId>();
            foreach (var pair in pairs)
            {
                if (!map.ContainsKey(pair.DbId))
                {
                    map.Add(pair.DbId, pair);
                }
            }
            return map;
        }
    }
}

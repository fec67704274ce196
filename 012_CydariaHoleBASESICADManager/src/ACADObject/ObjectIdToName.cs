using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Strata;

namespace Cydaria.HoleBASESI_CAD.Manager.ACADObject
{
    /// <summary>
    /// A drawing object's id with the name shown to the user.
    /// </summary>
    public class ObjectIdToName
    {
        public ObjectId Id { get; }

        public string Name { get; }

        public ObjectIdToName(ObjectId id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Gets the id and name of every style in the collection
        /// </summary>
        public static ObjectIdToName[] GetStyles<T>(StyleCollection styles) where T : StyleBase
        {
            using (var transaction = new OpenCloseAcadTransaction())
            {
                return styles.Select(id => transaction.GetObject(id, OpenMode.ForRead) as T)
                             .Where(style => style != null)
                             .Select(style => new ObjectIdToName(style.ObjectId, style.Name))
                             .ToArray();
            }
        }

        /// <summary>
        /// Gets the profile view styles of the drawing
        /// </summary>
        public static ObjectIdToName[] GetProfileViewStyles()
        {
            return GetStyles<ProfileViewStyle>(CivilApplication.ActiveDocument.Styles.ProfileViewStyles);
        }

        /// <summary>
        /// Gets the profile view band set styles of the drawing
        /// </summary>
        public static ObjectIdToName[] GetProfileViewBands()
        {
            return GetStyles<ProfileViewBandSetStyle>(CivilApplication.ActiveDocument.Styles.ProfileViewBandSetStyles);
        }

        /// <summary>
        /// Gets the id and name of every alignment in the drawing
        /// </summary>
        public static List<ObjectIdToName> GetAlignments()
        {
            using (var transaction = new OpenCloseAcadTransaction())
            {
                return CivilApplication.ActiveDocument.GetAlignmentIds().Cast<ObjectId>()
                                       .Select(id => new ObjectIdToName(id, ((Alignment)transaction.GetObject(id, OpenMode.ForRead)).Name))
                                       .ToList();
            }
        }

        /// <summary>
        /// Gets the id and name of every surface in the drawing
        /// </summary>
        public static List<ObjectIdToName> GetSurfaceNames()
        {
            using (var transaction = new OpenCloseAcadTransaction())
            {
                return StrataManager.GetSurfaceIds()
                                    .Select(id => transaction.GetObject(id, OpenMode.ForRead) as TinSurface)
                                    .Where(surface => surface != null)
                                    .Select(surface => new ObjectIdToName(surface.Id, surface.Name))
                                    .ToList();
            }
        }
    }
}

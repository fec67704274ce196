/*
 * Refreshes the profile views of alignments that have been added since this object was created.
 * The constructor takes a snapshot of the document's alignment ids, so an instance must exist
 * before the copy and RefreshNewProfileViews must be called after it. That method reads the ids
 * again and keeps those missing from the snapshot. It then locks the document and, inside one
 * nested transaction, gets those alignments' profile views, sets their strips point group and
 * refreshes their profiles.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using System.Linq;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class CopyAlignment
    {
        private ObjectIdCollection _alignmentIds;

        public CopyAlignment()
        {
            _alignmentIds = GetAlignments();
        }

        private ObjectIdCollection GetAlignments()
        {
            return CivilApplication.ActiveDocument.GetAlignmentIds();
        }

        /// <summary>
        /// After completing a copy of alignment, the new profile views will be refreshed.
        /// </summary>
        public void RefreshNewProfileViews()
        {
            var alignments = GetAlignments();
            // The method runs only when the current count is larger than the snapshot count. For
            // example, with 3 alignments recorded and 4 found now, the fourth id is the only one
            // passed on.
            if (_alignmentIds.Count < alignments.Count)
            {
                var newAlignedIds = alignments.ToList().Except(_alignmentIds.ToList());
                using (Application.DocumentManager.CurrentDocument.LockDocument(
                    Autodesk.AutoCAD.ApplicationServices.DocumentLockMode.ProtectedAutoWrite, null, null, true))
                {
                    using (var creationTransaction = new NestedAcadTransaction())
                    {
                        var newProfileViews = ProfileManager.GetProfileViews(newAlignedIds, creationTransaction);
                        ProfileManager.SetNewProfileViewStripsPointGroup(newProfileViews);
                        ProfileManager.RefreshProfiles(newProfileViews, creationTransaction);
                    }
                }
            }
        }
    }
}

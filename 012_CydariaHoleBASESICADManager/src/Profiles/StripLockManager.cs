/*
 * Stores a list of locked strip location strings as a text-list Xrecord attached to a Civil 3D
 * ProfileView and reads it back. Reads and writes each have two overloads. One opens its own
 * nested transaction and logs and swallows any exception; the other runs in the caller's
 * transaction and lets exceptions propagate. ClearLockedStrips and HasLockedStrips build on the
 * self-contained overloads.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Civil.DatabaseServices;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
    using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class StripLockManager
    {
        // XRecord name for locked strips
        private const string HBSI_STRIPS_LOCK_XREF = "CYTEZA_HBSI_Strips_Lock";

        #region Public Methods

        public static void SetLockedStrips(ObjectId selectedProfileView, IEnumerable<string> locations)
        {
            using (var transaction = new NestedAcadTransaction())
            {
                try
                {
                    SetLockedStrips(selectedProfileView, locations, transaction);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // The AutoCAD runtime exception is caught before System.Exception because it
                    // derives from it; the reverse order would not compile. In either case the
                    // caller is not told that the save failed.
                    Log.Error("Failed to save locked strips to Profile View. ACAD Exception: ", ex);
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to save locked strips to Profile View: ", ex);
                }
            }
        }

        /// <summary>
        /// Saves the locked strip locations to profile view
        /// </summary>
        public static void SetLockedStrips(ObjectId selectedProfileView, IEnumerable<string> locations, AcadTransaction transaction)
        {
            var profileView = transaction.GetObject(selectedProfileView, OpenMode.ForRead) as ProfileView;

            // An empty sequence is passed through as is. ClearLockedStrips relies on this,
            // clearing the list by writing an empty one.
            var xRecord = ExtensionDictionaryManager.CreateXRecordFromText(locations);

            ExtensionDictionaryManager.AddXRecord(HBSI_STRIPS_LOCK_XREF, profileView, xRecord, transaction);
        }

        /// <summary>
        /// Gets a collection of strip location ids locked in a ProfileView
        /// </summary>
        /// <param name="selectedProfileView">Object Id of the ProfileView</param>
        /// <returns>A collection of Strip locations stored in the XRecord</returns>
        public static IEnumerable<string> GetLockedStripLocationIds(ObjectId selectedProfileView)
        {
            // Starting from an empty list means a failed read returns an empty sequence instead of
            // null, so HasLockedStrips reports false rather than throwing.
            IEnumerable<string> value = new List<string>();
            using (var transaction = new NestedAcadTransaction())
            {
                try
                {
                    value = GetLockedStripLocationIds(selectedProfileView, transaction);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    Log.Error("Failed to retrieve locked strips from Profile View. ACAD Exception: ", ex);
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to retrieve locked strips from Profile View: ", ex);
                }
            }

            return value;
        }

        public static IEnumerable<string> GetLockedStripLocationIds(ObjectId selectedProfileView, AcadTransaction transaction)
        {
            // This overload has no catch, so any failure here reaches the caller that owns the
            // transaction.
            var pv = transaction.GetObject(selectedProfileView, OpenMode.ForRead) as ProfileView;

            return ExtensionDictionaryManager.GetXRecordAsTextList(pv, HBSI_STRIPS_LOCK_XREF, transaction);
        }

        /// <summary>
        /// Clears the locked strip locations list from profile view
        /// </summary>
        public static void ClearLockedStrips(ObjectId profileViewId)
        {
            // Clears by saving an empty list through SetLockedStrips rather than by removing the
            // Xrecord.
            SetLockedStrips(profileViewId, new List<string>());
        }

        public static bool HasLockedStrips(ObjectId profileViewId)
        {
            // For example, a view with locations "A" and "B" gives Count() of 2 and so true, while
            // any read failure yields the empty list and false.
            return GetLockedStripLocationIds(profileViewId).Count() > 0;
        }

        #endregion
    }
}

/*
 * Stores the borehole stick radius in the drawing and reads it back into Settings. Persisting
 * writes it as a double Xrecord under a fixed key in the named objects dictionary. Restoring reads
 * that key and falls back to 7.0 when the record is missing or not positive.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;

namespace Cydaria.HoleBASESI_CAD.Manager.Settings
{
    public static class SettingsManager
    {
        private const string HBSI_STICK_RADIUS_XREF = "CYTEZA_HBSI_Stick_Radius";

        public static void PersistSticksRadius()
        {
            // A zero or negative radius is not written, so whatever record the drawing already
            // holds stays in place.
            if (Settings.BoreholeStickRadius > 0)
            {
                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    DBDictionary namedObjectsDictionary = transaction.GetObject(DocumentManager.Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;

                    Xrecord sticksRadiusXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(Settings.BoreholeStickRadius));

                    ExtensionDictionaryManager.AddXRecord(HBSI_STICK_RADIUS_XREF, namedObjectsDictionary, sticksRadiusXRecord, transaction);
                    transaction.Commit();
                }
            }
        }

        public static void RestoreSettings()
        {
            // With no open database nothing is read, and Settings keeps its current radius.
            if (DocumentManager.Database != null)
            {
                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    DBDictionary namedObjectsDictionary = transaction.GetObject(DocumentManager.Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;

                    RestoreStickRadius(namedObjectsDictionary, transaction);

                    transaction.Commit();
                }
            }
        }

        private static void RestoreStickRadius(DBDictionary namedObjectsDictionary, Transaction transaction)
        {
            var result = ExtensionDictionaryManager.GetXRecordAsDouble(namedObjectsDictionary, HBSI_STICK_RADIUS_XREF, transaction);
            // A stored 12.5 restores as 12.5; a missing record or a stored 0 or -3 gives 7.0.
            Settings.BoreholeStickRadius = (result.HasValue && (result.Value > 0)) ? result.Value : 7.0;
        }
    }
}

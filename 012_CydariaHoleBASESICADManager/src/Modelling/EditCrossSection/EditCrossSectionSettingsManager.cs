/*
 * Keeps the cross-section edit settings as Xrecords in the working drawing's named objects
 * dictionary, one entry per setting. Validate checks the three transparencies, which are stored
 * without a range check, so it belongs before SaveEditCrossSectionSettings. Saving writes the
 * offset and transparencies and writes or removes each profile style entry depending on whether
 * its id is set. GetEditCrossSectionSettings reads them back with fixed fallbacks, and when the
 * drawing holds none of the six keys it fills the styles from the existing standard and edit
 * profile styles found by StyleManager.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Model.Common.Validation;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.EditCrossSection
{
    public class EditCrossSectionSettingsManager
    {
        private const string HBSI_PROFILE_STRIPS_DISTANCE_XREF = "HBSI_Profile_Strips_Distance";
        private const string HBSI_PROFILE_STRIPS_TRANSPARENCY_XREF = "HBSI_Profile_Strips_Transparency";

        private const string HBSI_SELECTED_STRATUM_TRANSPARENCY_XREF = "HBSI_Selected_Stratum_Transparency";
        private const string HBSI_STRATA_TRANSPARENCY_XREF = "HBSI_Strata_Transparency";

        private const string HBSI_PROFILE_STYLE_XREF = "HBSI_Profile_Style";
        private const string HBSI_SELECTED_PROFILE_STYLE_XREF = "HBSI_Selected_Profile_Style";

        public ValidationErrors Validate(EditCrossSectionSettings settings)
        {
            var validationErrors = new ValidationErrors();

            if (!ValidateTransparency(settings.SelectedStratumTransparency))
            {
                // The detail shows the percentage the UI works with: 100 minus value times
                // 0.390625 (100/256). For example 128 gives 50 and 0 gives 100; an out-of-range
                // 300 gives -17.1875.
                validationErrors.Add("Selected Stratum Transparency", "Transparency Value must be between 0 and 255", 
                    string.Format("Value: {0}, UI Value: {1}", settings.SelectedStratumTransparency, 100m - (decimal)settings.SelectedStratumTransparency * 0.390625m));
            }
            if (!ValidateTransparency(settings.StrataTransparency))
            {
                validationErrors.Add("Strata Transparency", "Transparency Value must be between 0 and 255",
                    string.Format("Value: {0}, UI Value: {1}", settings.StrataTransparency, 100m - (decimal)settings.StrataTransparency * 0.390625m));
            }
            if (!ValidateTransparency(settings.StripTransparency))
            {
                validationErrors.Add("Strip Transparency", "Transparency Value must be between 0 and 255",
                    string.Format("Value: {0}, UI Value: {1}", settings.StripTransparency, 100m - (decimal)settings.StripTransparency * 0.390625m));
            }

            return validationErrors;
        }

        public void SaveEditCrossSectionSettings(EditCrossSectionSettings settings)
        {
            // All Xrecords are built before the transaction opens; only the dictionary writes
            // happen inside it.
            var distanceXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(settings.StripOffset));
            var transparencyStripsXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateIntXValue(settings.StripTransparency));

            var selectedStratumTransparencyXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateIntXValue(settings.SelectedStratumTransparency));
            var strataTransparencyXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateIntXValue(settings.StrataTransparency));

            // A null record marks a style that is unset, and the save then deletes its entry
            // instead of writing one.
            Xrecord profileStyleXRecord = null;
            if (settings.ProfileStyle != ObjectId.Null)
            {
                profileStyleXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(settings.ProfileStyle));
            }
            Xrecord selectedProfileStyleXRecord = null;
            if (settings.SelectedProfileStyle != ObjectId.Null)
            {
                selectedProfileStyleXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(settings.SelectedProfileStyle));
            }

            using (var transaction = new NestedAcadTransaction())
            {
                // Opened for write because entries are added or removed below.
                var namedObjectsDictionary = transaction.GetObject(Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                
                ExtensionDictionaryManager.AddXRecord(HBSI_PROFILE_STRIPS_DISTANCE_XREF, namedObjectsDictionary, distanceXRecord, transaction);
                ExtensionDictionaryManager.AddXRecord(HBSI_PROFILE_STRIPS_TRANSPARENCY_XREF, namedObjectsDictionary, transparencyStripsXRecord, transaction);

                ExtensionDictionaryManager.AddXRecord(HBSI_SELECTED_STRATUM_TRANSPARENCY_XREF, namedObjectsDictionary, selectedStratumTransparencyXRecord, transaction);
                ExtensionDictionaryManager.AddXRecord(HBSI_STRATA_TRANSPARENCY_XREF, namedObjectsDictionary, strataTransparencyXRecord, transaction);

                if (profileStyleXRecord != null)
                {
                    ExtensionDictionaryManager.AddXRecord(HBSI_PROFILE_STYLE_XREF, namedObjectsDictionary, profileStyleXRecord, transaction);
                }
                else
                {
                    // Removing the entry means a later read finds no stored style for this key, so
                    // a cleared style stays cleared.
                    ExtensionDictionaryManager.RemoveXRecord(HBSI_PROFILE_STYLE_XREF, namedObjectsDictionary, transaction);
                }

                if (selectedProfileStyleXRecord != null)
                {
                    ExtensionDictionaryManager.AddXRecord(HBSI_SELECTED_PROFILE_STYLE_XREF, namedObjectsDictionary, selectedProfileStyleXRecord, transaction);
                }
                else
                {
                    ExtensionDictionaryManager.RemoveXRecord(HBSI_SELECTED_PROFILE_STYLE_XREF, namedObjectsDictionary, transaction);
                }
            }
        }

        public EditCrossSectionSettings GetEditCrossSectionSettings()
        {
            var settings = new EditCrossSectionSettings();

            using (var transaction = new NestedAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;

                // The fallbacks apply per key, so a drawing that has never been saved reads as
                // offset 0.0, strip 128, selected stratum 255 (opaque) and strata 40.
                settings.StripOffset = ExtensionDictionaryManager.GetXRecordAsDoubleOrDefault(namedObjectsDictionary, HBSI_PROFILE_STRIPS_DISTANCE_XREF, transaction, 0.0);
                settings.StripTransparency = ExtensionDictionaryManager.GetXRecordAsIntOrDefault(namedObjectsDictionary, HBSI_PROFILE_STRIPS_TRANSPARENCY_XREF, transaction, 128);

                settings.SelectedStratumTransparency = ExtensionDictionaryManager.GetXRecordAsIntOrDefault(namedObjectsDictionary, HBSI_SELECTED_STRATUM_TRANSPARENCY_XREF, transaction, 255);
                settings.StrataTransparency = ExtensionDictionaryManager.GetXRecordAsIntOrDefault(namedObjectsDictionary, HBSI_STRATA_TRANSPARENCY_XREF, transaction, 40);

                // No fallback is given here; the default profile styles are applied below only for
                // a drawing with none of the keys.
                settings.ProfileStyle = ExtensionDictionaryManager.GetXRecordAsObjectId(namedObjectsDictionary, HBSI_PROFILE_STYLE_XREF, transaction);
                settings.SelectedProfileStyle = ExtensionDictionaryManager.GetXRecordAsObjectId(namedObjectsDictionary, HBSI_SELECTED_PROFILE_STYLE_XREF, transaction);

                //Stop the first time defaults are generated from overwriting profile style values if they are found
                var xrecordList = new List<string>
                {
                    HBSI_PROFILE_STRIPS_DISTANCE_XREF,
                    HBSI_PROFILE_STRIPS_TRANSPARENCY_XREF,
                    HBSI_SELECTED_STRATUM_TRANSPARENCY_XREF,
                    HBSI_STRATA_TRANSPARENCY_XREF,
                    HBSI_PROFILE_STYLE_XREF,
                    HBSI_SELECTED_PROFILE_STYLE_XREF
                };
                // Runs only when none of the six keys exist, meaning the settings were never
                // saved. Any earlier save writes the four numeric keys even when both styles are
                // null, so this branch is skipped afterwards and does not replace a style the user
                // deliberately cleared.
                if (!ExtensionDictionaryManager.ContainsAnyKey(namedObjectsDictionary, xrecordList))
                {
                    var profileStyleId = StyleManager.GetExistingProfileStyleId(StyleManager.INTERPRETATION_STANDARD_PROFILE_STYLE);
                    // A style is assigned only if it already exists in the drawing; otherwise the
                    // value read above is kept.
                    if (profileStyleId != ObjectId.Null)
                    {
                        settings.ProfileStyle = profileStyleId;
                    }
                    var selectedProfileStyleId = StyleManager.GetExistingProfileStyleId(StyleManager.INTERPRETATION_EDIT_PROFILE_STYLE);
                    if (selectedProfileStyleId != ObjectId.Null)
                    {
                        settings.SelectedProfileStyle = selectedProfileStyleId;
                    }
                }
            }

            return settings;
            }

        /// <summary>
        /// Accepts 0 to 255 inclusive, the byte range the settings cast to; -1 and 256 fail.
        /// </summary>
        private bool ValidateTransparency(int transparency)
        {
            return (transparency >= 0 && transparency < 256);
        }
    }
}

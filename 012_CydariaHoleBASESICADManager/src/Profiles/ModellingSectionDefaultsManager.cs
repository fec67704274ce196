/*
 * Persists ModellingSectionDefaults as named Xrecords in the working drawing's named objects
 * dictionary and reads them back. SaveModellingSectionDefaults builds every Xrecord first, then
 * opens the dictionary for write inside one nested transaction and adds or removes entries.
 * GetModellingSectionDefaults opens the dictionary for read and fills a fresh defaults object,
 * with fallbacks for some missing entries. The two methods share only the six record-name
 * constants, so a save followed by a load round-trips the style and band set names, strip style,
 * hatch flag, buffer and strata group filter. Dynamic, ProfileViewName and ProfileViewStyle are
 * not stored, so a load returns the constructor's values for the first two and null for the third.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Cydaria.HolebaseSI.Model.Common.Validation;
    using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
    using System;

    public class ModellingSectionDefaultsManager
    {
        // XRecord name for Profile View Style GUID
        private const string HBSI_MODELLING_SECTION_PROFILE_VIEW_STYLE_XREF = "HBSI_Modelling_Section_Style";

        // XRecord name for Profile View Band Set GUID
        private const string HBSI_MODELLING_SECTION_PROFILE_VIEW_BAND_SET_XREF = "HBSI_Modelling_Section_BandSet";

        // XRecord name for Profile View Style Strips Style GUID
        private const string HBSI_MODELLING_SECTION_STRIPS_STYLE_XREF = "HBSI_Modelling_Section_Strip_Style";

        // XRecord name for Profile View Hatch boolean
        private const string HBSI_MODELLING_SECTION_PROFILE_VIEW_HATCH_XREF = "HBSI_Modelling_Section_Hatch";

        // XRecord name for Profile View Buffer double
        private const string HBSI_MODELLING_SECTION_PROFILE_VIEW_BUFFER_XREF = "HBSI_Modelling_Section_Buffer";

        // XRecord name for Profile View Strata Group filter GUID
        private const string HBSI_MODELLING_SECTION_STRATA_GROUP_XREF = "HBSI_Modelling_Section_Strata_Group";

        /// <summary>
        /// Validate Modelling Section Defaults to be saved
        /// </summary>
        public ValidationErrors Validate(ModellingSectionDefaults defaults)
        {
            return new ValidationErrors();
        }

        /// <summary>
        /// Saves Modelling Section Xrecords to drawing
        /// </summary>
        public void SaveModellingSectionDefaults(ModellingSectionDefaults defaults)
        {
            // The style and band set are stored by name as text. GetProfileViewStyle and
            // GetProfileViewBandSet later fall back to the first available entry when a stored
            // name is null or matches nothing.
            var profileViewStyleXRecord = ExtensionDictionaryManager.CreateXRecord(
                ExtensionDictionaryManager.CreateTextXValue(defaults.ProfileViewStyleName));

            var profileViewBandSetXRecord = ExtensionDictionaryManager.CreateXRecord(
                ExtensionDictionaryManager.CreateTextXValue(defaults.ProfileViewBandSetName));

            // Hatch is written on every save, so once saved the load-time fallback of true no
            // longer applies.
            var hatchXRecord = ExtensionDictionaryManager.CreateXRecord(
                ExtensionDictionaryManager.CreateBoolXValue(defaults.Hatch));

            // Each of the three nullable values gets an Xrecord only when it holds a value. A null
            // record here marks that entry for removal inside the transaction below.
            Xrecord strataGroupXRecord = null;
            if (defaults.StrataGroupFilter.HasValue)
            {
                strataGroupXRecord = ExtensionDictionaryManager.CreateXRecord(
                    ExtensionDictionaryManager.CreateGuidXValue(
                        defaults.StrataGroupFilter.Value));
            }

            Xrecord strpisStyleXRecord = null;
            if (defaults.StripStyle.HasValue)
            {
                strpisStyleXRecord = ExtensionDictionaryManager.CreateXRecord(
                    ExtensionDictionaryManager.CreateGuidXValue(
                        defaults.StripStyle.Value));
            }

            Xrecord bufferXRecord = null;
            if (defaults.Buffer.HasValue)
            {
                bufferXRecord = ExtensionDictionaryManager.CreateXRecord(
                    ExtensionDictionaryManager.CreateDoubleXValue(
                        defaults.Buffer.Value));
            }

            // All records exist before this point, so the transaction block only opens the
            // dictionary and edits its entries.
            using (var transaction = new Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions.NestedAcadTransaction())
            {
                // Get the dictionary - which is in write mode
                var dictionary = transaction.GetObject(
                    HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId,
                    OpenMode.ForWrite) as DBDictionary;

                ExtensionDictionaryManager.AddXRecord(HBSI_MODELLING_SECTION_PROFILE_VIEW_STYLE_XREF, dictionary, profileViewStyleXRecord, transaction);
                ExtensionDictionaryManager.AddXRecord(HBSI_MODELLING_SECTION_PROFILE_VIEW_BAND_SET_XREF, dictionary, profileViewBandSetXRecord, transaction);
                ExtensionDictionaryManager.AddXRecord(HBSI_MODELLING_SECTION_PROFILE_VIEW_HATCH_XREF, dictionary, hatchXRecord, transaction);

                // A cleared value removes its entry instead of leaving the old one in place.
                // Otherwise GetModellingSectionDefaults would read the stale value back, for
                // example a strata group filter set to null would reload as the previous Guid.
                if (strataGroupXRecord == null)
                {
                    ExtensionDictionaryManager.RemoveXRecord(HBSI_MODELLING_SECTION_STRATA_GROUP_XREF, dictionary, transaction);
                }
                else
                {
                    ExtensionDictionaryManager.AddXRecord(HBSI_MODELLING_SECTION_STRATA_GROUP_XREF, dictionary, strataGroupXRecord, transaction);
                }

                if (strpisStyleXRecord == null)
                {
                    ExtensionDictionaryManager.RemoveXRecord(HBSI_MODELLING_SECTION_STRIPS_STYLE_XREF, dictionary, transaction);
                }
                else
                {
                    ExtensionDictionaryManager.AddXRecord(HBSI_MODELLING_SECTION_STRIPS_STYLE_XREF, dictionary, strpisStyleXRecord, transaction);
                }

                if (bufferXRecord == null)
                {
                    ExtensionDictionaryManager.RemoveXRecord(HBSI_MODELLING_SECTION_PROFILE_VIEW_BUFFER_XREF, dictionary, transaction);
                }
                else
                {
                    ExtensionDictionaryManager.AddXRecord(HBSI_MODELLING_SECTION_PROFILE_VIEW_BUFFER_XREF, dictionary, bufferXRecord, transaction);
                }
            }
        }

        /// <summary>
        /// Gets Modelling Section Xrecords from drawing
        /// </summary>
        public ModellingSectionDefaults GetModellingSectionDefaults()
        {
            var defaults = new ModellingSectionDefaults();
            // The dictionary is opened only for read here, since loading changes nothing in the
            // drawing.
            using (var transaction = new Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions.NestedAcadTransaction())
            {
                // Get the dictionary
                var dictionary = transaction.GetObject(
                    HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId,
                    OpenMode.ForRead) as DBDictionary;

                defaults.ProfileViewStyleName = ExtensionDictionaryManager.GetXRecordAsText(dictionary, HBSI_MODELLING_SECTION_PROFILE_VIEW_STYLE_XREF, transaction);
                defaults.ProfileViewBandSetName = ExtensionDictionaryManager.GetXRecordAsText(dictionary, HBSI_MODELLING_SECTION_PROFILE_VIEW_BAND_SET_XREF, transaction);
                // StripStyle may load as null. In that case GetStripStyle falls back to
                // DocumentManager.GetStyleGroupId.
                defaults.StripStyle = ExtensionDictionaryManager.GetXRecordAsGuid(dictionary, HBSI_MODELLING_SECTION_STRIPS_STYLE_XREF, transaction);
                // A drawing that has never been saved has no hatch record, so Hatch loads as true,
                // even though a newly constructed ModellingSectionDefaults starts with false.
                defaults.Hatch = ExtensionDictionaryManager.GetXRecordAsBool(dictionary, HBSI_MODELLING_SECTION_PROFILE_VIEW_HATCH_XREF, transaction) ?? true;
                // Unlike the Guid lookups, the buffer read is given a default of 20. So a Buffer
                // saved as null, which removes its record, need not load back as null.
                defaults.Buffer = ExtensionDictionaryManager.GetXRecordAsDoubleOrDefault(dictionary, HBSI_MODELLING_SECTION_PROFILE_VIEW_BUFFER_XREF, transaction, 20d);
                defaults.StrataGroupFilter = ExtensionDictionaryManager.GetXRecordAsGuid(dictionary, HBSI_MODELLING_SECTION_STRATA_GROUP_XREF, transaction);
            }

            return defaults;
        }
    }
}

/*
 * Imports master template strip sets and then attaches strip sets to master template documents.
 * ImportStripSets rewrites each strip set's strip references through package.IdHistoryLookup, then
 * validates and saves the set. ImportMasterTemplateStripSetLinks walks the master template
 * documents in the package. For each one it gathers the strip sets whose links point at that
 * template and passes them to SetStripSetForMasterTemplate. Both methods read IdHistoryLookup, so
 * the strips, templates and strip sets they refer to must already be in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate;
using Cydaria.HolebaseSI.Model.Documents;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMMasterTemplateImportFunctions
    {
        public static ValidationErrors ImportStripSets(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(MasterTemplateStripSet)))
            {
                var validationErrors = new ValidationErrors();
                var stripSet = (MasterTemplateStripSet)packageItem.Item;
                var currentStripSet = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<MasterTemplateStripSet>(stripSet.KeyId);

                var importedDocumentIds = new List<Guid>();

                foreach (var stripLink in stripSet.Strips)
                {
                    // A strip missing from the lookup is only logged. Its link keeps the
                    // package-side Id and stays in Strips, so the set is still validated and saved
                    // with it.
                    if (!package.IdHistoryLookup.ContainsKey(stripLink.uui_Strip))
                    {
                        Log.Error($"HBP doesn't contain strip with id : {stripLink.uui_Strip} for strip set : {stripSet.Id}");
                        continue;
                    }

                    var document = (Document)package.IdHistoryLookup[stripLink.uui_Strip];

                    importedDocumentIds.Add(document.Id);
                    // The link objects are changed in place, so the set cast again from
                    // packageItem.Item in the save actions carries the rewritten Ids.
                    stripLink.uui_Strip = document.Id;
                }

                validationErrors = CPMImportFunctions.SetupAndValidate(
                    package, packageItem,
                    currentStripSet,
                    () => ServiceLocator.CPM.MasterTemplate.ValidateStripSet(stripSet),
                    () => ServiceLocator.CPM.MasterTemplate.ValidateStripSet(stripSet));
                
                // A strip set with critical errors is not saved.
                if (validationErrors.HasCriticalErrors)
                {
                    continue;
                }

                CPMImportFunctions.Import(package, packageItem,
                    () => ServiceLocator.CPM.MasterTemplate.SaveStipSet((MasterTemplateStripSet)packageItem.Item),
                    () => ServiceLocator.CPM.MasterTemplate.SaveStipSet((MasterTemplateStripSet)packageItem.Item));
            }

            return errors;
        }

        public static ValidationErrors ImportMasterTemplateStripSetLinks(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            foreach (var packageItem in package.Items
                .Where(i => i.ItemType.CLRType == typeof(Document) && ((Document)i.Item).Type == DocumentType.MasterTemplate))
            {
                var masterTemplate = (Document)packageItem.Item;

                var associatedStripSetsResult = new List<MasterTemplateStripSet>();

                // A link is kept only if its uui_MasterTemplate is a key in the lookup and the
                // object stored there has this template's Id. Links whose template Id is not in
                // the lookup are dropped by the ContainsKey test.
                foreach (var listPackageItem in package.Items.Where(i =>
                    i.ItemType.CLRType == typeof(MasterTemplateStripSetLink) &&
                    package.IdHistoryLookup.ContainsKey(((MasterTemplateStripSetLink)i.Item).uui_MasterTemplate) &&
                    ((Document)package.IdHistoryLookup[((MasterTemplateStripSetLink)i.Item).uui_MasterTemplate]).Id == masterTemplate.Id))
                {
                    var link = (MasterTemplateStripSetLink)listPackageItem.Item;

                    // The strip set is read from the lookup without a ContainsKey check, so its
                    // entry must be present and be a MasterTemplateStripSet.
                    var stripSet = (MasterTemplateStripSet)package.IdHistoryLookup[link.uui_MasterTemplateStripSet];
                    associatedStripSetsResult.Add(stripSet);
                }

                // Called for every master template document, even when no links match, in which
                // case an empty list is passed.
                ServiceLocator.CPM.MasterTemplate.SetStripSetForMasterTemplate(masterTemplate.Id, associatedStripSetsResult);
            }

            return errors;
        }
    }
}

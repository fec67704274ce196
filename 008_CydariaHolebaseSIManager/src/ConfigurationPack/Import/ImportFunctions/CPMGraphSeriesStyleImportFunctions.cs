/*
 * Imports graph series styles, and the links between picklists and those styles, from a
 * configuration package. ImportStyles follows the same validate-then-import pattern as the geology
 * line styles, using the reporting manager. ImportStylePicklistLinks depends on
 * package.IdHistoryLookup already holding each linked picklist and style. It rewrites each link's
 * references to the Ids of those looked-up objects before validating and saving. It therefore has
 * to run after the lookup has been filled with those picklists and styles.
 */
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMGraphSeriesStyleImportFunctions
    {
        public static ValidationErrors ImportStyles(CPMImportPackage package)
        {
            var errors = new ValidationErrors();
            if (errors.HasValidationErrors)
            {
                return errors;
            }

            var items = package.Items.Where(i => i.ItemType.CLRType == typeof(GraphSeriesStyleDefinition));

            foreach (var item in items)
            {
                var validationErrors = new ValidationErrors();
                var styleDefinition = (GraphSeriesStyleDefinition)item.Item;
                // Matched by KeyId; unlike the civil-layer terms, distinct insert and update
                // validators are supplied.
                var currentStyle = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<GraphSeriesStyleDefinition>(styleDefinition.KeyId);
                validationErrors = CPMImportFunctions.SetupAndValidate(package, item,
                    currentStyle,
                    () => ServiceLocator.CPM.Reporting.ValidateGraphSeriesStyleForInsert(styleDefinition),
                    () => ServiceLocator.CPM.Reporting.ValidateGraphSeriesStyleForUpdate(styleDefinition));

                // A critical failure skips the save but still reports its errors; otherwise the
                // errors are added after Import, so warnings are kept too.
                if (validationErrors.HasCriticalErrors)
                {
                    errors.AddRange(validationErrors);
                    continue;
                }

                CPMImportFunctions.Import(package, item,
                    () => ServiceLocator.CPM.Reporting.SaveStyle(styleDefinition),
                    () => ServiceLocator.CPM.Reporting.UpdateStyle(styleDefinition));

                errors.AddRange(validationErrors);
            }

            return errors;
        }

        public static ValidationErrors ImportStylePicklistLinks(CPMImportPackage package)
        {
            var errors = new ValidationErrors();
            if (errors.HasValidationErrors)
            {
                return errors;
            }

            var items = package.Items.Where(i => i.ItemType.CLRType == typeof(PickListStyleLink));

            foreach (var item in items)
            {
                var validationErrors = new ValidationErrors();

                var link = (PickListStyleLink)item.Item;
                var currentLink = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<PickListStyleLink>(link.KeyId);

                // At this point uui_PickList still holds the Id written in the package. A link
                // whose picklist is absent from IdHistoryLookup is only logged, and nothing is
                // added to the returned errors.
                if (!package.IdHistoryLookup.ContainsKey(link.uui_PickList))
                {
                    Log.Error($"Skipped picklist style link ({link.Id}) because the picklist Id is not contained within the package.");
                    continue;
                }

                // The cast requires the lookup entry to be a PickList; an entry of any other type
                // throws InvalidCastException.
                var picklist = (PickList)package.IdHistoryLookup[link.uui_PickList];
                // A link whose style is not in the package is logged and skipped in the same way.
                if (!package.IdHistoryLookup.ContainsKey(link.uui_Style))
                {
                    Log.Error($"Skipped picklist style link ({link.Id}) because the style Id is not contained within the package.");
                    continue;
                }

                var style = (GraphSeriesStyleDefinition)package.IdHistoryLookup[link.uui_Style];

                // Both references are overwritten before validation, so ValidateStyleLink and the
                // save see the Ids of the looked-up objects. These can differ from the Ids written
                // in the package: a link naming package picklist A ends up with the Id of the
                // PickList stored under A.
                link.uui_PickList = picklist.Id;
                link.uui_Style = style.Id;

                validationErrors = CPMImportFunctions.SetupAndValidate(
                    package, item,
                    currentLink,
                    () => ServiceLocator.CPM.Reporting.ValidateStyleLink(link),
                    () => ServiceLocator.CPM.Reporting.ValidateStyleLink(link));

                
                if (validationErrors.HasCriticalErrors)
                {
                    errors.AddRange(validationErrors);
                    continue;
                }

                // SavePicklistStyleLink serves as both the insert and the update action.
                CPMImportFunctions.Import(
                    package, item,
                    () => ServiceLocator.CPM.Reporting.SavePicklistStyleLink(link),
                    () => ServiceLocator.CPM.Reporting.SavePicklistStyleLink(link));

                errors.AddRange(validationErrors);
            }

            return errors;
        }

    }
}

/*
 * Imports the civil-layer entries of a configuration package: object terms, element terms and the
 * layer naming pattern. Each method filters package.Items by CLR type and finds the matching
 * stored record. It runs CPMImportFunctions.SetupAndValidate, and only if that returns no critical
 * errors does it hand insert and update actions to CPMImportFunctions.Import. Errors from every
 * item are gathered into one ValidationErrors, so one failing item does not stop the rest from
 * being processed.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMCivilLayerImportFunctions
    {
        public static ValidationErrors ProcessObjectTerms(CPMImportPackage package)
        {
            var errors = new ValidationErrors();
            // Stored object terms are fetched once before the loop and matched by ObjectName; a
            // package term with no stored match gives a null dbTerm, which is passed on as the
            // existing record.
            var dbTerms = ServiceLocator.CPM.CivilLayers.GetTerms<CivilObjectTerm>();
            var components = package.Items.Where(i => i.ItemType.CLRType == typeof(CivilObjectTerm));
            foreach (var item in components)
            {
                var termComponent = (CivilObjectTerm)item.Item;
                var dbTerm = dbTerms.FirstOrDefault(t => t.ObjectName == termComponent.ObjectName);

                // The same ValidateTerm call is supplied for both the insert and the update case;
                // which one runs is decided inside SetupAndValidate.
                ValidationErrors result = CPMImportFunctions.SetupAndValidate(
                    package, item, dbTerm,
                    () => ServiceLocator.CPM.CivilLayers.ValidateTerm(termComponent),
                    () => ServiceLocator.CPM.CivilLayers.ValidateTerm(termComponent)
                );
                // Errors are added before the critical check, so the caller sees warnings for
                // imported items as well as the errors of skipped ones.
                errors.AddRange(result);

                if (result.HasCriticalErrors)
                {
                    continue;
                }

                CPMImportFunctions.Import(package, item,
                    () => ServiceLocator.CPM.CivilLayers.Insert(termComponent),
                    () => ServiceLocator.CPM.CivilLayers.Update(termComponent));
            }
            return errors;
        }

        public static ValidationErrors ProcessElementTerms(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            var dbTerms = ServiceLocator.CPM.CivilLayers.GetTerms<CivilElementTerm>();
            var components = package.Items.Where(i => i.ItemType.CLRType == typeof(CivilElementTerm));
            foreach (var item in components)
            {
                var termComponent = (CivilElementTerm)item.Item;
                // Element terms are matched by ElementName instead of ObjectName; otherwise the
                // flow is the same as for object terms.
                var dbTerm = dbTerms.FirstOrDefault(t => t.ElementName == termComponent.ElementName);

                ValidationErrors result = CPMImportFunctions.SetupAndValidate(
                    package, item, dbTerm,
                    () => ServiceLocator.CPM.CivilLayers.ValidateTerm(termComponent),
                    () => ServiceLocator.CPM.CivilLayers.ValidateTerm(termComponent)
                );
                errors.AddRange(result);

                if (result.HasCriticalErrors)
                {
                    continue;
                }

                CPMImportFunctions.Import(package, item,
                    () => ServiceLocator.CPM.CivilLayers.Insert(termComponent),
                    () => ServiceLocator.CPM.CivilLayers.Update(termComponent));
            }

            return errors;
        }

        public static ValidationErrors ProcessNamingPattern(CPMImportPackage package)
        {
            var errors = new ValidationErrors();
            // Only one naming pattern is read from the store, and that same record is passed as
            // the existing entry for every pattern item in the package.
            var dbPattern = ServiceLocator.CPM.CivilLayers.GetLayerNamingPattern();
            var components = package.Items.Where(i => i.ItemType.CLRType == typeof(CivilLayerNamingPattern));

            foreach (var item in components)
            {
                var patternComponent = (CivilLayerNamingPattern)item.Item;

                ValidationErrors result = CPMImportFunctions.SetupAndValidate(
                    package, item, dbPattern,
                    () => ServiceLocator.CPM.CivilLayers.ValidateLayerNamingPattern(patternComponent),
                    () => ServiceLocator.CPM.CivilLayers.ValidateLayerNamingPattern(patternComponent)
                );
                errors.AddRange(result);

                if (result.HasCriticalErrors)
                {
                    continue;
                }

                // The pattern uses SaveLayerNamingPattern and UpdateLayerNamingPattern, where the
                // term methods use Insert and Update.
                CPMImportFunctions.Import(package, item,
                    () => ServiceLocator.CPM.CivilLayers.SaveLayerNamingPattern(patternComponent),
                    () => ServiceLocator.CPM.CivilLayers.UpdateLayerNamingPattern(patternComponent));
            }
            return errors;
        }
    }
}

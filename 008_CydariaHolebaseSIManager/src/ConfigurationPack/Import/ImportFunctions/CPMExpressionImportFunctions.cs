/*
 * Validates every expression definition in an import package against its stored counterpart, then
 * adds or updates them through the expression library. Each item is matched to the database by
 * KeyId and handed to CPMImportFunctions.SetupAndValidate. Saving starts only when no item in the
 * package produced an error, so one failing expression stops all expressions from being saved.
 */
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.ExpressionLibrary;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMExpressionImportFunctions
    {
        public static ValidationErrors ImportExpression(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            #region Validation

            // errors is still empty at this point, so this check always passes and validation runs
            // for every expression item.
            if (!errors.HasValidationErrors)
            {
                var expressionItems = package.Items.Where(i => i.ItemType.CLRType == typeof(ExpressionDefinition));
                foreach (var item in expressionItems)
                {
                    var validationErrorsForItem = new ValidationErrors();

                    //Get the Expression Definition
                    var expressionDefinition = (ExpressionDefinition)item.Item;
                    var databaseExpression = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<ExpressionDefinition>(expressionDefinition.KeyId);

                    validationErrorsForItem = CPMImportFunctions.SetupAndValidate(package, item, databaseExpression,
                        () => ServiceLocator.CPM.ExpressionLibrary.ValidateExpression(expressionDefinition),
                        () => ServiceLocator.CPM.ExpressionLibrary.ValidateExpression(expressionDefinition));

                    // Errors are accumulated rather than returned early, so the caller receives
                    // the problems of all items together.
                    errors.AddRange(validationErrorsForItem);
                }
            }
            #endregion

            #region Save
            // All-or-nothing gate: a single validation error from any item skips the whole save
            // section.
            if (!errors.HasValidationErrors)
            {
                var expressionItems = package.Items.Where(i => i.ItemType.CLRType == typeof(ExpressionDefinition));
                foreach (var packageItem in expressionItems)
                {
                    CPMImportFunctions.Import(package, packageItem,
                        () => ServiceLocator.CPM.ExpressionLibrary.AddExpression((ExpressionDefinition)packageItem.Item),
                        () => ServiceLocator.CPM.ExpressionLibrary.UpdateExpression((ExpressionDefinition)packageItem.Item));
                }
            }
            #endregion

            return errors;
        }
    }
}

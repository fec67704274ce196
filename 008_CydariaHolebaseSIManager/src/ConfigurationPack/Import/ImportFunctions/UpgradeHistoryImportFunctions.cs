/*
 * Copies each upgrade history entry from the import package into the current configuration pack.
 * Each entry is cloned, pointed at the current config pack id and added through the upgrade
 * manager.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.Upgrade;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class UpgradeHistoryImportFunctions
    {
        #region CPMImport Functions

        public static ValidationErrors ImportUpgrade(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();
            // UpgradeHistroy is the package's upgrade history collection; nothing in this loop
            // adds to validationErrors, so it is returned empty.
            foreach (var upgradeHistory in package.UpgradeHistroy)
            {
                var thisUpgradeHistory = upgradeHistory.Clone() as  UpgradeHistory;
                // The config pack id is set on the clone rather than on the package's own entry;
                // ServiceLocator.ConfigPackId must have a value, since .Value is read.
                thisUpgradeHistory.uui_ConfigPack = ServiceLocator.ConfigPackId.Value;
                ServiceLocator.Manager.UpgradeConfigPack.AddUpgradeHistory(thisUpgradeHistory);
            }
            return validationErrors;

        }
        #endregion
    }
}

using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.Upgrade
{
    /// <summary>
    /// A configuration pack's upgrade script runs once for each pack, with the pack's id given as
    /// @ConfigPackId, so a script that changes rows without it would change every pack at once.
    /// </summary>
    public class ConfigPackScriptValidator : IScriptValidator
    {
        private const string CONFIG_PACK_PARAMETER = "@ConfigPackId";
        private static readonly System.Text.RegularExpressions.Regex DATA_CHANGE = new System.Text.RegularExpressions.Regex(@"\b(UPDATE|INSERT|DELETE)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        public ValidationErrors ValidateScript(string sql)
        {
            var errors = new ValidationErrors();
            if (sql != null && DATA_CHANGE.IsMatch(sql) && sql.IndexOf(CONFIG_PACK_PARAMETER, System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                errors.Add(new ValidationError("A configuration pack upgrade script must use " + CONFIG_PACK_PARAMETER + " to change only the pack being upgraded"));
            }
            return errors;
        }
    }
}

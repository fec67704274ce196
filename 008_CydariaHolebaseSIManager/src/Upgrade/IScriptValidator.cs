/*
 * Contract that checks an SQL script string and reports its problems as ValidationErrors.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.Upgrade
{
    public interface IScriptValidator
    {
        ValidationErrors ValidateScript(string sql);
    }
}

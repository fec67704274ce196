/*
 * Contract for reading expression parameter values by name, with a check that each is available.
 */
namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters {
    public interface IParameterSource {
        bool IsParameterAvailable(string parameter);
        object GetValue(string parameter);
    }
}

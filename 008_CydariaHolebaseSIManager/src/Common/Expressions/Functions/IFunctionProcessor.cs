/*
 * Contract for named expression functions: list their names, check whether one is supported, read
 * a nullable expected parameter count, and evaluate with an argument array.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions {
    public interface IFunctionProcessor {
        IEnumerable<string> GetNames();
        int? GetExpectedParameterCount(string functionName);
        bool IsFunctionSupported(string functionName);
        object Evaluate(string functionName, object[] arguments);
    }
}

/*
 * Contract for an item given a delegate that returns a LogMeasurableArea each time it is called.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public interface ILogSetup {
        System.Func<LogMeasurableArea> LogSetup { get; set; }
    }
}

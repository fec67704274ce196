/*
 * Contract that maps a DisplayType to a format string, with a membership check.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
namespace Cydaria.HolebaseSI.Manager.Export.Formatting {
    public interface IFormatTable {
        string GetFormat(DisplayType type);
        bool Contains(DisplayType type);
    }
}

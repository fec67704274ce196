/*
 * Kinds of time value that a unit setting can apply to.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Units
{
    public enum UnitType
    {
        DateTime,
        Time,
        Date,
        Duration
    }
}

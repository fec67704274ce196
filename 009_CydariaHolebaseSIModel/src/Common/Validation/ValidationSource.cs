namespace Cydaria.HolebaseSI.Model.Common.Validation
{
    /// <summary>
    /// Whether a validation result came from the core system or a plugin.
    /// </summary>
    public enum ValidationSource
    {
        HBSI,
        Plugin,
    }
}

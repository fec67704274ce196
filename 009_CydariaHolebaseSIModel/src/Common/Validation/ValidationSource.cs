namespace Cydaria.HolebaseSI.Model.Common.Validation
{
    /// <summary>
    /// Where a validation result came from: the core system, a plugin, or the part of the program that found it.
    /// </summary>
    public enum ValidationSource
    {
        HBSI,
        Plugin,
        AGS,
        ApplicationAction,
        BGS,
        Business,
        BusinessLogic,
        BusinessRule,
        ConfigPackException,
        Entity,
        Field,
        Invalid,
        Model,
        ModelObject,
        NotUpdatable,
        Persistency,
        Rest,
        System,
        TriggerSet,
        UIValidation,
        Unknown,
        Validation,
    }
}

namespace Cydaria.HoleBASE_CAD.StartupData
{
    /// <summary>
    /// The class ServiceLocator.StartUpDataDummyClass creates for the CAD product codes: through it
    /// the managers find this assembly, its version and its resources.
    /// </summary>
    public class DummyClass
    {
    }
}

/*
 * Declares a class with no members or behaviour.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class GeotechnicalSection
    {
    }
}

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    /// <summary>
    /// A grip at the middle of a modelling line segment.
    /// </summary>
    internal interface IMiddleGrip
    {
    }
}

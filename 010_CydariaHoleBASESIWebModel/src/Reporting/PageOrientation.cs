/*
 * Page orientation for reports: Portrait is 0 and Landscape is 1.
 */
namespace Cydaria.HoleBASESI.Web.Model.Reporting
{
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }
}

/*
 * Page orientation for paper settings: portrait, which is the zero default, or landscape.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings
{
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }
}

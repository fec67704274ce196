/*
 * A geotechnical style for strips. It adds a header style name, a template document name, and
 * decimal scales for the strip and its text.
 */
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    public interface IGeotechnicalStripStyle : IGeotechnicalStyle
    {
        string HeaderStyleName { get; set; }
        string TemplateDocumentName { get; set; }
        decimal StripScale { get; set; }
        decimal TextScale { get; set; }
    }
}

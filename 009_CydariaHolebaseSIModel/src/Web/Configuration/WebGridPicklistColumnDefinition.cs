/*
 * Adds no members; it only gives picklist columns a distinct WebGridColumnDefinition subtype.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    public class WebGridPicklistColumnDefinition : WebGridColumnDefinition
    {
    }
}

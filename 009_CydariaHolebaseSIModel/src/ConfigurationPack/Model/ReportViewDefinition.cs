/*
 * An EntityDefinition subtype with no members of its own. Construction still sets IsActive through
 * the base.
 */
#region

using Cydaria.HolebaseSI.Model.Common;

#endregion

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
	public class ReportViewDefinition : EntityDefinition
    {
        public ReportViewDefinition()
        {
        }
    }
}

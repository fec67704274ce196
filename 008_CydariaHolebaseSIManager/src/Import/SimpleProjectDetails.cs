/*
 * A plain holder for a project's ID and name, with no behaviour.
 */
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Import
{
	public class SimpleProjectDetails
	{
		public string ProjectId { get; set; }
		public string ProjectName { get; set; }
	}
}

/*
 * Names the audit source kinds: Grid, Form or DataEntry.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.PropertyView
{
	public enum AuditDescription
	{
		Grid, Form, DataEntry
	}
}

/*
 * Two-valued enumeration of term kinds: Element or Object.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.LayerManagement
{
	public enum TermType
	{
		Element,
		Object
	}
}

/*
 * Kinds of tree combo entry: data, header, clear or map selection.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Tree
{
	public enum TreeComboType
	{
		Data,
		Header,
		Clear,
		MapSelection
	}
}

/*
 * Holds one tree context menu entry: its label, whether clicking it acts on the Grid or the Map,
 * and the TreeItem it belongs to.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Tree
{
	public class TreeContextMenuViewModel
	{
		public enum ClickAction
		{
			Grid,
			Map
		}
		public TreeContextMenuViewModel(string text, ClickAction action, TreeItem treeItem)
		{
			Text = text;
			Action = action;
			ParentTreeItem = treeItem;
		}
		public string Text { get; set; }
		public ClickAction Action { get; set; }
		public TreeItem ParentTreeItem {get; set;}
	}
}

using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Tree;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tree
{
	/// <summary>
	/// One node of the project explorer tree, with its children and the count of the data it
	/// shows under the current filter.
	/// </summary>
	public class TreeItem : HBViewModel
	{
		private readonly TreeNode _node;
		private bool _expanded;
		private int? _count;

		public TreeItem(TreeNode node)
		{
			_node = node;
			ChildNodes = new SuppressableObservableCollection<TreeItem>();
			if (node.TreeNodes != null)
			{
				foreach (var child in node.TreeNodes)
				{
					ChildNodes.Add(new TreeItem(child));
				}
			}
		}

		public TreeNode Node
		{
			get { return _node; }
		}

		public string Name
		{
			get { return _node.Name; }
		}

		public SuppressableObservableCollection<TreeItem> ChildNodes { get; private set; }

		public bool Expanded
		{
			get { return _expanded; }
			set { SetProperty(ref _expanded, value); }
		}

		/// <summary>
		/// The filter the node's data is counted and shown under; null shows all data.
		/// </summary>
		public List<TreeNodeFilterItem> FilterItems
		{
			get { return _node.FilterItems; }
			set { _node.FilterItems = value; }
		}

		/// <summary>
		/// The number of records under the node, or null while unknown.
		/// </summary>
		public int? Count
		{
			get { return _count; }
			private set { SetProperty(ref _count, value); }
		}

		/// <summary>
		/// Only nodes of an entity open in a grid.
		/// </summary>
		public bool CanDoubleClick
		{
			get { return _node.NodeDefinition != null && !string.IsNullOrEmpty(_node.NodeDefinition.EntityName); }
		}

		/// <summary>
		/// Counts the node's data again under its current filter.
		/// </summary>
		public async void RefreshCount()
		{
			Count = null;
			try
			{
				int count = await ServiceLocator.Manager.Tree.CountGridDataAsync(_node);
				Count = count < 0 ? (int?)null : count;
			}
			catch (System.Exception e)
			{
				Log.Error("Counting tree node data failed", e);
			}
		}
	}
}

/*
 * A filtering control for GridUserControlColumn that clears the column's filter whenever the
 * control becomes inactive. It does this by invoking the base FilteringControl's non-public
 * clear-button handler through reflection.
 */
namespace Cydaria.HoleBASESI_CAD.View.Grid
{

	using System.Reflection;
	using System.Windows;
	using Telerik.Windows.Controls.GridView;

	public sealed class GridUserControlFilteringControl
	 : FilteringControl
	{

		#region "Methods"

		public GridUserControlFilteringControl(GridUserControlColumn gridUserControlColumn)
		 : base(gridUserControlColumn)
		{
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs args)
		{
			base.OnPropertyChanged(args);
			if (args.Property == FilteringControlBase.IsActiveProperty && base.IsActive == false)
			{
				try
				{
					// DeclaredOnly and ExactBinding restrict the lookup to the method declared on
					// FilteringControl. Both handler arguments are null because no real click
					// occurred, and exceptions thrown inside the handler arrive wrapped in
					// TargetInvocationException and are dropped.
					typeof(FilteringControl).InvokeMember("OnClearFilterButtonClick", (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.InvokeMethod | BindingFlags.ExactBinding ), null, this, new object[] { null, null });
				}
				catch (TargetInvocationException)
				{
				}
			}
		}

		#endregion
	}
}

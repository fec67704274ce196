/*
 * Constructs the location groups control, calling ThemeHack.SetTheme before InitializeComponent
 * loads its markup.
 */
namespace Cydaria.HoleBASESI_CAD.View.Project
{

	using Cydaria.HoleBASESI_CAD.View.UIUtilities;
	using System.Windows.Controls;


	public partial class LocationGroupsControl
	 : UserControl
	{

		#region "Methods"

		public LocationGroupsControl()
		{
			ThemeHack.SetTheme();
			InitializeComponent();
		}

		#endregion
	}
}

using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Update
{
	/// <summary>
	/// Interaction logic for UpdateView.xaml
	/// </summary>
	public partial class UpdateView : RadWindow
	{
		/// <summary>
		/// Window with no code-behind logic beyond loading its markup.
		/// </summary>
		public UpdateView()
		{
			InitializeComponent();
		}

	}
}

using System.Windows;
using System.Windows.Media;

namespace Cydaria.HoleBASESI_CAD.View.UIUtilities
{
	/// <summary>
	/// An empty, invisible window, owned by the host's main window, that owns the plug-in's
	/// dialogs so that they stay above the host.
	/// </summary>
	public class HostWindow : Window
	{
		public HostWindow()
		{
			WindowStyle = WindowStyle.None;
			AllowsTransparency = true;
			Background = Brushes.Transparent;
			ShowInTaskbar = false;
			Width = 0;
			Height = 0;
		}
	}
}

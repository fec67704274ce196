/*
 * Pushes a settable accent colour into the Telerik Windows8 palette; a change to AccentColour
 * takes effect only on the next SetTheme call.
 */
using System.Windows.Media;
using Telerik.Windows.Controls.Windows8Palette;

namespace Cydaria.HoleBASESI_CAD.View.UIUtilities
{
	public static class ThemeHack
	{
		// Allow the colour to be changed if required.
		private static Color _accentColour = Color.FromRgb(179, 0, 0);
		public static Color AccentColour { get { return _accentColour; } set { _accentColour = value; } }

		public static void SetTheme()
		{
			Palette.AccentColor = _accentColour;
		}
	}
}

/*
 * Turns AutoCAD colours into WPF colours and brushes for display, and passes integer and colour
 * conversions straight through to ColourManager. GetDisplayColour takes the index path for ACI
 * colours and the RGB path for others. Either path returns null when conversion throws or the
 * index is excluded, and GetDisplayColour then falls back to a white brush.
 */
using Autodesk.AutoCAD.Colors;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using System.Windows.Media;
using Color = System.Windows.Media.Color;

namespace Cydaria.HoleBASESI_CAD.ViewModel.AcadCommon
{
	public static class ColourUtilities
	{
		private static Color GetWPFColourFromRGB(System.Drawing.Color argb)
		{
			return Color.FromRgb(argb.R, argb.G, argb.B);
		}

		public static Color GetWPFColourFromIndex(short colourIndex)
		{
			// get the windows colour with the specified index
			var argb = Autodesk.AutoCAD.Colors.EntityColor.LookUpRgb(
				System.Convert.ToByte(colourIndex));
			// LookUpRgb packs red into bits 16-23, green into 8-15 and blue into 0-7, so a value
			// of 0x3366CC gives red 0x33, green 0x66 and blue 0xCC.
			var green = System.Convert.ToByte(((argb & 0xFF00) >> 8));
			var blue = System.Convert.ToByte(argb & 0xFF);
			return Color.FromRgb(System.Convert.ToByte(argb >> 16), green, blue);
		}

		public static SolidColorBrush GetDisplayColour(int colour)
		{
			return GetDisplayColour(ColourManager.GetAcadColour(colour));
		}

		private static SolidColorBrush GetDisplayColourByIndex(Autodesk.AutoCAD.Colors.Color colour)
		{
			SolidColorBrush result = null;
			// Indices 0 to 256 are accepted, but 7 and ByBlock or ByLayer colours are left null.
			// Those cases, like a conversion error, therefore display as white.
			if (colour.ColorIndex > -1 && colour.ColorIndex < 257 &&
				colour.ColorIndex != 7 &&
				!colour.IsByBlock && !colour.IsByLayer)
			{
				try
				{
					result = new SolidColorBrush(GetWPFColourFromIndex(colour.ColorIndex));
				}
				catch
				{
				}
			}
			return result;
		}

		private static SolidColorBrush GetDisplayColourByRGB(Autodesk.AutoCAD.Colors.Color colour)
		{
			SolidColorBrush result = null;
			try
			{
				result = new SolidColorBrush(GetWPFColourFromRGB(colour.ColorValue));
			}
			catch
			{
			}
			return result;
		}

		public static SolidColorBrush GetDisplayColour(Autodesk.AutoCAD.Colors.Color colour)
		{
			SolidColorBrush result = null;
			if (colour.ColorMethod == ColorMethod.ByAci)
			{
				// if we have colour by index, first just try the index
				result = GetDisplayColourByIndex(colour);
			}
			else
			{
				result = GetDisplayColourByRGB(colour);
			}
			// Any null from either path ends here, so callers always get a brush.
			if (result == null)
			{
				result = new SolidColorBrush(Colors.White);
			}
			return result;
		}

		public static int GetColourAsInt(Autodesk.AutoCAD.Colors.Color acadColour)
		{
			return ColourManager.GetColourAsInt(acadColour);
		}

		public static Autodesk.AutoCAD.Colors.Color GetAcadColour(int colour)
		{
			return ColourManager.GetAcadColour(colour);
		}
	}
}

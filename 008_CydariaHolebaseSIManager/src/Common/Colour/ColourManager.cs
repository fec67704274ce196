/*
 * Builds a gradient of HTML colour strings by parsing a start and end colour with ColorTranslator,
 * stepping each RGB channel linearly from start toward end, and formatting every step back to HTML
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cydaria.HolebaseSI.Manager.Common.Colour
{
	public static class ColourManager
	{
		public static List<String> GetColours(string start, string end, int colourSteps)
		{
			List<String> pRGBColours = new List<String>();

			Color cStartColor = ColorTranslator.FromHtml(start);
			Color cEndColor = ColorTranslator.FromHtml(end);

			// Steps run from 0 to colourSteps - 1, so the first entry is the start colour and the
			// end colour itself is never emitted; zero or negative steps give an empty list.
			for (int i = 0; i < colourSteps; i++)
			{

				// The product and division are integer arithmetic before the result becomes
				// Double, so values truncate: start R 0, end R 255, 2 steps gives 0 then 255 * 1 /
				// 2 = 127.
				Double red = cStartColor.R + (cEndColor.R - cStartColor.R) * (i) / (colourSteps);
				Double grn = cStartColor.G + (cEndColor.G - cStartColor.G) * (i) / colourSteps;
				Double blu = cStartColor.B + (cEndColor.B - cStartColor.B) * (i) / colourSteps;

				if (red < 0)
				{
					red = 0;
				}
				else if (red > 255)
				{
					red = 255;
				}

				if (grn < 0)
				{
					grn = 0;
				}
				else if (grn > 255)
				{
					grn = 255;
				}

				if (blu < 0)
				{
					blu = 0;
				}
				else if (blu > 255)
				{
					blu = 255;
				}

				Color cColour = Color.FromArgb((int)red, (int)grn, (int)blu);
				pRGBColours.Add(ColorTranslator.ToHtml(cColour));

			}
			return pRGBColours;
		}
	}
}

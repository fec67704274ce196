using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Size = System.Windows.Size;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid
{
	public class LogImageProcessor
	{
		public Bitmap ResizeImage(Size cellSize, Image image, out Size actualImageSize, out EncoderParameters encoderParameters, out ImageCodecInfo codeInfo)
		{
			// Set high quality properties
			// The 300/dpi manipulation is required here to set the resolution once it is saved to the report in the right size
			double dpiPAram = 300 / image.VerticalResolution;

			// These settings apply only to this temporary Graphics and are discarded with it.
			if ((image.PixelFormat & PixelFormat.Indexed) == 0)
			using (var b = Graphics.FromImage(image))
			{
				b.InterpolationMode = InterpolationMode.HighQualityBicubic;
				b.SmoothingMode = SmoothingMode.HighQuality;
				b.CompositingQuality = CompositingQuality.HighQuality;
				b.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}

			// find what the actual size of the image should be
			actualImageSize = new Size(image.Width, image.Height);
			double widthMultiplier = cellSize.Width / image.Width;
			double heightMultiplier = cellSize.Height / image.Height;
			var multiplier = widthMultiplier > heightMultiplier ? heightMultiplier : widthMultiplier;
			// Only shrinks; an image smaller than the cell keeps its size.
			if (widthMultiplier < 1 || heightMultiplier < 1)
			{
				actualImageSize = new Size(image.Width * multiplier, image.Height * multiplier);
			}

			// Draw new image
			var width = (int)Math.Floor(actualImageSize.Width * dpiPAram);
			var height = (int)Math.Floor(actualImageSize.Height * dpiPAram);
			Bitmap newImage;
			// Width or height flooring to zero makes the Bitmap constructor throw.
			using (var destImage = new Bitmap(width, height))
			{
				destImage.SetResolution(300, 300);

				using (var gr = Graphics.FromImage(destImage))
				{
					gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gr.SmoothingMode = SmoothingMode.HighQuality;
					gr.CompositingQuality = CompositingQuality.HighQuality;
					gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
					gr.DrawImage(image, new Rectangle(0, 0, width, height));
				}

				// copy image to prevent parameter not valid error message
				// see http://support.microsoft.com/kb/814488
				newImage = new Bitmap(destImage);
			}

			// for encoding parameters see http://msdn.microsoft.com/en-us/library/system.drawing.imaging.encoder.quality(v=vs.100).aspx
			var jpegQuality = 90;
			encoderParameters = new EncoderParameters(1);
			encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)jpegQuality);
			// Null when no JPEG encoder is installed; callers receive it unchecked.
			codeInfo = GetImageCodeInfo("image/jpeg");

			return newImage;
		}

		public void OrientateBasedOnMetadata(Image image)
		{
			// Check if there is any orientation metadata
			var orientationFromMetadata = -1;
			// 0x112 is the EXIF Orientation tag; the index found is reused against PropertyItems.
			for (var i = 0; i < image.PropertyIdList.Length; i++)
			{
				if (image.PropertyIdList[i] == 0x112)
				{
					orientationFromMetadata = i;
					break;
				}
			}

			if (orientationFromMetadata > -1)
			{
				// rotate to reflect orientation
				var orientationValue = image.PropertyItems[orientationFromMetadata].Value[0];
				var flipType = OrientationToFlipType(orientationValue);

				// some camera produce orientations which don't require any flips, e.g. an iPhone portrait image is 6 (rotate to the right)
				if (flipType != RotateFlipType.RotateNoneFlipNone)
				{
					image.RotateFlip(flipType);
				}
			}
		}

		/// <summary>
		/// Maps EXIF orientation values 1 to 8; anything else leaves the image unchanged.
		/// </summary>
		private RotateFlipType OrientationToFlipType(byte orientationFromMetadata)
		{
			var flip = RotateFlipType.RotateNoneFlipNone;
			switch (orientationFromMetadata)
			{
				case 1:
					flip = RotateFlipType.RotateNoneFlipNone;
					break;
				case 2:
					flip = RotateFlipType.RotateNoneFlipX;
					break;
				case 3:
					flip = RotateFlipType.Rotate180FlipNone;
					break;
				case 4:
					flip = RotateFlipType.Rotate180FlipX;
					break;
				case 5:
					flip = RotateFlipType.Rotate90FlipX;
					break;
				case 6:
					flip = RotateFlipType.Rotate90FlipNone;
					break;
				case 7:
					flip = RotateFlipType.Rotate270FlipX;
					break;
				case 8:
					flip = RotateFlipType.Rotate270FlipNone;
					break;
				default:
					flip = RotateFlipType.RotateNoneFlipNone;
					break;
			}

			return flip;
		}

		private ImageCodecInfo GetImageCodeInfo(string mimeType)
		{
			ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
			foreach (ImageCodecInfo ici in info)
			{
				if (ici.MimeType.Equals(mimeType, StringComparison.OrdinalIgnoreCase))
				{
					return ici;
				}
			}
			return null;
		}
	}
}

/*
 * Builds the WPF brushes used to draw borehole logs. BuildDrawingBrushes reads the legend image
 * folder beside the executing assembly and turns each suitably named file into a tiled image brush
 * through CustomImageBrush. It then adds alias keys that share existing brushes, plus "default"
 * and "invalid" entries. The other methods make image brushes from bitmaps, either tiled or drawn
 * once and scaled down to a maximum width, and two 10-unit diagonal hatch visual brushes. Image
 * brushes are frozen once their properties are set.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Path = System.IO.Path;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers
{
    public static class DrawingBrushes
    {
        public static Dictionary<string, Brush> BuildDrawingBrushes()
        {
            var asm = Assembly.GetExecutingAssembly();
            // Directory part of the assembly location, cut at the last backslash, so the image
            // folders are resolved next to the assembly and not from the working directory.
            var path = asm.Location.Substring(0, asm.Location.LastIndexOf('\\'));

            // Root image folder; the "default" and "invalid" fallback images are loaded from here.
            var boreholeLogImagePath = Path.Combine(path, "BoreholeLogs", "Images");
            path = Path.Combine(path, "BoreholeLogs", "Images", "Geology", "GeologyLegendCode", "Legend");

        Dictionary<string, Brush> drawingBrushes = new Dictionary<string, Brush>();

            // Directory.GetFiles throws DirectoryNotFoundException if the legend folder is absent,
            // so the whole table fails to build.
            string[] files = Directory.GetFiles(path);

            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fileInfo = new FileInfo(files[i]);
                // Key is the file name without its last extension, e.g. "401L.jpg" gives "401L".
                string keyName = fileInfo.Name.Substring(0, fileInfo.Name.LastIndexOf('.'));
                // Names of fewer than three characters are skipped, so only files with a name of
                // three characters or more become brushes.
                if (keyName.Length >= 3)
                {
                    // condition removes additional images from  not being included  e.g. 401L.jpg  3.6 has L added for part bedded beds
                    if (keyName.Length == 4 && keyName.EndsWith("L", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        // "401L" becomes "401". Because the indexer below overwrites, whichever of
                        // "401" and "401L" is read last supplies the brush for that key.
                        keyName = keyName.Substring(0, 3);
                    }
                    drawingBrushes[keyName] = (ImageBrush)CustomImageBrush(files[i], -1);

                }

            }

            // Links to other images
            drawingBrushes["901"] = drawingBrushes["401"];
            // Aliases share the same frozen brush instance as their source key. If the source file
            // was not loaded, the indexer throws KeyNotFoundException.
            drawingBrushes["902"] = drawingBrushes["501"];
            drawingBrushes["903"] = drawingBrushes["806"];
            drawingBrushes["904"] = drawingBrushes["806"];
            drawingBrushes["905"] = drawingBrushes["101"];
            drawingBrushes["906"] = drawingBrushes["104"];

            // Relies on legend files named "Slotted Pipe" and "P101" existing in the folder.
            drawingBrushes["SLOTTED"] = drawingBrushes["Slotted Pipe"];
            drawingBrushes["PLAIN"] = drawingBrushes["P101"];

            // Add, unlike the indexer used above, throws if the key already exists, e.g. if a
            // legend file is named "default".
            drawingBrushes.Add("default", (ImageBrush)CustomImageBrush(Path.Combine(boreholeLogImagePath, "AwaitingImage.png"), -1));
            drawingBrushes.Add("invalid", (ImageBrush)CustomImageBrush(Path.Combine(boreholeLogImagePath, "KeyHasNotBeenSet.png"), -1));

            return drawingBrushes;

        }

        public static ImageBrush CustomImageBrush(string path, double opacity)
        {
            // A null or empty path falls back to the relative AwaitingImage path.
            if (string.IsNullOrEmpty(path))
            { path = @"Images\AwaitingImage.png"; }

            ImageBrush iBrush = new ImageBrush();
            BitmapImage img = new BitmapImage(new System.Uri("file:///" + path));
            iBrush.Viewport = new Rect(0, 0, (int)(img.Width / 2.2), (int)(img.Height / 2.2));

            iBrush.TileMode = TileMode.Tile;
            iBrush.ViewportUnits = BrushMappingMode.Absolute;
            iBrush.ImageSource = img;
            // Freezing makes the brush read-only, which lets the same instance be shared between
            // dictionary keys and used across threads.
            iBrush.Freeze();
            return iBrush;
        }

        /// <summary>
        /// Same 2.2 divisor and tiling as the path overload, but for a bitmap that is already
        /// loaded.
        /// </summary>
        public static ImageBrush CustomImageBrush(BitmapImage img)
        {
            ImageBrush iBrush = new ImageBrush()
            {
                Viewport = new Rect(0, 0, (int)(img.Width / 2.2), (int)(img.Height / 2.2)),

                TileMode = TileMode.Tile,
                ViewportUnits = BrushMappingMode.Absolute,
                ImageSource = img
            };
            iBrush.Freeze();
            return iBrush;
        }

        /// <summary>
        /// Shrinks to fit maxWidth while keeping the aspect ratio and never enlarges. E.g. 300 by
        /// 150 with maxWidth 100 gives a divisor of 3 and a 100 by 50 viewport; a 80-wide image
        /// keeps its size. TileMode.None paints the image once.
        /// </summary>
        public static ImageBrush SingleImageBrush(BitmapImage img, double maxWidth)
        {
            double scaleDivisor = 1;
            if (img.Width > maxWidth)
            { scaleDivisor = img.Width / maxWidth; }

            ImageBrush iBrush = new ImageBrush()
            {
                Viewport = new Rect(0, 0, img.Width / scaleDivisor, img.Height / scaleDivisor),

                TileMode = TileMode.None,
                ViewportUnits = BrushMappingMode.Absolute,
                ImageSource = img
            };
            iBrush.Freeze();
            return iBrush;
        }

        /// <summary>
        /// Same fit-to-width sizing as SingleImageBrush, but the scaled image repeats across the
        /// filled area.
        /// </summary>
        public static ImageBrush TiledImageBrush(BitmapImage img, double maxWidth)
        {
            double scaleDivisor = 1;
            if (img.Width > maxWidth)
            { scaleDivisor = img.Width / maxWidth; }

            ImageBrush iBrush = new ImageBrush()
            {
                Viewport = new Rect(0, 0, img.Width / scaleDivisor, img.Height / scaleDivisor),

                TileMode = TileMode.Tile,
                ViewportUnits = BrushMappingMode.Absolute,
                ImageSource = img
            };
            iBrush.Freeze();
            return iBrush;
        }

        /// <summary>
        /// Each 10 by 10 tile holds one thin line from bottom-left to top-right, so repeated tiles
        /// form continuous "/" hatching.
        /// </summary>
        public static VisualBrush GetDiagonalHatchBrush()
        {
            VisualBrush brush = new VisualBrush
            {
                TileMode = TileMode.Tile,
                Viewport = new Rect(0, 0, 10, 10),
                ViewportUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(0, 0, 10, 10),
                ViewboxUnits = BrushMappingMode.Absolute,
            };

            Line lay = new Line()
            {
                Stroke = Brushes.Black,
                StrokeThickness = 0.3,
                X1 = 0,
                Y1 = 10,
                X2 = 10,
                Y2 = 0
            };

            brush.Visual = lay;
            return brush;
        }

        /// <summary>
        /// Mirror of GetDiagonalHatchBrush: the line runs from top-left to bottom-right, giving "\"
        /// hatching.
        /// </summary>
        public static VisualBrush GetDiagonal2HatchBrush()
        {
            VisualBrush brush = new VisualBrush
            {
                TileMode = TileMode.Tile,
                Viewport = new Rect(0, 0, 10, 10),
                ViewportUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(0, 0, 10, 10),
                ViewboxUnits = BrushMappingMode.Absolute,
            };

            Line lay = new Line()
            {
                Stroke = Brushes.Black,
                StrokeThickness = 0.3,
                X1 = 0,
                Y1 = 0,
                X2 = 10,
                Y2 = 10
            };

            brush.Visual = lay;
            return brush;
        }
    }
}

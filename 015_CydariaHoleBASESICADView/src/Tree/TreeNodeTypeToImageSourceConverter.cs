/*
 * Gives a WPF binding an icon bitmap for a tree node type. Data nodes get the table image, folder
 * nodes get the folder image, and any other value gets an empty BitmapImage. ConvertBack throws,
 * so the binding works one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using static Cydaria.HolebaseSI.Model.ConfigurationPack.Tree.TreeNodeDefinition;

namespace Cydaria.HoleBASESI_CAD.View.Tree
{
    public sealed class TreeNodeTypeToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For null or unmatched values, the binding gets this uninitialised image instead of
            // null.
            var bitmap = new BitmapImage();
            // Prevent 'Error binding to target method.'
            if (value != null)
            {
                string imageUri = null;
                // The unboxing cast needs value to be a boxed NodeTypes; any other type throws
                // InvalidCastException.
                switch ((NodeTypes)value)
                {
                    case NodeTypes.data:
                        imageUri = @"\Images\table.png";
                        break;
                    case NodeTypes.folder:
                        imageUri = @"\Images\Folder_16x16.png";
                        break;
                }

                if (!string.IsNullOrWhiteSpace(imageUri))
                {
                    bitmap.BeginInit();
                    bitmap.UriSource = new Uri(imageUri, UriKind.Relative);
                    bitmap.EndInit();
                }
            }
            return bitmap;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

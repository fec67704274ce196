/*
 * Builds file dialog filter strings from IFileTypes values.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Model.Common.IO
{
    public static class IFileTypesExtensions
    {
        public static string ToFileDialogFilter(this IEnumerable<IFileTypes> fileTypesList)
        {
            var filters = new List<string>();
            foreach (var fileTypes in fileTypesList)
            {
                var dialogFilter = fileTypes.ToFileDialogFilter();
                filters.Add(dialogFilter);
            }

            // Entries are joined with '|', the same separator used inside each entry, giving
            // name|pattern|name|pattern.
            return string.Join("|", filters);
        }

        /// <summary>
        /// For example, "Images" with extensions "*.png" and "*.jpg" gives "Images
        /// (*.png;*.jpg)|*.png;*.jpg".
        /// </summary>
        public static string ToFileDialogFilter(this IFileTypes iFileTypes)
        {
            var extensions = string.Join(";", iFileTypes.Extensions);
            extensions = string.Format("{0} ({1})|{1}", iFileTypes.FileTypeName, extensions);
            return extensions;
        }
    }
}

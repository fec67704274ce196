/*
 * Gathers the extensions of several FileType values under one display name, as an IFileTypes for
 * file dialog filters. The extensions are copied into an array once, at construction.
 */
using System.Linq;

namespace Cydaria.HolebaseSI.Model.Common.IO
{
    public struct CompositeFileType : IFileTypes
    {
        private readonly string[] _extensions;
        private readonly string _fileTypeName;

        public CompositeFileType(string fileTypeName, FileType[] fileTypes)
        {
            _extensions = fileTypes.Select(x => x.Extension).ToArray();
            _fileTypeName = fileTypeName;
        }

        public string[] Extensions
        {
            get { return _extensions; }
        }

        public string FileTypeName
        {
            get { return _fileTypeName; }
        }

        /// <summary>
        /// For a struct this returns the type name, not FileTypeName.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }
    }
}

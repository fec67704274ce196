/*
 * Describes a file type by its display name and its list of extensions.
 */
namespace Cydaria.HolebaseSI.Model.Common.IO
{
    public interface IFileTypes
    {
        string[] Extensions { get; }
        string FileTypeName { get; }
    }
}

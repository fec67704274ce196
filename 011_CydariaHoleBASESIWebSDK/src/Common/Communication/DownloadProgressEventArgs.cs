/*
 * Carries a download's progress: the amount read so far and, when supplied, the total file size.
 */
namespace Cydaria.HoleBASESI.Web.SDK.Common.Communication
{
    public class DownloadProgressEventArgs
    {
        public long TotalRead { get; set; }
        public long FileSize { get; set; }

        /// <summary>
        /// FileSize stays 0 with this constructor, so 0 stands for a size that was not given.
        /// </summary>
        public DownloadProgressEventArgs(long totalRead)
        {
            TotalRead = totalRead;
        }

        public DownloadProgressEventArgs(long totalRead, long fileSize) : this(totalRead)
        {
            FileSize = fileSize;
        }
    }
}

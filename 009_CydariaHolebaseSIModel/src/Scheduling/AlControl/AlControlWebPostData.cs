/*
 * Carries a URL, raw form bytes and a header string for a web post.
 */
namespace Cydaria.HolebaseSI.Model.Scheduling.AlControl
{
    public class AlControlWebPostData
    {
        public string Url { get; set; }
        public byte[] FormData { get; set; }
        public string header { get; set; }
    }
}

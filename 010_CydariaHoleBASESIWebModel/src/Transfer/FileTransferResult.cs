namespace Cydaria.HoleBASESI.Web.Model.Transfer
{
    /// <summary>
    /// The server's answer to one step of a file transfer. For a part, Checksum is the MD5 of the
    /// bytes the server received.
    /// </summary>
    public class FileTransferResult
    {
        public bool Status { get; set; }

        public bool Retry { get; set; }

        public string Checksum { get; set; }
    }
}

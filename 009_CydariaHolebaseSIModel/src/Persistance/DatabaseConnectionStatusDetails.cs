/*
 * Pairs a database connection status with an optional message; the one-argument constructor leaves
 * the message null.
 */
namespace Cydaria.HolebaseSI.Model.Persistance
{
    public class DatabaseConnectionStatusDetails
    {
        public DatabaseConnectionStatus Status { get; set; }
        public string Message { get; set; }

        public DatabaseConnectionStatusDetails(DatabaseConnectionStatus status)
        {
            this.Status = status;
        }

        public DatabaseConnectionStatusDetails(DatabaseConnectionStatus status, string message)
        {
            this.Status = status;
            this.Message = message;
        }

        public override string ToString()
        {
            // Concatenation treats a null message as empty, so the text then ends right after " :
            // ".
            return Status.ToString() + " : " + Message;
        }
    }
}

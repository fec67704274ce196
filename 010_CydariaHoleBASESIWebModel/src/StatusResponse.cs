using System.Collections.Generic;

namespace Cydaria.HoleBASESI.Web.Model
{
    /// <summary>
    /// Status of a server task: named details such as "Status", "Progress" or "Document", and the
    /// error messages the task raised.
    /// </summary>
    public class StatusResponse
    {
        public StatusResponse()
        {
            Details = new Dictionary<string, object>();
            Errors = new List<string>();
        }

        public IDictionary<string, object> Details { get; set; }

        public IEnumerable<string> Errors { get; set; }
    }
}

/*
 * Request payload whose constructors chain, each adding one field: token, then schedule id, then a
 * Base64 AGS file; private setters keep the values fixed once built.
 */
namespace Cydaria.HolebaseSI.Model.Scheduling.ChemTest
{
    public class ChemTestRequest
    {
        public string Token { get; private set; }

        public string ScheduleId { get; private set; }

        public string AgsFileBase64 { get; private set; }

        /// <summary>
        /// Fields not passed stay null, e.g. new ChemTestRequest(t) leaves ScheduleId and
        /// AgsFileBase64 null.
        /// </summary>
        public ChemTestRequest(string token)
        {
            Token = token;
        }

        public ChemTestRequest(string token, string scheduleId) : this(token)
        {
            ScheduleId = scheduleId;
        }

        public ChemTestRequest(string token, string scheduleId, string agsFileBase64) : this(token, scheduleId)
        {
            AgsFileBase64 = agsFileBase64;
        }
    }
}

/*
 * Models JSON responses from a ChemTest service. Json.NET fills the protected Response and Status,
 * and each subclass reads one member of the dynamic Response only when Status is 1, otherwise
 * returning an empty string. The status response also parses its result text into the TestStatus
 * enum.
 */
using System;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Model.Scheduling.ChemTest
{
    public abstract class ChemTestResponse
    {
        /// <summary>
        /// JsonProperty lets Json.NET set this non-public member; being dynamic, it is read by
        /// member name on success and as plain text for the error.
        /// </summary>
        [JsonProperty]
        protected dynamic Response { get; private set; }

        [JsonProperty]
        protected int Status { get; private set; }

        public bool IsSuccess => Status == 1;
        /// <summary>
        /// On failure the whole Response is returned as the error, so it is expected to hold text
        /// then.
        /// </summary>
        public string Error => IsSuccess ? string.Empty : Response;
    }

    public class ChemTestAuthenticateResponse : ChemTestResponse
    {
        public string Token => IsSuccess ? Response.Token : string.Empty;
    }

    public class ChemTestCreateScheduleResponse : ChemTestResponse
    {
        public string ScheduleId => IsSuccess ? Response.ScheduleId : string.Empty;
    }

    public class ChemTestUploadFileResponse : ChemTestResponse
    {
        public string TestInterfaceUrl => IsSuccess ? Response.TestInterfaceUrl : string.Empty;
    }

    public class ChemTestStatusResponse : ChemTestResponse
    {
        public enum TestStatus
        {
            HOLD,
            CLIHOLD,
            PENDING,
            NEW,
            ACTIVE,
            COMPLETE,
            APPROVED,
            WITHDRWN,
            REPORTED
        }

        /// <summary>
        /// Enum.Parse matches the text to a member name case-sensitively, e.g. "COMPLETE" gives
        /// TestStatus.COMPLETE; the result is null whenever Status is not 1.
        /// </summary>
        public TestStatus? TestResult => IsSuccess ? (TestStatus?) Enum.Parse(typeof(TestStatus), Response.TestResult.ToString()) : null;
    }

    public class ChemTestResultResponse : ChemTestResponse
    {
        /// <summary>
        /// Null-conditional access yields null rather than throwing if Response is null on success.
        /// </summary>
        public string AgsFileBase64 => IsSuccess ? Response?.AgsFileBase64 : string.Empty;
    }
}

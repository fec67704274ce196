namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// A class to hold web application version details.
    /// </summary>
    public class WebAppVersionDetails
    {
        /// <summary>
        /// The name of the application.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// The name of the executable file for the application.
        /// </summary>
        public string AppExe { get; set; }

        /// <summary>
        /// THe colour used within the web client to identify this application.
        /// </summary>
        public string AppColour { get; set; }

        /// <summary>
        /// The name of program required to run this web application.
        /// </summary>
        public string RequiredProgram { get; set; }

        /// <summary>
        /// The application version number.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// The location of the application zip file in the amazon s3 bucket.
        /// </summary>
        public string S3BucketKey { get; set; }
    }
}

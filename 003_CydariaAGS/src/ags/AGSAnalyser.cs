namespace Cydaria.AGS {
    using System.Data;
    using System.Collections;
    using Cydaria.AGS.ags;
    using System.Data.OleDb;
    using System.Runtime.InteropServices;
    using Cydaria.AGS.Utils;

    /// <summary>
    /// Controls the whole of the analysing process. Contains the project submissions hashtable and dataanalyser.
    /// It is the main object that the AGS Editor User Interface would interact with to store/check AGS files.
    /// Defines general AGS Events for consistent handling.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E138EDED-C182-4c6b-B7DB-258F830FF697")]
    [ComVisible(true)]
    public class AGSAnalyser
    {
        public enum Result
        {
            NoErrors = 0,
            Errors = 1
        }
        public delegate void EventHandler();
        public event EventHandler loadingPhase;
        public event EventHandler loadingEnded;

        private Hashtable _projectSubmissions = new Hashtable();
        private DataAnalysis _dataAnalysis;

        public AGSAnalyser ()
        {
            _dataAnalysis = new DataAnalysis(_projectSubmissions);
        }

        /// <summary>
        /// Create a new project submission.
        /// </summary>
        /// <param name="submissionName">The name of Submission to create/overwrite.</param>
        public void CreateSubmission(string submissionName) {
            CreateSubmission(submissionName, false);
        }

        /// <summary>
        /// Create a new project submission.
        /// </summary>
        /// <param name="submissionName">The name of Submission to create/overwrite.</param>
        /// <param name="storeSourceInFileTable">Indicates if FILE_FSET names and info should be stored in FILE table</param>
        public void CreateSubmission(string submissionName, bool storeSourceInFileTable)
        {
            // Names must be unique; an existing submission has to be removed or reset rather than
            // created again.
            if (_projectSubmissions.ContainsKey(submissionName))
            {
                throw new AGSException("Submission name already exists in AGSAnalyser");
            }
            _projectSubmissions.Add(submissionName, new ProjectSubmission(submissionName, storeSourceInFileTable));
            ProjectSubmission ps = (ProjectSubmission) _projectSubmissions[submissionName];
            // Every per-file progress event goes to timeStamp and every end-of-phase event goes to
            // timeEnded, and only timeEnded raises loadingEnded.
            ps.fileLoaded += new ProjectSubmission.EventHandler(timeStamp);
            ps.filesLoaded += new ProjectSubmission.EventHandler(timeEnded);
            ps.errorsChecked += new ProjectSubmission.EventHandler(timeStamp);
            ps.fileStored += new ProjectSubmission.EventHandler(timeStamp);
            ps.filesStored += new ProjectSubmission.EventHandler(timeEnded);
            ps.mergedFile += new ProjectSubmission.EventHandler(timeStamp);
            ps.pickChecked += new ProjectSubmission.EventHandler(timeStamp);
            ps.unitChecked += new ProjectSubmission.EventHandler(timeStamp);
        }

        /// <summary>
        /// Load the specified AGS Files into the submission.
        /// </summary>
        /// <param name="filePaths">The list of file path names of the AGS Files to store.</param>
        /// <param name="seperator">The separator between the file path names.</param>
        /// <param name="submissionName">The name of Submission to store the files specified above</param>
        public void LoadFiles(string filePaths, string seperator, string submissionName) {
			string[] files = TextTools.StringSplit(filePaths, seperator);
			LoadFiles(files, submissionName);
		}

        public void LoadFiles(string[] filePaths, string submissionName)
        {
            // An unknown name gives null from the Hashtable, and the call then throws
            // NullReferenceException rather than AGSException. The same applies to the other
            // lookups that do not check ContainsKey first.
            ProjectSubmission ps = (ProjectSubmission) _projectSubmissions[submissionName];
            // The paths are passed as both the sources and the display names, so each file is
            // referenced in the dataset by its own path.
            ps.loadFiles(filePaths, filePaths);
        }

        /// <summary>
        /// Loads the submission by opening a stream (for instance files, but could be anything more sophisticated)
        /// and displaying them with the file names specified (just used for dataset reference)
        /// </summary>
        /// <param name="streams">The stream of inputs to read (for instance files.)</param>
        /// <param name="fileNames">The corresponding file paths of the streams specified above</param>
        /// <param name="submissionName">The name of the submission to load files into.</param>
        public void LoadFiles(System.IO.Stream[] streams, string[] fileNames, string submissionName)
        {
            ProjectSubmission ps = (ProjectSubmission)_projectSubmissions[submissionName];
            ps.loadFiles(streams, fileNames);
        }

        /// <summary>
        /// Store the results of the AGS Files in a Dataset. This will check whether quotes
        /// on fields are correct, whether floats are valid, whether integers are valid, whether
        /// ints and floats match their TYPE descriptions.
        /// </summary>
        /// <param name="submissionName">The name of Submission to store the files specified above</param>
        public void StoreFiles(string submissionName)
        {
            if (!_projectSubmissions.ContainsKey(submissionName))
            {
                throw new AGSException ("Trying to store files with invalid unknown project name");
            }

            ProjectSubmission ps = (ProjectSubmission) _projectSubmissions[submissionName];
            ps.storeFiles();
        }

        public void ProcessFiles(string[] files, string submissionName){
            LoadFiles(files, submissionName);
            // Storing is skipped when any load message has type Error; load warnings alone do not
            // stop it.
            if (!IsLoadErrors(submissionName))
                StoreFiles(submissionName);
        }

        public void ProcessFilesList(string files, string submissionName, string separator){
            string[] filesList = TextTools.StringSplit(files, separator);
            LoadFiles(filesList, submissionName);
            if (!IsLoadErrors(submissionName))
                StoreFiles(submissionName);
        }

        /// <summary>
        /// Checks the loaded files of the submission again by storing them anew.
        /// </summary>
        /// <param name="submissionName">The name of the submission to check again.</param>
        public void ReCheckSubmission(string submissionName)
        {
            if (!_projectSubmissions.ContainsKey(submissionName))
            {
                throw new AGSException("Trying to store files with invalid unknown project name");
            }

            ProjectSubmission ps = (ProjectSubmission)_projectSubmissions[submissionName];
            // Checking again is just a fresh storeFiles call on the files already loaded.
            ps.storeFiles();
        }

        /// <summary>
        /// Turns the ASCII warnings of the submission into fatal errors.
        /// </summary>
        /// <param name="submissionName">The name of the submission to upgrade.</param>
        public void UpgradeAsciWarningToFatal(string submissionName)
        {
            if (!_projectSubmissions.ContainsKey(submissionName))
            {
                throw new AGSException("Trying to store files with invalid unknown project name");
            }

            ProjectSubmission ps = (ProjectSubmission)_projectSubmissions[submissionName];
            ps.UpgradeAsciWarningToFatal();
        }

        /// <summary>
        /// Return true whether there are any errors with the file loading.
        /// For example, the files couldn't be checked for particular reasons.
        /// </summary>
        /// <param name="submissionName">The submission name to check for loader errors.</param>
        /// <returns>Whether there are loader errors</returns>
        public bool IsLoadErrors(string submissionName)
        {
            // Only entries of type Error count here; warnings in the load list are ignored.
            ArrayList errList = ((ProjectSubmission) _projectSubmissions[submissionName]).returnLoadErrors();
            for (int i = 0; i < errList.Count; i++)
            {
                if (((Information) errList[i]).ObjectType == Information.Type.Error)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Return all the loader errors for the submission
        /// </summary>
        /// <param name="submissionName">The submission name to check for loader errors.</param>
        /// <returns>An array of Information classes</returns>
        public Information[] ReturnLoadErrors(string submissionName)
        {
            ArrayList errList = ((ProjectSubmission) _projectSubmissions[submissionName]).returnLoadErrors();
            return (Information[]) errList.ToArray(typeof(Information));
        }

        /// <summary>
        /// Return all the loader errors for the submission
        /// </summary>
        /// <param name="submissionName">The submission name to check for loader errors.</param>
        /// <returns>An list of strings composed of the information.</returns>
        public string ReturnLoadErrorsList(string submissionName, string seperator)
        {
            ArrayList errList = ((ProjectSubmission)_projectSubmissions[submissionName]).returnLoadErrors();
            System.Text.StringBuilder errorList = new System.Text.StringBuilder();
            if (errList.Count > 0)
                errorList.Append(((Information)errList[0]).ToStringOptions(false));
            for (int i = 1; i < errList.Count; i++){
                Information info = (Information)errList[i];
                errorList.Append(seperator + info.ToString());
            }
            return errorList.ToString();
        }

        /// <summary>
        /// Have warnings been found for the specified analysed submission
        /// </summary>
        /// <param name="submissionName">Submission to check for warnings.</param>
        /// <returns>Returns whether warnings have been found.</returns>
        public bool IsWarnings(string submissionName)
        {
            return ((ProjectSubmission)_projectSubmissions[submissionName]).IsWarnings();
        }
        /// <summary>
        /// Have errors been found for the specified analysed submission
        /// </summary>
        /// <param name="submissionName">Submission to check for errors.</param>
        /// <returns>Returns whether errors have been found.</returns>
        public bool IsErrors(string submissionName)
        {
            return ((ProjectSubmission)_projectSubmissions[submissionName]).IsErrors();
        }

        /// <summary>
        /// Return all errors/warnings for the specified submission class. This is retrieving the error list from
        /// an Arraylist of classes of type Information. THis is a high-level type called Errors and Warnings.
        /// Information includes lowlevel errors/warnings and high-level errors/warnings.
        /// </summary>
        /// <param name="submissionName">The submission to return errors/warnings of Information types</param>
        /// <returns>An array of Information Objects</returns>
        public Information[] ReturnErrorsWarnings(string submissionName)
        {
            ArrayList preErrList = ((ProjectSubmission) _projectSubmissions[submissionName]).ReturnErrorsWarnings();
            return (Information[]) preErrList.ToArray(typeof(Information));
        }
        /// <summary>
        /// Return all errors for the specified submission class. This is retrieving the error list from
        /// an Arraylist of classes of type Information.
        /// </summary>
        /// <param name="submissionName">The submission to return errors of Information types</param>
        /// <returns>An array of Information Objects</returns>
        public Information[] ReturnErrors(string submissionName)
        {
            ArrayList preErrList = ((ProjectSubmission)_projectSubmissions[submissionName]).ReturnErrors();
            return (Information[])preErrList.ToArray(typeof(Information));
        }

        /// <summary>
        /// Return all the errors for the submission
        /// </summary>
        /// <param name="submissionName">The submission name to check for errors.</param>
        /// <returns>An list of strings composed of the information.</returns>
        public string ReturnErrorsList(string submissionName, string seperator)
        {
            ArrayList preErrList = ((ProjectSubmission)_projectSubmissions[submissionName]).ReturnErrors();
            System.Text.StringBuilder errorList = new System.Text.StringBuilder();
            if (preErrList.Count > 0)
                errorList.Append(((Information)preErrList[0]).ToStringOptions(false));
            for (int i = 1; i < preErrList.Count; i++)
            {
                Information info = (Information)preErrList[i];
                errorList.Append(seperator + info.ToString());
            }
            return errorList.ToString();
        }

        /// <summary>
        /// Return all warnings found for the specified submission class. This is retrieving the warning list from
        /// an Arraylist of classes of type Information.
        /// </summary>
        /// <param name="submissionName">The submission to return warnings of Information types</param>
        /// <returns>An array of Information Objects</returns>
        public Information[] ReturnWarnings(string submissionName)
        {
            ArrayList preErrList = ((ProjectSubmission)_projectSubmissions[submissionName]).ReturnWarnings();
            return (Information[])preErrList.ToArray(typeof(Information));
        }
        /// <summary>
        /// Return all the warnings for the submission
        /// </summary>
        /// <param name="submissionName">The submission name to check for warnings.</param>
        /// <returns>An list of strings composed of the information.</returns>
        public string ReturnWarningsList(string submissionName, string seperator)
        {
            ArrayList preErrList = ((ProjectSubmission)_projectSubmissions[submissionName]).ReturnWarnings();
            System.Text.StringBuilder errorList = new System.Text.StringBuilder();
            if (preErrList.Count > 0)
                errorList.Append(((Information)preErrList[0]).ToStringOptions(false));
            for (int i = 1; i < preErrList.Count; i++)
            {
                Information info = (Information)preErrList[i];
                errorList.Append(seperator + info.ToString());
            }
            return errorList.ToString();
        }

        /// <summary>
        /// Return all the submissions files for the specified submission class.
        /// </summary>
        /// <param name="submissionName">The submission to return the files of</param>
        /// <returns>An list of strings composed of the files names that go into the submission.</returns>
        public string[] ReturnSubmissionFiles(string submissionName)
        {
            return (string[]) ((ProjectSubmission)_projectSubmissions[submissionName]).SubmissionFiles.ToArray(typeof(string));
        }
        /// <summary>
        /// Return all the loading files for the specified submission class.
        /// </summary>
        /// <param name="submissionName">The submission to return the loading files of</param>
        /// <returns>An list of strings composed of the files names that go into the submission.</returns>
        public string[] ReturnLoadingFiles(string submissionName)
        {
            return (string[])((ProjectSubmission)_projectSubmissions[submissionName]).LoadingFiles.ToArray(typeof(string));
        }

        /// <summary>
        /// Clear the loading files list for this submission object
        /// </summary>
        /// <param name="submissionName">The submission to clear the loading files list</param>
        public void ResetLoadingFiles(string submissionName)
        {
            if (_projectSubmissions.ContainsKey(submissionName))
            {
                ((ProjectSubmission)_projectSubmissions[submissionName]).ResetLoadingFiles();
            }
        }

        /// <summary>
        /// Checks if a particular submission exists in the project hashtable.
        /// </summary>
        /// <param name="submissionName">The submission to check</param>
        /// <returns>If the submission exists in the hashtable</returns>
        public bool SubmissionExist(string submissionName)
        {
            if (_projectSubmissions.ContainsKey(submissionName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove the specified submission from the project submissions hashtable.
        /// </summary>
        /// <param name="submissionName">The submission to remove</param>
        public void RemoveSubmission(string submissionName)
        {
            if (_projectSubmissions.ContainsKey(submissionName))
            {
                _projectSubmissions.Remove(submissionName);
            }
        }

        public void CreateErrorReport(string submissionName, string filepath){
            SaveErrors report = new SaveErrors(filepath, ReturnErrorsWarnings(submissionName), ReturnSubmissionFiles(submissionName));
            report.Save();
        }

        /// <summary>
        /// Resets a submission in Analyser by replacing it with an empty submission with the same name.
        /// </summary>
        /// <param name="submissionName">The name of the submission to Reset.</param>
        public void ResetSubmission(string submissionName)
        {
            if (_projectSubmissions.ContainsKey(submissionName))
            {
                // Get the submission with the name specfied as a cast object of type ProjectSubmission
                ProjectSubmission ps = _projectSubmissions[submissionName] as ProjectSubmission;
                // Reset the submission
                ps.ResetProjectSubmission();
            }
            else
            {
                throw new AGSException("Submission " + submissionName + " does not exist");
            }
        }

        /// <summary>
        /// Return the number of phases required to analyse a list of AGS Files.
        /// This is purely used by the User interface to update the progress of the loader.
        /// </summary>
        /// <param name="files">Array of AGS files to load</param>
        /// <returns>The number of TXT files passed plus one </returns>
        public int TotalLoadingPhases(string[] files)
        {
            // There is one phase per file plus one, so three files give 4 phases.
            return files.Length + 1;
        }

        /// <summary>
        /// Return the number of phases required to analyse and store all of the AGS Files within the submission.
        /// Based on the following number of operations:
        /// LingFiles.Count * 2
        /// mergeFilesQuotes,
        /// validate Lookups,
        /// load into datastore.
        /// This is purely used by the User interface to update the progress of the loader.
        /// </summary>
        /// <param name="submissionName">The submission to check loading phases for total</param>
        /// <returns>the total operations carried out on the files.</returns>
        public int TotalStoringPhases(string submissionName)
        {
            ProjectSubmission ps = (ProjectSubmission)_projectSubmissions[submissionName];
            // The four fixed phases are merging quote handling, lookup validation, loading into
            // the datastore and one more. Each loading file adds two, so three files give 4 + 6 =
            // 10.
            int loading = 4;
            int load = ps.LoadingFiles.Count*2;
            return loading + load;
        }

        /// <summary>
        /// returns names of all submissions in Analyser
        /// </summary>
        /// <returns>submission names</returns>
        public System.Collections.Generic.List<string> ReturnSubmissionNames()
        {
            System.Collections.IEnumerator e = _projectSubmissions.Keys.GetEnumerator();
            System.Collections.Generic.List<string> toRet = new System.Collections.Generic.List<string>();
            while (e.MoveNext())
            {
                // Keys are always added as strings by CreateSubmission, so the "as" cast never
                // yields null for them.
                toRet.Add(e.Current as string);
            }
            return toRet;
        }

        public Result ExportSubmissionAGS(string submissionName, bool allFields){
            ProjectSubmission ps;
            if (_projectSubmissions.ContainsKey(submissionName))
            {
                ps = _projectSubmissions[submissionName] as ProjectSubmission;
            }
            else
            {
                throw new AGSException("Unknown submission name");
            }
            // Result.Errors is returned on every path once the name is found.
            return Result.Errors;
        }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>> ConvertSubmission(string submissionName, string filePath)
        {
            // An unknown name gives a null dataset here, which is then passed on to the converter.
            System.Data.DataSet ds = GetSubmissionDataset(submissionName);
            return Conversion.Converter.ConvertToAgs4(ds, filePath);
        }

        public DataAnalysis Analysis
        {
            get
            {
                return this._dataAnalysis;
            }
        }
        /// <summary>
        /// Return the submission dataset. Not sure if this is used anymore, but useful 
        /// for User Interface to display results.
        /// </summary>
        /// <param name="name">The name of the Submission to get the dataset of.</param>
        /// <returns>The dataset requested or null if it doesn't exist.</returns>
        public DataSet GetSubmissionDataset(string name)
        {
            if (_projectSubmissions.ContainsKey(name))
            {
                // This returns the submission's own DataSet, so the caller sees and changes the
                // same object.
                return ((ProjectSubmission)_projectSubmissions[name]).Data;
            }
            else return null;
        }

		private void timeStamp(){
		}

        private void timeEnded(){
            // The null check avoids a NullReferenceException when nobody has subscribed to
            // loadingEnded.
            if (loadingEnded != null)
                loadingEnded();
        }

        /// <summary>
        /// Store all the errors etc in a log file.
        /// </summary>
        public static void StoreError(string error, System.Exception excep)
        {
            string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The log is opened in append mode under the user's roaming application-data folder,
            // so entries pile up across runs.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath + @"\Cydaria.AGS.errorlog", true);
            sw.WriteLine("");
            sw.WriteLine("**************************************************************************");
            sw.WriteLine("OS Version: " + System.Environment.OSVersion);
            sw.WriteLine("CLR Version: " + System.Environment.Version);
            sw.WriteLine("Current Time: " + System.DateTime.Now.ToLongTimeString());
            sw.WriteLine("Error Message: " + error);
            // The exception is optional; with null, only the message line is written between the
            // banners.
            if (excep != null){
                sw.WriteLine("Exception Source: " + excep.Source);
                sw.WriteLine("Exception Message: " + excep.Message);
            }
            sw.WriteLine("**************************************************************************");
            // Close is not in a finally block, so a failing WriteLine leaves the file handle open
            // until finalization.
            sw.Close();
        }

        public static void StoreProgress(string header, string progress)
        {
        }
    }
}

namespace Cydaria.AGS.Utils {
    using System;
    using System.Collections.Generic;
    using System.Data;

    public static class NumericPrecisionCorrection {
        private const short MOISTURE_CONTENT_SIGNIFICANT_FIGURES = 3;

        /// <summary>
        /// Corrects the precision of the data read from an AGS file based upon the type of the field and the specified units.
        /// </summary>
        /// <param name="datastore">The datastore containing the data to correct.</param>
        public static bool Correct(DataSet datastore) {
            if (datastore == null) {
                throw new ArgumentNullException("datastore");
            }

            // Without TYPES_STORE there is no field-type information, so nothing is changed and
            // false is returned.
            if (datastore.Tables.Contains("TYPES_STORE")) {
                // The decimal-places pass runs first. A field whose TYPE matches more than one
                // query would be rounded again by each later pass.
                DoCorrection(datastore, "TYPE LIKE '%DP'", DecimalPlaces);
                DoCorrection(datastore, "TYPE LIKE '%SF'", SignificantFigures);
                // MC is matched exactly, so it is not also caught by the '%DP' or '%SF' patterns.
                DoCorrection(datastore, "TYPE = 'MC'", MoistureContent);
                return true;
            } else {
                return false;
            }
        }

        private static void DoCorrection(DataSet datastore, string typeQuery, NumericCorrectionHandler roundingFunction) {
            DataTable typesStore = datastore.Tables["TYPES_STORE"];

            // Get all the fields whose type matches the query
            DataRow[] types = typesStore.Select(typeQuery);

            // Put the fields into a dictionary with their required precision
            Dictionary<string, int> nDPFields = new Dictionary<string, int>();
            string typename = null;
            int ndp = 0;
            foreach (DataRow row in types) {
                typename = row["TYPE"] as string;
                if (typename != null) {
                    ndp = 0;
                    // Only the first character of TYPE is read as the precision, so "2DP" gives 2
                    // and "12DP" gives 1. A non-digit first character leaves ndp at 0 because
                    // TryParse fails.
                    int.TryParse(typename.Substring(0, 1), out ndp);
                    // Dictionary.Add throws ArgumentException if TYPES_STORE has two matching rows
                    // with the same FIELD_NAME, which aborts the whole correction pass.
                    nDPFields.Add(row["FIELD_NAME"].ToString(), ndp);
                }
            }

            string val = null;
            double number = 0.0;
            int precision = 0;
            // go through all the fields in the datastore
            foreach (DataTable table in datastore.Tables) {
                // Check all tables if they are group names.
                if (table.TableName.Length == 4) {
                    // Any table whose name is four characters long is treated as a group table,
                    // and every field with a matching type is corrected in every such table that
                    // has a column of that name.
                    foreach (string columnName in nDPFields.Keys) {
                        if (table.Columns.Contains(columnName)) {
                            foreach (DataRow dr in table.Rows) {
                                // get the current value for the field as a string
                                val = dr[columnName] as string;
                                // if the value is something we work with
                                precision = nDPFields[columnName];
                                // Math.Round accepts at most 15 decimal digits and throws
                                // ArgumentOutOfRangeException above that, so the precision is
                                // clamped to the range 0..15 first.
                                precision = Math.Max(Math.Min(precision, 15), 0);
                                // Only string cells are corrected; DBNull and non-string values
                                // give null through the "as" cast and are left alone.
                                if (val != null) {
                                    number = double.NegativeInfinity;
                                    // see if the value is a double
                                    if (double.TryParse(val, out number)) {
                                        try {
                                            // if so, set it to the correct formatting
                                            dr[columnName] = roundingFunction(number, precision);
                                        } catch (System.Data.InvalidConstraintException) {
                                            // This can't be fixed at this point so we'll just continue.
                                        }
                                    }
                                    //else, just leave it alone!
                                }
                            }
                        }
                    }
                }
            }
        }

        private static string DecimalPlaces(double value, int precision) {
            // Math.Round uses banker's rounding by default, so 2.5 with 0DP gives "2".
            value = Math.Round(value, precision);
            if (precision == 0) {
                return value.ToString("0");
            } else {
                // For example, precision 3 builds the format "0.000", which keeps trailing zeros:
                // 1.5 becomes "1.500".
                return value.ToString("0." + new string('0', precision));
            }
        }

        private static string SignificantFigures(double value, int precision) {
            return Cydaria.AGS.Utils.SignificantFigures.Format(value, precision);
        }

        private static string MoistureContent(double value, int precision) {
            int overriddenPrecision = 0;
            // Moisture content ignores the declared precision and rounds by magnitude, which keeps
            // about three significant figures: 0.456 -> "0.46", 4.567 -> "4.6", 45.67 -> "46".
            if (value < 1.0) {
                overriddenPrecision = 2;
            } else if (value >= 1.0 && value < 10.0) {
                overriddenPrecision = 1;
            } else {
                overriddenPrecision = 0;
            }

            return DecimalPlaces(value, overriddenPrecision);
        }

        /// <summary>
        /// The precision passed in is already clamped to 0..15 by DoCorrection.
        /// </summary>
        private delegate string NumericCorrectionHandler(double value, int precision);
    }
}

namespace Cydaria.AGS.Conversion
{
    public class AbbrLookupEntry
    {
        public string Destination
        {
            get;
            private set;
        }

        public bool Copy
        {
            get;
            private set;
        }

        public AbbrLookupEntry(string destination, bool copy)
        {
            // Destination must not be null; an empty string is still accepted.
            if (destination == null)
                throw new System.ArgumentNullException("destination");

            this.Destination = destination;
            this.Copy = copy;
        }
    }
}

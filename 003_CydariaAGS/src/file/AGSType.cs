namespace Cydaria.AGS.file
{
    using System;
    using Cydaria.AGS.Utils;

    class AGSType : AGSContents
    {
        /// <summary>
        /// The version is compared exactly against 4.0, so only a version passed as exactly 4.0 is
        /// accepted.
        /// </summary>
        private const double AGS_4 = 4.0;
        /// <summary>
        /// Errors
        /// </summary>
        private const short ERROR_INVALID_TYPE_LINE = 55;
        private const short ERROR_UNRECOGNISED_AGS_VERSION = 42;
        private const short ERROR_MALFORMED_DATA_LINE = 56;
        private const short ERROR_UNKNOWN_DATA_TYPE = 57;
        
        /// <summary>
        /// Any generic modifiers to be used in manipulations
        /// </summary>
        private const string TYPE_LINE_PREFIX = "\"TYPE\",";
        
        /// <summary>
        /// Class constructor
        /// </summary>
        public AGSType()
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="lineNumber"></param>
        public AGSType(int lineNumber)
            : base(lineNumber)
        {
        }

        /// <summary>
        /// Method to load in the data for the TYPE line
        /// </summary>
        /// <param name="line"></param>
        public void LoadData(string line, double agsVersion)
        {
            /* First we make sure the line is not null */
            if (line != null)
            {
                /* Determine which version of ags has been detected */
                if (agsVersion == AGS_4)
                {
                    /* Check if the line contains any special characters
                     * such as quotation marks and comma's */
                    if (TextTools.ValidateLine(line))
                    {
                        /* Split the string in the relevant fields */
                        string[] fields = TextTools.Split(line.Replace(TYPE_LINE_PREFIX, string.Empty));
                        
                        /* Confirm that the fields are valid */
                        if (TextTools.ValidateFields(fields))
                        {
                            /* Check all the fields and put within the class */
                            foreach (string field in TextTools.PrepareFields(fields))           
                            {
                                // Bad types are logged one by one while good ones are still
                                // stored, so the data can hold fewer fields than the line.
                                if (TextTools.IsDataTypeValid(field))
                                {
                                    _data.Add(field);
                                }
                                else
                                {
                                    // Every error reports _lineNumber, which stays -1 when the
                                    // parameterless constructor was used.
                                    _errors.Add(new Information(COMInformation.Type.Error, _lineNumber, 0, 0, ERROR_UNKNOWN_DATA_TYPE));
                                }
                            }    
                        }
                        else
                        {
                            _errors.Add(new Information(COMInformation.Type.Error, _lineNumber, 0, 0, ERROR_MALFORMED_DATA_LINE));
                        }
                    }
                    else
                    {
                        // A line that fails the character check gets the same malformed line error
                        // as one whose fields fail.
                        _errors.Add(new Information(COMInformation.Type.Error, _lineNumber, 0, 0, ERROR_MALFORMED_DATA_LINE));                        
                    }
                }
                else
                {
                    _errors.Add(new Information(COMInformation.Type.Error, _lineNumber, 0, 0, ERROR_UNRECOGNISED_AGS_VERSION));
                }
            }
            else
            {
                // A null line is reported, not thrown, so the caller has to check IsErrors.
                _errors.Add(new Information(COMInformation.Type.Error, _lineNumber, 0, 0, ERROR_INVALID_TYPE_LINE));
            }
        }
    }
}

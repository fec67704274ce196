namespace Cydaria.AGS.file
{
    using System;
    using System.Collections;
    using Cydaria.AGS.Utils;
    
    class AGSContents
    {
        /// <summary>
        /// -1 means not set yet; ClearData resets to 0 instead, which the setters would also accept
        /// for HeaderTotal.
        /// </summary>
        protected int _headerTotal = -1;
        protected int _lineNumber = -1;
        protected ArrayList _data = new ArrayList();
        protected ArrayList _errors = new ArrayList();

        public AGSContents(){}
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lineNumber"></param>
        public AGSContents(int lineNumber)
        {
            this.LineNumber = lineNumber;
        }

        public void ClearData()
        {
            // Writes the fields directly, because the LineNumber setter would reject the 0
            // assigned here.
            this._headerTotal = 0;
            this._lineNumber = 0;
            this._data.Clear();
            this._errors.Clear();
        }

        /// <summary>
        /// Returns the data
        /// </summary>
        /// <returns></returns>
        public ArrayList ReturnData()
        {
            // Returns the live list, not a copy, so changes made by a caller show up in this
            // object.
            return this._data;
        }

        public void OverrideData(ArrayList newData)
        {
            this._data = newData;
        }
        
        
        /// <summary>
        /// Returns the errors
        /// </summary>
        /// <returns></returns>
        public ArrayList ReturnErrors()
        {
            return this._errors;
        }

        /// <summary>
        /// Determine if any errors
        /// </summary>
        /// <returns></returns>
        public bool IsErrors()
        {
            if (this._errors != null)
            {
                if (this._errors.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Method to check if the current line exceeds the character limit of 240 characters
        /// </summary>
        /// <param name="line"></param>
        public void CheckData(string line, int currentLine)
        {
            if (line.Length > 240)                   
            {
                // The reported line is the content's start line plus the offset within it, for
                // example 10 + 3 = 13, with the actual length and the 240 limit.
                this._errors.Add(new Information(COMInformation.Type.Warning, this.LineNumber + currentLine, line.Length, 240, 103));
            }
        }


        /// <summary>
        /// Property called Line Number
        /// Reference to a line number
        /// </summary>
        public int LineNumber
        {
            get { return this._lineNumber; }
            set 
            {
                // Line numbers start at 1, so the default constructor is the only way to keep -1.
                if (value < 1)
                {
                    throw new AGSException("Invalid line number");
                }
                this._lineNumber = value; 
            }
        }

        /// <summary>
        /// Property called HeaderTotal
        /// Reference to the total number of variables contained within a header
        /// </summary>
        public int HeaderTotal
        {
            get { return this._headerTotal; }
            set 
            {
                if (value < 0)
                {
                    throw new AGSException("Invalid header total");
                }
                this._headerTotal = value; 
            }
        }
    }
}

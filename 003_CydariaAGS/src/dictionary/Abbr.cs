/*
 * A COM-visible data holder for an abbreviation entry, with code, heading and description text and
 * a flag kept as a string.
 */
using System;
using System.Runtime.InteropServices;


namespace Cydaria.AGS.dictionary
{
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true), Guid("4E8B2691-5618-4212-BB93-15329665F1D1")]
    public class Abbr
    {
        string _code = "";//Code
        string _heading = "";//Heading
        string _description = "";//Description
        /// <summary>
        /// Stored as text, so any non-empty value, even "0", reads as true through UDFField.
        /// </summary>
        string _udfField = "";//UDFField


        public Abbr()
        {
        }

        /// <summary>
        /// Passing null for udfField makes the UDFField getter throw.
        /// </summary>
        public Abbr(string code, string heading, string description, string udfField)
        {
            _code = code;
            _heading = heading;
            _description = description;
            _udfField = udfField;
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string Heading
        {
            get { return _heading; }
            set { _heading = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool UDFField
        {
            get {
                bool result = false;
                if(_udfField.Length > 0){
                    result = true;
                }
                return result; 
            }
            // Writes "1" for true and an empty string for false, so a value set here reads back
            // unchanged.
            set
            {
                string result = "";
                if(value == true){
                    result = "1";
                }
                _udfField=result;
            }
        }
    }
}

/*
 * Holds one dictionary code, its description and a user-defined flag, and is exposed to COM with a
 * fixed GUID. The flag is kept as a string and shown as a bool through UDFField.
 */
using System;
using System.Runtime.InteropServices;

namespace Cydaria.AGS.dictionary
{
    [Guid("DD078816-2B59-400c-897E-1B2EFFC52F98"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Code
    {
        private string _code="";
        private string _description="";
        /// <summary>
        /// Any non-empty string reads as true, so passing "0" to the constructor still makes
        /// UDFField true.
        /// </summary>
        private string _udfField="";

        public Code()
        { }

        public Code(string code, string description, string udfField)
        {
            this._code = code;
            this._description  = description;
            this._udfField = udfField;
        }

        public string CodeValue
        {
            get { return this._code; }
            set { this._code = value; }
        }

        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        /// <summary>
        /// Bool view of the string flag passed to the constructor.
        /// </summary>
        public bool UDFField
        {
            // True only when the stored string has at least one character.
            get
            {
                bool udf = false;
                if (this._udfField.Length>0)
                {
                    udf = true;
                }

                return udf;
            }

            // Writes "1" for true and "" for false, so after a set the stored string is always one
            // of these two.
            set
            {
                string udf = "";
                if (value)
                {
                    udf = "1";
                }

                this._udfField = udf;
            }
        }
    }
}

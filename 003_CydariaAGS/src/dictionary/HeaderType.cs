/*
 * A COM-visible data holder for a header type, with a type value, a description and a flag kept as
 * a string.
 */
using System;
using System.Runtime.InteropServices;


namespace Cydaria.AGS.dictionary
{
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true), Guid("9B599546-527A-48b3-A92A-BF15FFB3AD2F")]
    public class HeaderType
    {
        string _type = "";
        string _description = "";
        /// <summary>
        /// Any non-empty string reads as true through UDFField, and a null passed to the
        /// constructor makes that getter throw.
        /// </summary>
        string _udfField = "";

        public HeaderType()
        {
        }

        public HeaderType(string type, string description, string udfField)
        {
            _type = type;
            _description = description;
            _udfField = udfField;
        }

        public string TypeValue
        {
            get { return _type; }
            set { _type = value; }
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
            // Stores "1" for true and an empty string for false.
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

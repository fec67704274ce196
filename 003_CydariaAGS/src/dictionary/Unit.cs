/*
 * Holds one unit entry: the unit text, its description and a user-defined flag. The flag is kept
 * as "1" or an empty string behind the bool UDFField property.
 */
using System;
using System.Runtime.InteropServices;

namespace Cydaria.AGS.dictionary
{
    /// <summary>
    /// Summary description for Unit.
    /// </summary>
    [Guid("5C9B46A7-1F45-44a1-9183-F977187BD8EE")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Unit
    {
        private string _unit = "";
        private string _description = "";
        private string _udfField = "";

        public Unit()
        {

        }

        /// <summary>
        /// Stores the arguments as given. A null udfField makes the UDFField getter throw on
        /// Length, and any non-empty string, such as "0", reads as true.
        /// </summary>
        public Unit(string unit, string description, string udfField)
        {
            this._unit = unit;
            this._description = description;
            this._udfField = udfField;
        }

        public string UnitValue
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Setting true stores "1" and false stores an empty string, and the string's length is all
        /// the getter checks.
        /// </summary>
        public bool UDFField
        {
            get
            {
                bool b = false;
                if (_udfField.Length > 0)
                    b = true;
                return b;
            }
            set
            {
                string udpString = "";
                if (value)
                    udpString = "1";
                _udfField = udpString;
            }
        }
    }
}

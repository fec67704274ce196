/*
 * Carries the dictionary description of one AGS heading: group, heading, description, unit,
 * status, example, column order, type and two flags. DataAnalysis.ReturnGroupHeadersInfo builds
 * these from DICT rows or dictionary results, then overrides unit and type from the data. The UDF
 * and SDF flags are stored as "1" or empty strings behind bool properties. TypeDefined records
 * whether Type was assigned through its setter rather than a constructor.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace Cydaria.AGS.dictionary
{
	/// <summary>
	/// Contains Dictionary details
	/// </summary>
    [Guid("E0F7B39A-A9F6-4a36-B278-C4FD6E4D4AF4")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Header
	{
        /// <summary>
        /// True only after the Type setter runs. Both parameterized constructors write _type
        /// directly, so a header built with a type still reports TypeDefined as false.
        /// </summary>
        private bool _typeDefined;
		/// <summary>
		/// AGS Group name associated with the column heading
		/// </summary>
		private string _groupName = "";
		
		/// <summary>
		/// Column heading
		/// </summary>
		private string _heading = "";
		
		/// <summary>
		/// Column heading description
		/// </summary>
		private string _description = "";

		/// <summary>
		/// Column heading units
		/// </summary>
		private string _unit = "";

		/// <summary>
		/// Column status
		/// </summary>
		private string _status = "";

		/// <summary>
		/// Column example
		/// </summary>
		private string _example = "";

		/// <summary>
		/// Order of column heagings in group
		/// </summary>
		private int _order = 99;

		/// <summary>
		/// Is column heading a user defined field
		/// </summary>
		private string _udf = "";
		
		/// <summary>
		/// Additional data heading
		/// </summary>
		private string _sdf = "";

        /// <summary>
        /// Defaults to "U" for the parameterless constructor. The nine-argument constructor sets an
        /// empty string instead.
        /// </summary>
        private string _type = "U";

        public Header()
        {
            
        }

        /// <summary>
        /// Assigns every argument as given, with no null checks. A null udf or sdf makes the UDF or
        /// SDF getter throw when it reads Length.
        /// </summary>
        public Header(string groupName, string heading, string description, string unit, string status, string example, int order, string udf, string sdf, string type)
        {
            this._groupName = groupName;
            this._heading = heading;
            this._description = description;
            this._unit = unit;
            this._status = status;
            this._example = example;
            this._order = order;
            this._udf = udf;
            this._sdf = sdf;
            this._type = type;
        }

        /// <summary>
        /// Same as the full constructor, with Type set to an empty string and TypeDefined left
        /// false.
        /// </summary>
        public Header(string groupName, string heading, string description, string unit, string status, string example, int order, string udf, string sdf)
            : this (groupName, heading, description, unit, status, example, order, udf, sdf, string.Empty)
        {
        }

        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
            }
        }

        public string Heading
        {
            get
            {
                return _heading;
            }
            set
            {
                _heading = value;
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

        public string Unit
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

        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public string Example
        {
            get
            {
                return _example;
            }
            set
            {
                _example = value;
            }
        }

        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// Any non-empty stored string reads as true, so a constructor argument such as "0" or "N"
        /// still gives true. Setting true stores "1", and false stores an empty string.
        /// </summary>
        public bool UDF
        {
            get
            {
                bool b = false;
                if (_udf.Length > 0)
                    b = true;
                return b;
            }
            set
            {
                string udpString = "";
                if (value)
                    udpString = "1";
                _udf = udpString;
            }
        }

        /// <summary>
        /// Follows the same rule as UDF: any non-empty stored string reads as true, and the setter
        /// stores "1" or an empty string.
        /// </summary>
        public bool SDF
        {
            get
            {
                bool b = false;
                if (_sdf.Length > 0)
                    b = true;
                return b;
            }
            set
            {
                string udpString = "";
                if (value)
                    udpString = "1";
                _sdf = udpString;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Sets TypeDefined on every assignment, even when the value equals the current one
                // or is empty.
                _type = value;
                _typeDefined = true; 
            }
        }

        public bool TypeDefined
        {
            get
            {
                return _typeDefined;
            }
        }

        /// <summary>
        /// Formats with the es-ES culture and leaves out Type, UDF and SDF.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            CultureInfo inv = new CultureInfo("es-ES", true);
            b.AppendFormat(inv, "Header: {0}, Group: {1}, Status {2}, Description: {3}, Unit: {4}, Example {5}, Order {6}", 
                this.Heading, this.GroupName, this.Status, this.Description, this.Unit, this.Example, this.Order);
            return b.ToString();
        }
    }
}

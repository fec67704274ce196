/*
 * Holds one dictionary group: its name, contents, parent, and two flags, UDF and SDF, and is
 * exposed to COM with a fixed GUID. Both flags are kept as strings and turned into bools on the
 * way out.
 */
using System;
using System.Runtime.InteropServices;

namespace Cydaria.AGS.dictionary
{
    [Guid("370FE659-50E6-4b4c-9051-9DB49EFC79E6"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Group
    {
        private string _name="";
        private string _contents="";
        private string _parent ="";
        /// <summary>
        /// Both flag strings count as true when non-empty, whatever their text.
        /// </summary>
        private string _udf="";
        private string _sdf="";

        public Group() 
        { }

        /// <summary>
        /// Stores all five strings as given; udf and sdf keep the caller's text until a flag setter
        /// overwrites it.
        /// </summary>
        public Group(string name, string contents, string parent, string udf, string sdf)
        {
            this._name = name;
            this._contents = contents;
            this._parent = parent;
            this._udf = udf;
            this._sdf = sdf;
        }

        public string Name {

            get { return this._name; }
            set { this._name = value; }
        }

        public string Contents
        {
            get { return this._contents; }
            set { this._contents = value; }
        }

        public string Parent
        {
            get { return this._parent; }
            set { this._parent = value; }
        }

        /// <summary>
        /// Reading gives true for any non-empty string, for example "Y" or "0".
        /// </summary>
        public bool UDF
        {
            get
            {
                bool udf = false;
                if (this._udf.Length > 0)
                {
                    udf = true;
                }

                return udf;
            }

            // Setting stores "1" for true or "" for false, so reading back gives the value that
            // was set.
            set
            {
                string udf = "";
                if (value)
                {
                    udf = "1";
                }

                this._udf = udf;
            }
        }

        /// <summary>
        /// Works the same way as UDF, on the separate string kept in _sdf.
        /// </summary>
        public bool SDF
        {
            get
            {
                bool sdf = false;
                if (this._sdf.Length > 0)
                {
                    sdf = true;
                }

                return sdf;
            }

            // Overwrites the text from the constructor with "1" or "".
            set
            {
                string sdf = "";
                if (value)
                {
                    sdf = "1";
                }

                this._sdf = sdf;
            }
        }
    }
}

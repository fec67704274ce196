/*
 * Describes one source field for an output group header: the field name given at construction, and
 * the prefix, suffix, default and unit source strings and flags set afterwards. Every string
 * setter rejects null with ArgumentNullException, but only Field is set by the constructor, so
 * Prefix, Suffix, Default and UnitSource read as null until they are assigned. Required and
 * SurroundDataOnly start false.
 */
using System;

namespace Cydaria.AGS.Conversion
{
    public class OutputGroupHeaderSource
    {
        private string _field;
        private string _prefix;
        private string _suffix;
        private string _default;
        private bool _required;
        /// <summary>
        /// Backs the SurroundDataOnly property despite its name.
        /// </summary>
        private bool _prefixDataOnly;
        private string _unitSource;

        public OutputGroupHeaderSource(string field)
        {
            // A null field name throws here, so an object never exists with a null Field.
            Field = field;
        }

        public string Field
        {
            get { return _field; }
            private set
            {
                if (value != null)
                    _field = value;
                else
                    throw new ArgumentNullException("value");
            }
        }

        public string Prefix
        {
            get { return _prefix; }
            set
            {
                if (value != null)
                    _prefix = value;
                else
                    throw new ArgumentNullException("value");
            }
        }

        public string Suffix
        {
            get { return _suffix; }
            set { if (value != null)
                    _suffix = value;
                else
                    throw new ArgumentNullException("value"); 
            }
        }

        public string Default
        {
            get { return _default; }
            set { 
                if (value != null)
                    _default = value;
                else
                    throw new ArgumentNullException("value");
            }
        }

        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }

        public bool SurroundDataOnly
        {
            get { return _prefixDataOnly; }
            set { _prefixDataOnly = value; }
        }

        public string UnitSource
        {
            get { return _unitSource; }
            set
            {
                if (value != null)
                    _unitSource = value;
                else
                    throw new ArgumentNullException("value");
            }
        }
    }
}

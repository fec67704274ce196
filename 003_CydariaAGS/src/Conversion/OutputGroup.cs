/*
 * Holds a named list of OutputGroupRow items. The constructor sets the name and starts an empty
 * list that callers fill through Rows.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.AGS.Conversion
{
    public class OutputGroup
    {
        private string _name;
        private List<OutputGroupRow> _rows;

        public OutputGroup(string name)
        {
            Name = name;
            Rows = new List<OutputGroupRow>();
        }

        public string Name
        {
            get { return _name; }
            private set
            {
                // A null name throws ArgumentNullException, so every constructed group has a name;
                // an empty string is still accepted.
                if (value != null)
                {
                    _name = value;
                }
                else
                {
                    throw new ArgumentNullException("value");
                }
            }
        }
        public List<OutputGroupRow> Rows
        {
            get { return _rows; }
            private set { _rows = value;}
        }
    }
}

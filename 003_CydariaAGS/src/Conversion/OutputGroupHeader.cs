/*
 * Describes one output group header: a destination name that must not be null, a list of field
 * sources, and the Auto and GenerateABBR flags. The constructor starts with an empty source list
 * and Auto set to false.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.AGS.Conversion
{
    public class OutputGroupHeader
    {
        private string _destination;
        private List<OutputGroupHeaderSource> _sources;

        public OutputGroupHeader(string destination)
        {
            Destination = destination;
            Sources = new List<OutputGroupHeaderSource>();
            Auto = false;
        }

        public string Destination
        {
            get { return _destination; }
            private set 
            {
                // A null destination throws ArgumentNullException, so the constructor throws too.
                if (value != null)
                    _destination = value;
                else
                    throw new ArgumentNullException("value");
                
            }
        }

        public List<OutputGroupHeaderSource> Sources
        {
            get { return _sources; }
            // The list itself cannot be replaced from outside; callers add sources to the list
            // returned here.
            private set { _sources = value; }
        }

        public bool Auto
        {
            get ;
            set;
        }

        public bool GenerateABBR 
        {
            get;
            set;
        }
    }
}

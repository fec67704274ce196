/*
 * Holds a named group, an initially empty list of OutputGroup entries and a RequiredVersion string
 * that stays null until assigned. The name is fixed by the constructor, and the list is filled
 * through the reference its getter returns, because both setters are private.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.AGS.Conversion
{
    public class InputGroup
    {
        private string _name;
        private List<OutputGroup> _outputGroups;

        public InputGroup(String name)
        {
            Name = name;
            OutputGroups = new List<OutputGroup>();
        }

        public string Name
        {
            get
            {
                return _name;
            }

            private set
            {
                // A null name throws ArgumentNullException, so constructing with null fails before
                // the list is created.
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

        public List<OutputGroup> OutputGroups
        {
            get
            {
                return _outputGroups;
            }
            private set
            {
                _outputGroups = value;
            }
        }

        public string RequiredVersion { get; set; }
    }
}

/*
 * Holds settings for one group as plain read-write properties: a group name, two position arrays,
 * a key-only flag and a KeyedList of string keys to objects.
 */
using System;

namespace Cydaria.AGS.excel
{
    class GroupInfo
    {
        private string _groupName;
        private int[] _positions;
        private int[] _keyPositions;
        private bool _keyOnly;
        private KeyedList<string, object> _groupData;

        public KeyedList<string, object> GroupData
        {
            get { return _groupData; }
            set { _groupData = value; }
        }

        public bool KeyOnly
        {
            get { return _keyOnly; }
            set { _keyOnly = value; }
        }

        public int[] KeyPositions
        {
            get { return _keyPositions; }
            set { _keyPositions = value; }
        }

        public String GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        public int[] Positions
        {
            get { return _positions; }
            set { _positions = value; }
        }
        /// <summary>
        /// The parameterless constructor leaves every field at its default, so GroupData and both
        /// arrays stay null until a setter assigns them.
        /// </summary>
        public GroupInfo()
        {
        }

        public GroupInfo(String groupName, int[] positions, int[] keyPositions, bool keyOnly)
        {
            _groupName = groupName;
            _positions = positions;
            _keyPositions = keyPositions;
            _keyOnly = keyOnly;
            // Only this constructor creates GroupData. The two arrays are stored by reference, so
            // later changes the caller makes to them also show here.
            _groupData = new KeyedList<string, object>();
        }
    }
}

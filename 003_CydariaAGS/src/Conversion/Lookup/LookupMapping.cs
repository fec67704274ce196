/*
 * Pairs two string-to-string dictionaries, Sources and Destinations, which the constructor creates
 * empty so neither is null after construction.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Xml.Schema;
using System.Data.Common;
using Microsoft.Win32;

#region Public.Interfaces

namespace Cydaria.AGS.Conversion.Lookup
{
    public class LookupMapping
    {
        public LookupMapping()
        {
            Sources = new Dictionary<string, string>();
            Destinations = new Dictionary<string, string>();
        }

        /// <summary>
        /// The private setter lets outside code fill the dictionaries but not replace them.
        /// </summary>
        public Dictionary<string, string> Sources { get; private set; }
        public Dictionary<string, string> Destinations { get; private set; }
    }
}
#endregion

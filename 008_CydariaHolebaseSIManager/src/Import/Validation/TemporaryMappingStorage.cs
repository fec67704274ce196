/*
 * A single static dictionary from Document to XmlDocument is created once by the static
 * constructor, together with a lock object. Clear empties that one dictionary for all callers in
 * the process.
 */
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Documents;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    /// <summary>
    /// Holds mapping documents per document until data is imported
    /// </summary>
    public static class TemporaryMappingStorage
    {
        static TemporaryMappingStorage()
        {
            _documentToXml = new Dictionary<Document, System.Xml.XmlDocument>();
            threadLock = new object();
        }

        private static Dictionary<Document, System.Xml.XmlDocument> _documentToXml;
        private static object threadLock;

        public static void Clear()
        {
            _documentToXml.Clear();
        }
    }
}

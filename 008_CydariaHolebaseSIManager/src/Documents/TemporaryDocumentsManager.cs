using System;
using System.IO;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Documents.Temporary;

namespace Cydaria.HolebaseSI.Manager.Documents
{
    /// <summary>
    /// Reads uploaded documents that wait to be made into real ones: the record comes from the main
    /// database, the content from the TemporaryDocuments table that DocumentsManager creates in the
    /// documents database.
    /// </summary>
    public class TemporaryDocumentsManager
    {
        /// <summary>
        /// Returns null when no temporary document has that id.
        /// </summary>
        public TemporaryDocument GetDocument(Guid id)
        {
            TemporaryDocument document = ServiceLocator.DirectSQLManager.Load<TemporaryDocument>(id);
            if (document == null)
            {
                Log.Warning("Could not find temporary document id : " + id.ToString());
            }

            return document;
        }

        /// <summary>
        /// False when the record holds no length.
        /// </summary>
        public bool TryGetDocumentDataLength(TemporaryDocument document, out long length)
        {
            length = document.Length ?? 0;
            return document.Length.HasValue;
        }

        /// <summary>
        /// The content as a stream, or null when the documents database holds none for that id.
        /// </summary>
        public async Task<Stream> GetDocumentStreamAsync(Guid id)
        {
            return await Task.Run(() =>
            {
                DirectSQLManagerBase sqlManager = DirectSQLManagerBase.GetSQLManager(ServiceLocator.GlobalConfiguration.GetDocumentsConnection());
                try
                {
                    sqlManager.ConnectToDatabase();
                    DirectSQLQuery query = new DirectSQLQuery("SELECT Data FROM TemporaryDocuments WHERE Id = @Id");
                    query.AddParameter("@Id", id);
                    using (var reader = sqlManager.ExecuteReader(query))
                    {
                        byte[] data = reader.Read() ? reader[0] as byte[] : null;
                        return data == null ? null : (Stream)new MemoryStream(data);
                    }
                }
                finally
                {
                    sqlManager.Dispose();
                }
            });
        }
    }
}

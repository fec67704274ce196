#define TraceExceptions

#define S3_PERSISTANCE

using System;
using System.Collections.Generic;

#if !NETSTANDARD
using System.ComponentModel;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.Documents.Transforms;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using HBBaseException = Cydaria.HolebaseSI.Manager.Common.Exceptions.HBBaseException;
#endif
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using System.Xml;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
using Checksum = Cydaria.HoleBASESI.Web.SDK.Transfer.Documents.Checksum;

#if NETSTANDARD
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.Documents;
#endif

namespace Cydaria.HolebaseSI.Manager.Documents
{
    /// <summary>
    /// Class containing utility methods for dealing with documents, eg. Register a new document and store as byte data
    /// </summary>
    public class DocumentsManager : IDisposable
    {
        #region Properties
        public int ChunkSizeBytes => _chunkSizeBytes;
        protected DirectSQLManagerBase _sqlManager;

        /// <summary>
        /// Constant name that should be applied to a default image
        /// </summary>
        public readonly string DEFAULT_DOCUMENT_NAME = "Default";

        // WPF BitmapImages, held as objects so that the manager loads where WPF can't.
        private Dictionary<Guid, object> _imageCache = new Dictionary<Guid, object>();
        private Dictionary<Tuple<IPropertyDefinition, string, DocumentType?, Guid?>, Document> _propertyLinkCache = new Dictionary<Tuple<IPropertyDefinition, string, DocumentType?, Guid?>, Document>();

        private Dictionary<Tuple<Guid, string, DocumentType?>, Document> _objectLinkCatch =
            new Dictionary<Tuple<Guid, string, DocumentType?>, Document>();
        private static readonly object _lockObject = new object();

        private readonly int _chunkSizeBytes = 80400;
        private readonly DocumentType[] S3_DOC_TYPES = { DocumentType.Parameter, DocumentType.objectAttachedDoc };
        #endregion

        #region Public Methods
        public DocumentsManager()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="initScript"></param>
        public virtual void ConnectToDatabase(string initScript = null)
        {
            var connDetails = ServiceLocator.GlobalConfiguration.GetDocumentsConnection();
            //if we are connecting to a new database by calling this function, ensure that we dispose of the old one that that we dont leak connections
            if (_sqlManager != null)
            {
                _sqlManager.Dispose();
            }

            _sqlManager = DirectSQLManagerBase.GetSQLManager(connDetails);
            _sqlManager.ConnectToDatabase();
            if (initScript != null)
            {
                _sqlManager.ExecuteScript(initScript);
            }
            else
            {
                CreateTable();
            }
            ResetCache();
        }

        /// <summary>
        /// 
        /// </summary>
        public void TruncateDocumentsTable()
        {
            string sql = "Truncate table documents";
            _sqlManager.ExecuteNonQuery(sql);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public ValidationErrors ValidateDocument(Document doc)
        {
            var errors = new ValidationErrors();
            if (doc == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullDocument, "Document is null");
            }
            if (string.IsNullOrEmpty(doc.Name))
            {
                errors.Add(new ValidationError(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.Name, Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.IsNullOrEmpty));
            }
            return errors;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public ValidationErrors ValidateDocumentForInsert(Document doc)
        {
            ValidationErrors errors = ValidateDocument(doc);
            if (!errors.HasValidationErrors)
            {
                if (doc.Type != DocumentType.objectAttachedDoc
                    && doc.Type != DocumentType.ModelXMLFile
                    && doc.Type != DocumentType.UISchemaXMLFile
                    && doc.Type != DocumentType.Parameter)
                {
                    errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(doc));
                }
            }
            return errors;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public ValidationErrors ValidateDocumentForUpdate(Document doc)
        {
            ValidationErrors errors = ValidateDocument(doc);
            if (!errors.HasValidationErrors)
            {
                if (doc.Type != DocumentType.objectAttachedDoc
                    && doc.Type != DocumentType.Parameter
                           )
                {
                    //This can be called from the configuration pack manager, and because the configurationpackmanager calls the get document function
                    //it creates a loop in this function
                    if (ServiceLocator.CPM.Manager.CanEdit(doc) == false)
                    {
                        errors.Add(new ValidationError(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.CannotEditDocumentAsOwnedByConfigPack));
                    }
                    else
                    {
                        if (doc.Type != DocumentType.ModelXMLFile
                            && doc.Type != DocumentType.UISchemaXMLFile
                            )
                        {
                            errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(doc));
                        }
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docMetaData"></param>
        public void SaveDocumentMetaData(DocumentMetaData docMetaData)
        {
            if (docMetaData == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullDocument, "Document is null");
            }

            var doc = ServiceLocator.DirectSQLManager.Load<Document>( docMetaData.Id);
            ValidationErrors errors = null;

            // Normal register insert!
            if (doc == null)
            {
                errors = ValidateDocumentForInsert(docMetaData);

                if (!errors.HasValidationErrors)
                {
                    ServiceLocator.DirectSQLManager.Insert(docMetaData);
                }
            }
            else
            {
                errors = ValidateDocumentForUpdate(docMetaData);

                if (!errors.HasValidationErrors)
                {
                    ServiceLocator.DirectSQLManager.Update(docMetaData);
                }
            }

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot persist document becuase it failed validation", errors);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        public async Task SaveDocumentAsync(Document doc)
        {
            if (doc == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullDocument, "Document is null");
            }

            var document = ServiceLocator.DirectSQLManager.Load<Document>( doc.Id);
            ValidationErrors errors;
            // Normal register insert!
            DefaultFileName(ref doc);

            if (document == null)
            {
                errors = ValidateDocumentForInsert(doc);

                if (!errors.HasValidationErrors)
                {
                    await PersistDocumentAsync(doc);
                }
            }
            else
            {
                errors = ValidateDocumentForUpdate(doc);

                if (!errors.HasValidationErrors)
                {
                    await UpdateDocumentAsync(doc);
                }
            }

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot persist document becuase it failed validation", errors);
            }

            if (_imageCache.ContainsKey(doc.Id))
            {
                _imageCache.Remove(doc.Id);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        public void SaveDocument(Document doc)
        {
            Task.Run(async () => { await SaveDocumentAsync(doc); }).Wait();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        public virtual async Task PersistDocumentAsync(Document doc)
        {
            ServiceLocator.DirectSQLManager.Insert(doc);
        }
        

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        public virtual async Task UpdateDocumentAsync(Document doc)
        {
            ServiceLocator.DirectSQLManager.Update(doc);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public virtual long GetFileSize(Guid docId)
        {
            Log.Information("Requesting size of file.");

            DirectSQLQuery sql = new DirectSQLQuery(@"SELECT len(data) FROM Documents WHERE Id = @Id");
            sql.AddParameter("@Id", docId);
            return (long)_sqlManager.ExecuteScalar(sql);
        }

        public virtual async Task SaveDocumentAsync(Document doc, byte[] data) {
            await SaveDocumentAsync(doc);
            await SaveDocumentFileAsync(doc.Id, data);
        }

        public virtual async Task SaveDocumentAsync(Document doc, Stream stream)
        {
            await SaveDocumentAsync(doc);
            await SaveDocumentStreamAsync(doc.Id, stream);
        }

        public virtual async Task SaveDocumentFileAsync(Guid docId, byte[] data)
        {
            var sql = new DirectSQLQuery(@"

                DELETE FROM documents WHERE Id = @Id;

                INSERT INTO Documents (Id, Data) VALUES
                    (@Id, @FileContent);");

            sql.Parameters.Add("@Id", docId);
            sql.Parameters.Add("@FileContent", data);

            _sqlManager.ExecuteNonQuery(sql);
        }

        public virtual async Task SaveDocumentStreamAsync(Guid docId, Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                await SaveDocumentFileAsync(docId, ms.ToArray());
            }
        }

        public async Task SaveDocumentAsync(Document doc, FileInfo file)
        {
            if (!file.Exists)
            {
                throw new DocumentException(DocumentException.ErrorType.FileDoesNotExist, "Cannot save document as file does not exist : " + file.FullName);
            }

            doc.FileName = file.Name;
            doc.FileSize = file.Length;
            doc.Extension = file.Extension.Trim(new char[] {'.'});

            await SaveDocumentAsync(doc);
            await PersistDocumentFileAsync(doc, file);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="file"></param>
        public void SaveDocument(Document doc, FileInfo file)
        {
            Task.Run(async () => { await SaveDocumentAsync(doc, file); }).Wait();
        }

        public async Task SaveDocumentAsync(Document doc, FileInfo file, int version)
        {
            doc.Version = version;
            await SaveDocumentAsync(doc, file);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="file"></param>
        public void SaveDocument(Document doc, FileInfo file, int version)
        {
            doc.Version = version;
            SaveDocument(doc, file);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="data"></param>
        public async Task SaveDocumentAsync(Document doc, string data) {
            var stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(data);
            writer.Flush();
            doc.FileSize = stream.Length;
            doc.Extension = "txt";
            writer.Close();
            stream.Close();
            var xmlByte = stream.ToArray();
            await SaveDocumentAsync(doc, xmlByte);
            
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="document"></param>
        /// <param name="bitmapImage"></param>
        public async Task SaveDocumentAsync(Document document, BitmapImage bitmapImage)
        {
            System.Drawing.Image bitmap = null;

            if (bitmapImage.UriSource != null)
            {
                try
                {
                    bitmap = new Bitmap(bitmapImage.UriSource.LocalPath);
                }
                catch (Exception e)
                {
                    Log.Error("Could load image from bitmapImage.UriSource.LocalPath : {0}", e, bitmapImage.UriSource.LocalPath);
                    throw new HBBaseException("Could not save image", e);
                }
            }
            else if (bitmapImage.StreamSource != null)
            {
                try
                {
                    if (!bitmapImage.StreamSource.CanRead)
                    {
                        MemoryStream ms = bitmapImage.StreamSource as MemoryStream;
                        if (ms == null)
                        {
                            throw new DocumentException(DocumentException.ErrorType.IncorrectStream, "source stream in bitmap image must be memory stream, doc id : " + document.Id);
                        }
                        else {
                           bitmap = new Bitmap(new MemoryStream(ms.ToArray()));
                        }
                        
                    }
                    else
                    {
                        bitmap = new Bitmap(bitmapImage.StreamSource);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Could not process image from bitmapImage.StreamSource : {0}", e, bitmapImage.StreamSource);
                    throw new HBBaseException("Could not save image", e);
                }
            }

            if (bitmap == null)
            {
                throw new NotImplementedException("Unsure how to process Bitmap image for doc id : " + document.Id);
            }

            try
            {
                //Store it as a jpeg, thus ensuring that it's not too large
                byte[] imageBits = null;
                using (var resizedImageStream = EnsureImageMaximumSize(bitmap, new decimal(105) / 10, new decimal(148) / 10))
                {
                    resizedImageStream.Seek(0, SeekOrigin.Begin);
                    imageBits = resizedImageStream.ToArray();
                }

                await SaveDocumentAsync(document, imageBits);
            }
            catch (Exception e)
            {
                Log.Error("Could not process image for save", e);
                throw new HBBaseException("Could new process image for save", e);
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="xmlDoc"></param>
        public async Task SaveDocumentAsync(Document doc, XmlDocument xmlDoc) {
            var stream = new MemoryStream();
            xmlDoc.Save(stream);
            doc.Extension = "xml";
            doc.FileSize = stream.Length;
            stream.Close();
            var xmlByte = stream.ToArray();
            await SaveDocumentAsync(doc, xmlByte);
            
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentId"></param>
        public void DeleteDocument(Guid documentId)
        {
            Document doc = GetDocument(documentId);
            DeleteDocument(doc);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        public void DeleteDocument(Document doc)
        {
            var linksCriteria = SQLCriteria.For<DocumentObjectLink>("d");

            
            linksCriteria.AddWhere("d.Document", doc.Id);
            var objectLinks = ServiceLocator.DirectSQLManager.List<DocumentObjectLink>(linksCriteria);
            foreach (var link in objectLinks)
            {
                var key = new Tuple<Guid, string, DocumentType?>(link.ObjectId.Value, link.EntityName, doc.Type);
                if (_objectLinkCatch.ContainsKey(key))
                {
                    _objectLinkCatch.Remove(key);
                }
            }
            ServiceLocator.DirectSQLManager.Delete(objectLinks.ToArray());

            linksCriteria = SQLCriteria.For<DocumentPropertyLink>("d");
            linksCriteria.AddWhere("d.Document", doc.Id);

            var propLinks = ServiceLocator.DirectSQLManager.List<DocumentPropertyLink>(linksCriteria);
            foreach (var link in propLinks)
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    var key = new Tuple<IPropertyDefinition, string, DocumentType?, Guid?>(ServiceLocator.CPM.Model.GetProperty(link.EntityName, link.PropertyName), link.Value, doc.Type, ServiceLocator.Manager.Project.CurrentProjectID);
                    if (_propertyLinkCache.ContainsKey(key))
                    {
                        _propertyLinkCache.Remove(key);
                    }
                }
            }
            ServiceLocator.DirectSQLManager.Delete(propLinks.ToArray());
            ServiceLocator.DirectSQLManager.Delete(doc);

            if (_imageCache.ContainsKey(doc.Id))
            {
                _imageCache.Remove(doc.Id);
            }
        }

        // Note: Adding in 3rd parameter for DocumentType so that there will be no ambiguity
        //       about which type of documents are to be deleted.
        public void DeleteDocumentLinks(Guid objectId, string type, Document doc)
        {
            var criteria = DetachedCriteria.ForEntityName(typeof(DocumentObjectLink).Name, "DocumentObjectLink");
            criteria.Add(Restrictions.Eq("DocumentObjectLink.ObjectId", objectId));
            criteria.Add(Restrictions.Eq("DocumentObjectLink.EntityName", type));
            // Add the DocumentType criteria
            criteria.CreateCriteria("Document", "Document");
            criteria.Add(Restrictions.Eq("Document.Type", doc.Type)); // Add the required DocumentType


            var links = ServiceLocator.Persistance.List<DocumentObjectLink>(criteria);
            ServiceLocator.Persistance.Delete(links.ToArray());

            var key = new Tuple<Guid, string, DocumentType?>(objectId, type, doc.Type);
            if (_objectLinkCatch.ContainsKey(key))
            {
                _objectLinkCatch.Remove(key);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="propertyDefinition"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        public void DeleteDocumentLinks(IPropertyDefinition propertyDefinition, string value, DocumentType? type)
        {
            var link = GetDocumentPropertyLink(propertyDefinition, value, type);
            if (link != null)
            {
                if (ServiceLocator.CPM.Manager.CanEdit(link))
                {
                    ServiceLocator.Persistance.Delete(link);
                    var key = Tuple.Create(propertyDefinition, value, type, ServiceLocator.Manager.Project.CurrentProjectID);
                    if (_propertyLinkCache.ContainsKey(key))
                    {
                        _propertyLinkCache.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Link a document to a property in a config where we also want to restrict by value
        /// otherwise if there are multiple documents sharing a common property, the result will be a list of documents instead of a single document
        /// </summary>
        /// <param name="propertyDefinition">ConfigurationDescriptor</param>
        /// <param name="value"></param>
        /// <param name="doc">Document</param>
        public void LinkDocument(IPropertyDefinition propertyDefinition, string value, Document doc)
        {
            var link = GetDocumentPropertyLink(propertyDefinition, value, doc.Type);

            ServiceLocator.CPM.Manager.SetConfigPackId(link);

            // Validate that the property/value association of this document doesnt conflict with other document
            // because its a one-to-one relation
            ValidationErrors validationErrors = ServiceLocator.CPM.Manager.ValidateIsUnique(link);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Error linking document : " + doc.ToString() + ", to property : " + propertyDefinition.ToString() + ", for value " + value, validationErrors);
            }

            if (link != null && ServiceLocator.CPM.Manager.CanEdit(link))
            {
                link.uui_document = doc.Id;
                ServiceLocator.Persistance.Update(link);
            }
            else
            {
                link = new DocumentPropertyLink
                {
                    EntityName = propertyDefinition.EntityName,
                    PropertyName = propertyDefinition.PropertyName,
                    Value = value,
                    uui_document = doc.Id,
                };
                ServiceLocator.Persistance.Save(link);
            }

            var key = Tuple.Create(propertyDefinition, value, doc.Type, ServiceLocator.Manager.Project.CurrentProjectID);
            if (_propertyLinkCache.ContainsKey(key))
            {
                _propertyLinkCache.Remove(key);
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="doc"></param>
        public void LinkDocument(DynamicModel obj, Document doc)
        {
            var entityDefinition = ServiceLocator.CPM.Model.GetEntity(obj.Type);

            LinkDocument(obj.Id, entityDefinition, doc);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="doc"></param>
        /// <param name="type"></param>
        public void LinkDocument(Entity obj, Document doc, string type)
        {
            LinkDocument(obj.Id, type, doc);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="entityDefinition"></param>
        /// <param name="doc"></param>
        public void LinkDocument(Guid objectId, IEntityDefinition entityDefinition, Document doc)
        {
            LinkDocument(objectId, entityDefinition.EntityName, doc);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        public void LinkDocument(Guid objectId, string type, Document doc)
        {
            // Cannot have multiple doc links on same doc, so destroy any doc links before inserting new one
            // so long as its a model or UI schema xml file
            if (doc.Type == DocumentType.ModelXMLFile
            || doc.Type == DocumentType.UISchemaXMLFile)
            {
                // Delete all linked documents for all files
                DeleteDocumentLinks(objectId, type, doc);
            }

            DocumentObjectLink link = new DocumentObjectLink
            {
                EntityName = type,
                ObjectId = objectId,
                uui_document = doc.Id,
                uui_Project = doc.uui_Project,
                uui_ConfigPack = doc.uui_ConfigPack
            };

            ServiceLocator.Persistance.Save(link);

            var key = Tuple.Create(objectId, type, doc.Type);
            if (_objectLinkCatch.ContainsKey(key))
            {
                _objectLinkCatch.Remove(key);
            }
        }

        /// <summary>
        /// Retrieves a WPF <see cref="BitmapImage"/> based on a stored document.
        /// </summary>
        /// <param name="doc">The document entity.</param>
        /// <returns>A <see cref="BitmapImage"/> containing the image data from the document.</returns>
        public BitmapImage RetrieveDataToImage(Document doc, bool enableStreamSourceBuffer = false)
        {
            lock (_lockObject)
            {
                BitmapImage imageHolder = new BitmapImage();

                try
                {
                    if (_imageCache.ContainsKey(doc.Id))
                    {
                        return (BitmapImage)_imageCache[doc.Id];
                    }

                    var data = GetFileData(doc);

                    if (data == null)
                    {
                        throw new DocumentException(DocumentException.ErrorType.NullData, "Null data retrieved for Id : " + doc.Id);
                    }

                    MemoryStream imageStream = null;
                    if (enableStreamSourceBuffer)
                    {
                        imageStream = new MemoryStream(data, 0, data.Length, false, true);
                    }
                    else
                    {
                        imageStream = new MemoryStream(data);
                    }
                    

                    // convert to wpf bitmap
                    imageHolder.BeginInit();
                    imageHolder.StreamSource = imageStream;
                    imageHolder.CacheOption = BitmapCacheOption.OnLoad;
                    imageHolder.EndInit();
                    imageHolder.Freeze();
                    imageStream.Close();

                    _imageCache.Add(doc.Id, imageHolder);
                }
                catch (Exception e)
                {
                    Log.Error("Unknown error retrieving image from documents databases", e);
                }

                return imageHolder;
            }
        }

        /// <summary>
        /// Retrieves an <see cref="XmlDocument"/> based on a stored document.
        /// </summary>
        /// <param name="doc">The document entity.</param>
        /// <returns>An <see cref="XmlDocument"/> containing the XML data from the document.</returns>
        public XmlDocument RetrieveDataToXML(Document doc)
        {
            lock (_lockObject)
            {
                var data = Task.Run(async () => await GetFileDataAsync(doc)).Result;

                if (data == null)
                {
                    throw new DocumentException(DocumentException.ErrorType.NullData, "Null data retrieved for Id : "
                        + doc.Id);
                }

                MemoryStream fileData = new MemoryStream(data);
                XmlDocument xmlFile = new XmlDocument();

                try
                {
                    xmlFile.Load(fileData);
                }
                catch
                {
                    xmlFile = null;
                    // Not throwing this is intentional because in case the document is
                    // only a temporary xml doc which wont contain xml files!
                    Log.Error("Failed to load xml document. Document Id: {0}, Name: {1}, File name: {2}", doc.Id, doc.Name, doc.FileName);
                }
                fileData.Close();

                return xmlFile;
            }
        }

        /// <summary>
        /// Retrieves a <see cref="String"/> based on a stored document.
        /// </summary>
        /// <param name="doc">The document entity.</param>
        /// <returns>A <see cref="String"/> containing the String data from the document.</returns>
        public string RetrieveDataToString(Document doc)
        {
            lock (_lockObject)
            {
                var data = GetFileData(doc);

                if (data == null)
                {
                    throw new DocumentException(DocumentException.ErrorType.NullData, "Null data retrieved for Id : "
                        + doc.Id);
                }

                MemoryStream fileData = new MemoryStream(data);
                string stringContent = new StreamReader(fileData).ReadToEnd();
                fileData.Close();

                return stringContent;
            }
        }

        /// <summary>
        /// Retrieves a byte array based on a stored document.
        /// </summary>
        /// <param name="doc">The document entity.</param>
        /// <returns>A byte array containing the String data from the document.</returns>
        public byte[] RetrieveData(Document doc)
        {
            var data = GetFileData(doc);

            if (data == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullData, "Null data retrieved for Id : "
                    + doc.Id);
            }

            return data;
        }

        /// <summary>
        /// Retrieve a document and write it to the disk as a file
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="outputFileInfo"></param>
        public async Task WriteDocumentToFileAsync(Document doc, FileInfo outputFileInfo)
        {
            var data = await GetFileDataAsync(doc);

            if (data == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullData, "Null data retrieved for Id : "
                    + doc.Id);
            }

            File.WriteAllBytes(outputFileInfo.FullName, data);
        }


        public IEnumerable<Document> GetDocuments(IEnumerable<Guid> ids)
        {
            Guid session = ServiceLocator.DirectSQLManager.CreateTemporarySession(ids);
            IList<Document> results = null;
            try
            {
                var sc = SQLCriteria.For<Document>("d");
                sc.AddJoin("INNER JOIN SYS_Temporary t on t.[session] = @session and t.[key] = d.[Id]");
                sc.AddParameter("@session", session);
                results = ServiceLocator.DirectSQLManager.List<Document>(sc);
            }
            finally
            {

                ServiceLocator.DirectSQLManager.DeleteTemperaryItems(session);
            }
            return results;
        }

        /// <summary>
        /// Gets a doc based on a combination of the name and docType
        /// </summary>
        /// <param name="name">The name of doc to find</param>
        /// <param name="type">The type of doc to search for.</param>
        /// <returns>The first matching <see cref="Document"/>, or null</returns>
        public Document GetDocument(string name, DocumentType? type, Guid? projectId = null, Guid? configPack = null)
        {

            Document doc = null;

            var criteria = SQLCriteria.For<Document>("d");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), criteria, "d", projectId, configPack);
            criteria.AddWhere("d.Name", name);

            if (type != null)
            {
                criteria.AddWhere("d.[Type]", type.Value);
            }

            IList<Document> documents = ServiceLocator.DirectSQLManager.List<Document>(criteria);

            if (documents.Count > 0)
            {
                doc = documents[0];
            }

            if (doc == null)
            {
                Log.Debug("Could not find document name : " + name + ", type : " + type.ToString());
            }

            return doc;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Document GetDocument(Guid id)
        {
            Document doc = ServiceLocator.DirectSQLManager.Load<Document>( id);
            if (doc == null)
            {
                Log.Warning("Could not find document id : " + id.ToString());
            }

            return doc;
        }

        /// <summary>
        /// Gets the <see cref="Document"/> entity associated with a specific <see cref="Entity"/>.
        /// </summary>
        /// <param name="entityId">The id of the entity to obtain the <see cref="Document"/> from.</param>
        /// <returns>The <see cref="Document"/> Entity associated with the entity.</returns>
        public Document GetDocument(Guid entityId, string entityType, DocumentType type)
        {
            Document doc = null;

            var key = Tuple.Create(entityId, entityType, new DocumentType?(type));
            if (_objectLinkCatch.ContainsKey(key))
            {
                doc = _objectLinkCatch[key];
            }
            else
            {
                SQLCriteria criteria = GetDocumentsCriteriaForEntity("d", "dol", entityId, entityType, type);
                IList<Document> docs = ServiceLocator.DirectSQLManager.List<Document>(criteria);
                if (docs.Count > 1)
                {
                    throw new DocumentException(DocumentException.ErrorType.DuplicateLink,
                        "Duplicate property document links in database for entity : " + entityType + ", id : " + entityId);
                }
                if (docs.Count == 1)
                {
                    doc = docs[0];
                }

                if (!_objectLinkCatch.ContainsKey(key))
                {
                    lock (_lockObject)
                    {
                        _objectLinkCatch.Add(key, doc);
                    }
                }
            }

            return doc;
        }

        public Document GetDocument(IPropertyDefinition propertyDefinition, string value, DocumentType? type)
        {
            Document doc = null;

            lock (_lockObject)
            {
                var key = Tuple.Create(propertyDefinition, value, type, ServiceLocator.Manager.Project.CurrentProjectID);

                if (_propertyLinkCache.ContainsKey(key))
                {
                    doc = _propertyLinkCache[key];
                }
                else
                {
                    SQLCriteria criteria = SQLCriteria.For<Document>("d");
                    criteria.Sql =
                        @"
                            FROM SYS_Document d
                            INNER JOIN SYS_DocumentPropertyLink l on l.Document = d.Id
                            WHERE l.EntityName = @EntityName
                                AND l.PropertyName = @PropertyName
                                AND l.Value = @Value
                                AND d.Type = @Type
                                AND (l.sysAction != 'delete' OR l.sysAction is null)
                                AND (d.sysAction != 'delete' OR d.sysAction is null)
                            "
                        ;
                    ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), criteria, "d");
                    ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentPropertyLink), criteria, "l");
                    criteria.AddParameter("@EntityName", propertyDefinition.EntityName);
                    criteria.AddParameter("@PropertyName", propertyDefinition.PropertyName);
                    criteria.AddParameter("@Value", value);
                    if (type == null)
                    {
                        criteria.AddParameter("@Type", DBNull.Value);
                    }
                    else
                    {
                        criteria.AddParameter("@Type", type);
                    }
                    
                    var docProperty = ServiceLocator.DirectSQLManager.List<Document>(criteria);
                    if (docProperty.Count > 1)
                    {
                        throw new DocumentException(DocumentException.ErrorType.DuplicateLink,
                        "Duplicate property document links in database for : " + propertyDefinition.ToString() + ", value : " + value);
                    }
                    if (docProperty.Count >= 1)
                    {
                        doc = docProperty[0];
                    }


                    _propertyLinkCache.Add(key, doc);
                }
            }
            if (doc == null)
            {
                if (type == null)
                {
                    Log.Debug("Could not find document property name : " + propertyDefinition.PropertyName + ", Entity : " + propertyDefinition.EntityName + ", value : " + value + ", type : null");
                }
                else
                {
                    Log.Debug("Could not find document property name : " + propertyDefinition.PropertyName + ", Entity : " + propertyDefinition.EntityName + ", value : " + value + ", type : " + type.ToString());
                }
            }


            return doc;
        }


        public Dictionary<string, Document> GetDocumentLookupByPropertyValue(IPropertyDefinition propertyDefinition, DocumentType docType)
        {
            var criteria = SQLCriteria.For<Document>("d");

            criteria.Sql = @"FROM SYS_Document as d
                       INNER JOIN SYS_DocumentPropertyLink as dpl
                               ON dpl.Document = d.Id
                       WHERE dpl.EntityName = @EntityName
                       AND dpl.PropertyName = @PropertyName
                       AND dpl.[Value] is not null
                       AND d.Type = @Type
                       AND (d.sysAction is null or d.sysAction != 'delete')
                       AND (dpl.sysAction is null or dpl.sysAction != 'delete')";

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), criteria, "d");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentPropertyLink), criteria, "dpl");

            criteria.AddParameter("@EntityName", propertyDefinition.EntityName);
            criteria.AddParameter("@PropertyName", propertyDefinition.PropertyName);
            criteria.AddParameter("@Type", docType);

            return ServiceLocator.DirectSQLManager.Dictionary<string,Document>(criteria, "dpl.[Value]");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="propertyDefinition"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DocumentPropertyLink GetDocumentPropertyLink(IPropertyDefinition propertyDefinition, string value, DocumentType? type, bool ConfigPackOnly= false)
        {
            DocumentPropertyLink link = null;
            lock (_lockObject)
            {
                SQLCriteria criteria = SQLCriteria.For<DocumentPropertyLink>("l");
                criteria.Sql =
                    @"
                        FROM SYS_DocumentPropertyLink l
                        INNER JOIN SYS_Document d on l.Document = d.Id
                        WHERE l.EntityName = @EntityName
                            AND l.PropertyName = @PropertyName
                            AND l.Value = @Value
                            AND d.Type = @Type
                            AND (l.sysAction != 'delete' OR l.sysAction is null)
                            AND (d.sysAction != 'delete' OR d.sysAction is null)
                        "
                    ;
                Guid? project = null;
                if (ConfigPackOnly && ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    project = Guid.Empty;
                }
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), criteria, "d", project);
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentPropertyLink), criteria, "l", project);
                criteria.AddParameter("@EntityName", propertyDefinition.EntityName);
                criteria.AddParameter("@PropertyName", propertyDefinition.PropertyName);
                criteria.AddParameter("@Value", value);

                if (type == null)
                {
                    criteria.AddParameter("@Type", DBNull.Value);
                }
                else
                {
                    criteria.AddParameter("@Type", type);
                }

                var links = ServiceLocator.DirectSQLManager.List<DocumentPropertyLink>(criteria);
                if (links.Count > 1)
                {
                    throw new DocumentException(DocumentException.ErrorType.DuplicateLink,
                        "Duplicate property document links in database for : " + propertyDefinition.ToString() + ", value : " + value);
                }
                if (links.Count == 1)
                {
                    link = links[0];
                }
            }
            if (link == null)
            {
                if (type == null)
                {
                    Log.Debug("Could not find document property name : " + propertyDefinition.PropertyName + ", Entity : " + propertyDefinition.EntityName + ", value : " + value + ", type : null");
                }
                else
                {
                    Log.Debug("Could not find document property name : " + propertyDefinition.PropertyName + ", Entity : " + propertyDefinition.EntityName + ", value : " + value + ", type : " + type.ToString());
                }
            }
            return link;
        }

        public Dictionary<string, DocumentPropertyLink> GetDocumentPropertyLinksLookupByValue(IPropertyDefinition propertyDefinition, DocumentType type)
        {
            SQLCriteria criteria = SQLCriteria.For<DocumentPropertyLink>("dpl");
            criteria.Sql =
                @"
                        FROM SYS_DocumentPropertyLink dpl
                        INNER JOIN SYS_Document d on dpl.Document = d.Id
                        WHERE dpl.EntityName = @EntityName
                        AND dpl.PropertyName = @PropertyName
                        AND dpl.Value is not null
                        AND d.Type = @Type
                        AND (dpl.sysAction != 'delete' OR dpl.sysAction is null)
                        AND (d.sysAction != 'delete' OR d.sysAction is null)";

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentPropertyLink), criteria, "dpl");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), criteria, "d");

            criteria.AddParameter("@EntityName", propertyDefinition.EntityName);
            criteria.AddParameter("PropertyName", propertyDefinition.PropertyName);
            criteria.AddParameter("@Type", type);

            return ServiceLocator.DirectSQLManager.Dictionary<string,DocumentPropertyLink>(criteria, "dpl.[Value]");
        }
            
        /// <summary>
        /// 
        /// </summary>
        /// <param name="propertyDefinition"></param>
        /// <returns></returns>
        public IList<Document> GetDocuments(IPropertyDefinition propertyDefinition, DocumentType? type)
        {
            IList < Document > docs = new List<Document>();
            lock (_lockObject)
            {
                SQLCriteria criteria = SQLCriteria.For<Document>();
                criteria.Sql =
                    @"
                        FROM SYS_Document d
                        INNER JOIN SYS_DocumentPropertyLink l on l.Document = d.Id
                        WHERE l.EntityName = @EntityName
                            AND l.PropertyName = @PropertyName                                
                            AND d.Type = @Type
                            AND (l.sysAction != 'delete' OR l.sysAction is null)
                            AND (d.sysAction != 'delete' OR d.sysAction is null)
                        "
                    ;
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), criteria, "d");
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentPropertyLink), criteria, "l");
                criteria.AddParameter("@EntityName", propertyDefinition.EntityName);
                criteria.AddParameter("@PropertyName", propertyDefinition.PropertyName);
                if (type == null)
                {
                    criteria.AddParameter("@Type", DBNull.Value);
                }
                else
                {
                    criteria.AddParameter("@Type", type);
                }
                
                docs = ServiceLocator.DirectSQLManager.List<Document>(criteria);
            }
            return docs;
        }
        public Document[] GetDocuments(DynamicModel obj, DocumentType? type = null)
        {
            var entityDefinition = ServiceLocator.CPM.Model.GetEntity(obj.Type);
            return GetDocuments(entityDefinition, obj.Id, type);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="entityDefinition"></param>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Document[] GetDocuments(IEntityDefinition entityDefinition, Guid id, DocumentType? type = null)
        {
            return GetDocuments(entityDefinition.EntityName, id, type);
            
        }

        /// <summary>
        /// Gets the <see cref="Document"/> entity associated with a specific <see cref="Entity"/>.
        /// </summary>
        /// <param name="entity">The <see cref="Entity"/> to obtain the <see cref="Document"/> from.</param>
        /// <returns>The <see cref="Document"/> Entity associated with <paramref name="entity"/>.</returns>
        public Document[] GetDocuments(Entity entity, DocumentType? documentType)
        {
            return GetDocuments(entity.GetType().Name, entity.Id, documentType);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="entityName"></param>
        /// <param name="documentType"></param>
        /// <returns></returns>
        public Document[] GetDocuments(string entityName, Guid id, DocumentType? documentType = null)
        {
            var criteria = GetDocumentsCriteriaForEntity("d", "dol", id, entityName, documentType);
            return ServiceLocator.DirectSQLManager.List<Document>(criteria).ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="OnlyActive"></param>
        /// <returns></returns>
        public Document[] GetDocuments(DocumentType docType, bool OnlyActive = true, Guid? projectId = null)
        {
            return ServiceLocator.DirectSQLManager.List<Document>(GetDocumentsCriteria("d", docType, OnlyActive, projectId)).ToArray();
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="OnlyActive"></param>
        /// <returns></returns>
        public IList<Document> GetDocuments(bool OnlyActive = true)
        {
            var sc = SQLCriteria.For<Document>("d");
            if (OnlyActive)
            {
                sc.AddWhere("d.IsActive", true);
            }
            return ServiceLocator.DirectSQLManager.List<Document>(sc);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docTypes"></param>
        /// <param name="onlyActive"></param>
        /// <returns></returns>
        public IList<Document> GetDocuments(DocumentType[] docTypes, bool onlyActive = true)
        {
            IList<Document> docs = new List<Document>();
            if (docTypes.Any())
            {

                SQLCriteria sc = SQLCriteria.For<Document>("d");
                
                if (onlyActive)
                {
                    sc.AddWhere("d.IsActive", true);
                }
                var types = docTypes.Select(x => sc.AddParameter(x));
                sc.AddWhere("d.[Type] in (" + string.Join(",", types) + ")");
                
                docs = ServiceLocator.DirectSQLManager.List<Document>(sc);
            }
            return docs;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DocumentMetaData GetDocumentMetaData(Guid id)
        {
            DocumentMetaData doc = ServiceLocator.Persistance.Load<DocumentMetaData>("DocumentMetaData", id);
            if (doc == null)
            {
                Log.Warning("Could not find document id : " + id.ToString());
            }

            return doc;
        }

        public DocumentMetaData[] GetDocumentsMetaData(DocumentType docType, IEntityDefinition entity) {
            string sql = @"

SELECT	    D.Id, DMD.UserUploaded AS UserUploaded, 
            DMD.DateUploaded AS DataUploaded, DMD.FileFSETReference AS FileFSETReference, 
            DMD.IncludeInAGSExport AS IncludeInAGSExport, DMD.Secured AS Secured, DMD.ParentProgram AS ParentProgram,
            DMD.Category, DMD.Status, D.sysDate, D.sysUser, DMD.ReportOutput AS IncludeInReportOutput
FROM        SYS_Document D
INNER JOIN  (	 
                SELECT MAX(version) maxV, ParentVersionId 
                FROM [SYS_Document] 
		        WHERE Type = 'objectAttachedDoc' 
		        GROUP BY ParentVersionId		 
	         ) t on T.maxV = d.Version and t.ParentVersionId = d.ParentVersionId

INNER JOIN  SYS_DocumentMetaData DMD ON D.Id = DMD.Id
INNER JOIN  CPM_PickList PL_Category ON DMD.Category = PL_Category.Id
INNER JOIN  CPM_PickList PL_Status ON DMD.Status = PL_Status.Id
INNER JOIN  SYS_DocumentObjectLink DOL ON D.Id = DOL.Document
WHERE       TYPE = 'objectAttachedDoc'
AND         DOL.EntityName = 'Project'
AND         DOL.ObjectId = @ProjectId
AND         (D.sysAction != 'delete' OR D.sysAction is null)
AND         D.Project = @ProjectId
ORDER BY    D.Name";

            var query = new DirectSQLQuery(sql);
            query.AddParameter("@ProjectId", ServiceLocator.Manager.Project.CurrentProjectID.Value);

            IList<DocumentMetaData> documentMeta = new List<DocumentMetaData>();

            var returnSet = ServiceLocator.DirectSQLManager.ExecuteReader(query);


            while (returnSet.Read())
            {
                var doc = new DocumentMetaData(this.GetDocument(Guid.Parse( returnSet["Id"].ToString())));
                doc.UserUploaded = Guid.Parse(returnSet["UserUploaded"].ToString());
                doc.DateUploaded = Convert.ToDateTime(returnSet["DataUploaded"].ToString());
                doc.FileFSETReference =  returnSet["FileFSETReference"].ToString();
                doc.IncludeInAGSExport = Convert.ToBoolean(returnSet["IncludeInAGSExport"]);
                doc.Secured = Convert.ToBoolean(returnSet["Secured"]);
                doc.ParentProgram = returnSet["ParentProgram"].ToString();
                doc.uui_Category = Guid.Parse(returnSet["Category"].ToString());
                doc.uui_Status = Guid.Parse(returnSet["Status"].ToString());
                doc.sysDate = Convert.ToDateTime(returnSet["sysDate"].ToString());
                doc.sysUser = Guid.Parse(returnSet["sysUser"].ToString()); 
                doc.ReportOutput = Convert.ToBoolean(returnSet["IncludeInReportOutput"]);



                documentMeta.Add(doc);
            }
            returnSet.Close();
            return documentMeta.ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DocumentEntityLinkData GetDocumentEntityLinkData(Guid id)
        {
            DocumentMetaData doc = ServiceLocator.Persistance.Load<DocumentMetaData>("DocumentMetaData", id);
            string sql = @"

            SELECT DISTINCT EntityName, ObjectId 
            FROM		    SYS_DocumentObjectLink DOL 
            INNER JOIN	    SYS_Document D ON DOL.Document = D.Id
            WHERE		    DOL.Document IN 
                            ( SELECT id FROM SYS_Document WHERE D.ParentVersionId = @ParentVersionId)";

            DocumentEntityLinkData response = null;
            if(doc !=null)
            {
                var query = new DirectSQLQuery(sql);
                query.AddParameter("@ParentVersionId", (object)doc.ParentVersionId ?? DBNull.Value);
               
                response = new DocumentEntityLinkData(doc);

                var returnSet = ServiceLocator.DirectSQLManager.ExecuteReader(query);

                while (returnSet.Read())
                {
                    response.EntityName = returnSet[0].ToString();
                    response.ObjectId = Guid.Parse(returnSet[1].ToString());
                }
                returnSet.Close();

            }
            if (doc == null)
            {
                Log.Warning("Could not find document id : " + id.ToString());
            }

            return response;
        }

        public DocumentEntityLinkData[] GetDocumentsEntityLinkData(DocumentType docType, IEntityDefinition entity, Guid? objectId)
        {
            string sql = @"

SELECT	    D.Version AS Version, D.ParentVersionId AS ParentVersionId, D.Name AS Name,
            D.Id AS DocumentId, D.Description AS Description, D.FileName AS FileName, D.Extension AS Extension,
            D.FileSize AS FileSize, D.sysDate AS SysDate, D.sysUser AS SysUser, PL_Category.Value AS CategoryValue,
		    PL_Status.Value AS StatusValue, DOL.ObjectId AS ObjectId, DMD.UserUploaded AS UserUploaded, 
            DMD.DateUploaded AS DataUploaded, DMD.FileFSETReference AS FileFSETReference, 
            DMD.IncludeInAGSExport AS IncludeInAGSExport, DMD.Secured AS Secured, DMD.ParentProgram AS ParentProgram,
            DMD.Category, DMD.Status, DMD.ReportOutput
FROM        SYS_Document D
INNER JOIN  (	 
                SELECT MAX(version) maxV, ParentVersionId 
                FROM [SYS_Document] 
		        WHERE Type = 'objectAttachedDoc' 
		        GROUP BY ParentVersionId		 
	         ) t on T.maxV = d.Version and t.ParentVersionId = d.ParentVersionId

INNER JOIN  SYS_DocumentMetaData DMD ON D.Id = DMD.Id
INNER JOIN  CPM_PickList PL_Category ON DMD.Category = PL_Category.Id
INNER JOIN  CPM_PickList PL_Status ON DMD.Status = PL_Status.Id
INNER JOIN  SYS_DocumentObjectLink DOL ON D.Id = DOL.Document
WHERE       TYPE = 'objectAttachedDoc'
AND         (D.sysAction != 'delete' OR D.sysAction is null)
AND         DOL.EntityName = @EntityName
{0} 
AND         D.Project = @ProjectId
ORDER BY    D.Name";
            string linkResrtriction = string.Empty;
            if (objectId != null)
            {
                linkResrtriction = "AND         DOL.ObjectId = @ObjectId";
            }

            sql = string.Format(sql, objectId==null ? "" :linkResrtriction);

            var query = new DirectSQLQuery(sql);
            query.AddParameter("@EntityName", entity.EntityName);
            query.AddParameter("@ProjectId", ServiceLocator.Manager.Project.CurrentProjectID.Value);
            if (objectId != null)
            {
                query.AddParameter("@ObjectId", objectId.Value);
            }

            IList<DocumentEntityLinkData> response = new List<DocumentEntityLinkData>();

            var returnSet = ServiceLocator.DirectSQLManager.ExecuteReader(query);


            while (returnSet.Read())
            {
                var docVersions = new DocumentEntityLinkData();

                docVersions.Type = DocumentType.objectAttachedDoc;
                docVersions.EntityName = entity.EntityName;
                docVersions.Version = Convert.ToInt32(returnSet["Version"].ToString());
                docVersions.ParentVersionId = Guid.Parse(returnSet["ParentVersionId"].ToString());
                docVersions.Name = returnSet["Name"].ToString();
                docVersions.DocumentId = Guid.Parse(returnSet["DocumentId"].ToString());
                docVersions.Description = returnSet["Description"].ToString();
                docVersions.FileName = returnSet["FileName"].ToString();
                docVersions.Extension = returnSet["Extension"].ToString();
                docVersions.FileSize = Convert.ToInt64(returnSet["FileSize"]);
                docVersions.SysDate = Convert.ToDateTime(returnSet["SysDate"]);
                docVersions.SysUser = Guid.Parse(returnSet["SysUser"].ToString());
                docVersions.CategoryValue = returnSet["CategoryValue"].ToString();
                docVersions.StatusValue = returnSet["StatusValue"].ToString();
                docVersions.ObjectId = Guid.Parse(returnSet["ObjectId"].ToString());
                docVersions.UserUploaded = Guid.Parse(returnSet["UserUploaded"].ToString());
                docVersions.DateUploaded = Convert.ToDateTime(returnSet["DataUploaded"].ToString());
                docVersions.FileFSETReference = returnSet["FileFSETReference"].ToString();
                docVersions.IncludeInAGSExport = Convert.ToBoolean(returnSet["IncludeInAGSExport"]);
                docVersions.Secured = Convert.ToBoolean(returnSet["Secured"]);
                docVersions.ParentProgram = returnSet["ParentProgram"].ToString();
                docVersions.uui_Category = docVersions.CategoryGuid = Guid.Parse(returnSet["Category"].ToString());
                docVersions.uui_Status = docVersions.StatusGuid = Guid.Parse(returnSet["Status"].ToString());
                docVersions.ReportOutput = Convert.ToBoolean(returnSet["ReportOutput"]);

                response.Add(docVersions);
            }
            returnSet.Close();


            IEnumerable<PropertyDefinition> keyProperties = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(entity);
            var searchCriteria = new Criteria(entity)
            {
                // We only want to fetch the data for the entity so set this to true
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeTotalCountCriteria = false,
                IncludeMainEntityId = false,
                TreatPickListAs = TreatPickListAs.Value

            };

            PropertyDefinition locationIdDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, ModelNames.Location.LOCATION_ID);
            PropertyDefinition idPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(entity, "Id");
            string idAlias = ServiceLocator.Manager.Model.GetAlias(idPropertyDefinition);
            string locationIdAlias = ServiceLocator.Manager.Model.GetAlias(locationIdDefinition);
            searchCriteria.Projections.Add(new Projection(idPropertyDefinition));
            if (keyProperties.FirstOrDefault(k => k.Equals(locationIdDefinition)) == null)
            {
                searchCriteria.Projections.Add(new Projection(locationIdDefinition));
            }

            foreach (PropertyDefinition keyProperty in keyProperties)
            {
                searchCriteria.Projections.Add(new Projection(keyProperty));
            }

            CriteriaResult cr = ServiceLocator.Manager.Model.Build(searchCriteria);

            DirectSQLQuery docLinkSql = new DirectSQLQuery(
                @"SELECT ObjectId FROM SYS_DocumentObjectLink WHERE EntityName = @Entityname");
            docLinkSql.AddParameter("@Entityname", entity.EntityName);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentObjectLink), docLinkSql);

            cr.DataCriteria.AddParamaterRange(docLinkSql.Parameters);
            string potIdSql = ServiceLocator.Manager.Model.GetColumnSQL(idPropertyDefinition);
            cr.DataCriteria.AddWhere(potIdSql + " IN (" + docLinkSql.Sql + ")");

            IList<object[]> pots = (IList<object[]>)ServiceLocator.DirectSQLManager.List(cr.DataCriteria);
            // The criteria is executed so that the bounding box is calculated
            var res = ServiceLocator.Manager.Model.Execute<object[]>(searchCriteria);

            // Need to find the IDs and locationID columns in the data array
            int idCol = Array.IndexOf(cr.Aliases, idAlias);
            int locIdCol = Array.IndexOf(cr.Aliases, locationIdAlias);

            foreach (object[] pot in pots)
            {
                var potId = (Guid)pot[idCol];

                // Loop through and construct the identifier using the key property values
                var docMetaData = response.Where(d => d.ObjectId == potId);
                if (docMetaData.Count() > 0)
                {
                    StringBuilder identifier = new StringBuilder();
                    string locationId = string.Empty;
                    for (int i = pot.Length - 1; i >= 0; i--)
                    {
                        if (i != idCol && pot[i] != null && !string.IsNullOrEmpty(pot[i].ToString()))
                        {
                            if (i == locIdCol)
                            {
                                locationId = pot[i].ToString();
                            }
                            identifier.Append(pot[i].ToString() + " ");
                        }
                    }

                    foreach (var doc in docMetaData)
                    {

                        doc.EntityName = entity.EntityName;
                        doc.LocationId = locationId;
                        doc.Identifier = identifier.ToString().Trim();
                    }
                }
            }

            return response.ToArray();
        }


        /// <summary>
        /// Check if a list of entities have documents associated or not, and return the list of entity Ids which have attached documents.
        /// </summary>
        /// <param name="entityDefinition"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<Guid> HasDocumentsForIDs(IEntityDefinition entityDefinition, List<Guid> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                throw new DocumentException(DocumentException.ErrorType.Other, "List of entity IDs is required");
            }

            Guid session = ServiceLocator.DirectSQLManager.CreateTemporarySession(ids);

            // This is the entityID we will obtain in the projection.
            var sc = SQLCriteria.For<Document>("d");
            sc.Sql = @"from SYS_Document as d
                       inner join SYS_DocumentMetadata as dm
                               on d.Id = dm.Id
                       inner join SYS_DocumentObjectLink as dol
                               on dol.Document = d.Id
                       inner join SYS_Temporary as t
                               on t.[Key] = dol.ObjectId
                       where dol.EntityName = @entityName
                       and (dol.sysAction is null or dol.sysAction != 'delete')
                       and t.[Session] = @sessionId";
            sc.Projections.Add(new SQLProjection("ObjectId", "dol.ObjectId"));
            sc.IsDistinct = true;
            sc.Parameters.Add("@entityName", entityDefinition.EntityName);
            sc.Parameters.Add("@sessionId", session);

            if (!ServiceLocator.Manager.Auth.CurrentUserHasRole(AuthRoleConstants.CAN_MANAGE_SECURED_DOCUMENTS))
            {
                string secureSql = "((dm.[Secured] is null or dm.[Secured] = 0) or (dm.[Secured] = 1 and dm.UserUploaded = @user))";
                sc.AddWhere(secureSql);
                sc.Parameters.Add("@user", ServiceLocator.Manager.Auth.CurrentUserId);
            }

            List<Guid> associatedDocumentIDs = ServiceLocator.DirectSQLManager.List<Guid>(sc).ToList();

            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(new List<Guid> { session });

            return associatedDocumentIDs.ToList();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="entityDefinition"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool HasDocuments(EntityDefinition entityDefinition, Guid? id)
        {
            SQLCriteria sc = SQLCriteria.For<Document>("d");
            sc.Sql = @"from SYS_Document as d
                       inner join SYS_DocumentMetadata as dm
                               on d.Id = dm.Id
                       inner join SYS_DocumentObjectLink as dol
                               on dol.Document = d.Id";
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), sc, "d");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentObjectLink), sc, "dol");

            sc.AddWhere("dol.EntityName", entityDefinition.EntityName);

            if (id != null)
            {
                sc.AddWhere("dol.ObjectId", id.Value);
            }

            if (!ServiceLocator.Manager.Auth.CurrentUserHasRole(AuthRoleConstants.CAN_MANAGE_SECURED_DOCUMENTS))
            {
                string secureSql = "((dm.[Secured] is null or dm.[Secured] = 0) or (dm.[Secured] = 1 and dm.UserUploaded = @user))";
                sc.AddWhere(secureSql);
                sc.Parameters.Add("@user", ServiceLocator.Manager.Auth.CurrentUserId);
            }

            sc.Projections.Add(new SQLProjection("count", "count(d.Id)"));
            int count = ServiceLocator.DirectSQLManager.Load<int>(sc);

            return count > 0;
        }


        #region Basic Search Methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableAlias"></param>
        /// <param name="documentType"></param>
        /// <param name="activeOnly"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        SQLCriteria GetBasicDocumentsCriteria(string tableAlias, DocumentType documentType, bool activeOnly = true, Guid? projectId = null)
        {
            var basicSearchCriteria = GetDocumentsCriteria(tableAlias, documentType, activeOnly, projectId);
            basicSearchCriteria.Projections.Add(new SQLProjection("Id", tableAlias + ".Id"));
            basicSearchCriteria.Projections.Add(new SQLProjection("Name", tableAlias + ".Name"));
            basicSearchCriteria.Projections.Add(new SQLProjection("IsActive", tableAlias + ".IsActive"));
            return basicSearchCriteria;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentType"></param>
        /// <param name="activeOnly"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public IEnumerable<BasicDocument> GetBasicDocuments(DocumentType documentType, bool activeOnly = true, Guid? projectId = null)
        {
            return ServiceLocator.DirectSQLManager.List<BasicDocument>(GetBasicDocumentsCriteria("d", documentType, activeOnly, projectId));
        }
        #endregion

        #region Basic Search Methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableAlias"></param>
        /// <param name="documentType"></param>
        /// <param name="name"></param>
        /// <param name="activeOnly"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        SQLCriteria GetBasicSearchCriteria(string tableAlias, DocumentType documentType, string name, bool activeOnly = true, Guid? projectId = null)
        {
            var basicSearchCriteria = GetBasicDocumentsCriteria(tableAlias, documentType, activeOnly, projectId);
            basicSearchCriteria.AddWhere(tableAlias + ".Name", name);
            return basicSearchCriteria;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentType"></param>
        /// <param name="name"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public bool IsDocumentAvailable(DocumentType documentType, string name, Guid? projectId = null)
        {
            var criteria = GetDocumentsCriteria("d", documentType, false, projectId);
            criteria.AddWhere("d.[Name]", name);

            criteria.Projections.Add(new SQLProjection("count", "count(d.Id)"));
            return ServiceLocator.DirectSQLManager.Load<int>(criteria) > 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="activeOnly"></param>
        /// <returns></returns>
        public bool IsDocumentAvailable(Guid documentId, bool activeOnly = true)
        {
            var criteria = SQLCriteria.For<Document>("d");
            criteria.AddWhere("(d.sysAction is null or d.sysAction != 'delete')");
            criteria.AddWhere("d.Id", documentId.ToString());
            if (activeOnly)
            {
                criteria.AddWhere("d.IsActive", "true");
            }
            
            
            criteria.Projections.Add(new SQLProjection("count", "count(d.Id)"));
            return ServiceLocator.DirectSQLManager.Load<int>(criteria) > 0;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentType"></param>
        /// <param name="name"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public IList<BasicDocument> GetBasicDocuments(DocumentType documentType, string name, Guid? projectId = null)
        {
            return ServiceLocator.DirectSQLManager.List<BasicDocument>(GetBasicSearchCriteria("d", documentType, name, true, projectId));
        }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        public void ResetCache()
        {
            _imageCache.Clear();
            _objectLinkCatch.Clear();
            _propertyLinkCache.Clear();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        public FileType GetFileTypeForExtension(string extension)
        {
            FileType type;
            switch (extension.ToLower())
            {
                case "ags": type = FileType.AGS_FILES; break;
                case "bmp": type = FileType.BMP_FILES; break;
                case "csv": type = FileType.CSV_FILES; break;
                case "gif": type = FileType.GIF_FILES; break;
                case "jpeg": type = FileType.JPEG_FILES; break;
                case "jpg": type = FileType.JPG_FILES; break;
                case "png": type = FileType.PNG_FILES; break;
                case "txt": type = FileType.TEXT_FILES; break;
                case "tif":
                case "tiff":
                    type = FileType.TIFF_FILES; break;
                case "xml": type = FileType.XML_FILES; break;
                case "zip": type = FileType.ZIP_FILES; break;
                case "c2v": type = FileType.C2V_FILES; break;
                case "v2c": type = FileType.V2C_FILES; break;
                case "hbc": type = FileType.HBC_FILES; break;
                case "hbp": type = FileType.HBP_FILES; break;
                default: type = FileType.ALL_FILES; break;
            }
            return type;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="status"></param>
        /// <param name="filesToUpdate"></param>
        /// <returns></returns>
        public bool UpdateStatusForDocuments(Guid status, System.Collections.ObjectModel.ObservableCollection<Guid> filesToUpdate)
        {
            bool success = false;
            try
            {
                foreach (Guid file in filesToUpdate)
                {
                    var docMetaData = GetDocumentMetaData(file);
                    docMetaData.uui_Status = status;

                    SaveDocumentMetaData(docMetaData);
                }
                success = true;
            }
            catch (Exception e)
            {
                Log.Error("Error updating status of documents", e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="category"></param>
        /// <param name="filesToUpdate"></param>
        /// <returns></returns>
        public bool UpdateCategoryForDocuments(Guid category, System.Collections.ObjectModel.ObservableCollection<Guid> filesToUpdate)
        {
            bool success = false;
            try
            {
                foreach (Guid file in filesToUpdate)
                {
                    var docMetaData = GetDocumentMetaData(file);
                    docMetaData.uui_Category = category;
                    SaveDocumentMetaData(docMetaData);
                }
                success = true;
            }
            catch (Exception e)
            {
                Log.Error("Error updating category of documents", e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="enableAGSExport"></param>
        /// <param name="filesToUpdate"></param>
        /// <returns></returns>
        public bool UpdateAGSExportForDocuments(bool enableAGSExport, System.Collections.ObjectModel.ObservableCollection<Guid> filesToUpdate)
        {
            bool success = false;
            try
            {
                foreach (Guid file in filesToUpdate)
                {
                    var docMetaData = GetDocumentMetaData(file);
                    docMetaData.IncludeInAGSExport = enableAGSExport;
                    if (enableAGSExport && string.IsNullOrEmpty(docMetaData.FileFSETReference))
                    {
                        // Find the document object link
                        var details = ServiceLocator.Manager.Document.GetDocumentEntityLinkData(docMetaData.Id);
                        // Get a new file set reference
                        string newFileSetRef = GetFileSetReference(details.ObjectId);
                        docMetaData.FileFSETReference = newFileSetRef;
                    }
                    SaveDocumentMetaData(docMetaData);
                }
                success = true;
            }
            catch (Exception e)
            {
                Log.Error("Error updating AGS Export of documents", e);
                success = false;
            }

            return success;
        }

        public bool UpdateReportOutputForDocuments(bool enableReportOutput, System.Collections.ObjectModel.ObservableCollection<Guid> filesToUpdate)
        {
            bool success = false;
            try
            {
                foreach (Guid file in filesToUpdate)
                {
                    var docMetaData = GetDocumentMetaData(file);
                    docMetaData.ReportOutput = enableReportOutput;
                    if (enableReportOutput && string.IsNullOrEmpty(docMetaData.FileFSETReference))
                    {
                        // Find the document object link
                        var details = ServiceLocator.Manager.Document.GetDocumentEntityLinkData(docMetaData.Id);
                        // Get a new file set reference
                        string newFileSetRef = GetFileSetReference(details.ObjectId);
                        docMetaData.FileFSETReference = newFileSetRef;
                    }
                    SaveDocumentMetaData(docMetaData);
                }
                success = true;
            }
            catch (Exception e)
            {
                Log.Error("Error updating Report Output of documents", e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="fileSetReference"></param>
        public void UpdateFileSetReference(Guid objectId, string fileSetReference)
        {
            var documentFilesCriteria = DetachedCriteria.ForEntityName(typeof (DocumentMetaData).Name, "DocumentMetaData");
            documentFilesCriteria.CreateCriteria("DocumentObjectLink", "DocumentObjectLink");
            documentFilesCriteria.Add(Restrictions.Eq("DocumentObjectLink.ObjectId", objectId));
            documentFilesCriteria.Add(Restrictions.Eq("DocumentMetaData.IncludeInAGSExport", true));

            IList<DocumentMetaData> docs = ServiceLocator.Persistance.List<DocumentMetaData>(documentFilesCriteria).ToList();
            foreach (DocumentMetaData doc in docs)
            {
                doc.FileFSETReference = fileSetReference;
                SaveDocumentMetaData(doc);
            }
        }

         /// <summary>
        /// 
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public string GetFileSetReference(Guid objectId)
        {
            string fileSetRef = string.Empty;
            var documentFilesCriteria = DetachedCriteria.ForEntityName(typeof(DocumentMetaData).Name, "DocumentMetaData");
            documentFilesCriteria.CreateCriteria("DocumentObjectLink", "DocumentObjectLink");
            documentFilesCriteria.Add(Restrictions.Eq("DocumentObjectLink.ObjectId", objectId));
            documentFilesCriteria.Add(Restrictions.Eq("DocumentMetaData.IncludeInAGSExport", true));
            documentFilesCriteria.Add(Restrictions.IsNotNull("DocumentMetaData.FileFSETReference"));
            IList<DocumentMetaData> docs = ServiceLocator.Persistance.List<DocumentMetaData>(documentFilesCriteria);
            if (docs.Count > 0)
            {
                fileSetRef = docs[0].FileFSETReference;
            }

            return fileSetRef;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="documentVersionId"></param>
        /// <returns></returns>
        public Document[] GetVersions(DocumentType docType, Guid documentVersionId, Guid? projectId = null)
        {
            var criteria = DetachedCriteria.ForEntityName(typeof(Document).Name);
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            criteria.Add(Restrictions.Eq("ParentVersionId", documentVersionId));
            criteria.AddOrder(new Order("Version", true));

            return ServiceLocator.Persistance.List<Document>(criteria).ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public List<DocumentExtension> GetDocumentExtension()
        {
            var criteria = DetachedCriteria.ForEntityName(typeof(DocumentExtension).Name);
            criteria.AddOrder(new Order("Name", true));

            return ServiceLocator.Persistance.List<DocumentExtension>(criteria).ToList();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DocumentExtension GetExtension(Guid id)
        {
            var criteria = DetachedCriteria.ForEntityName(typeof(DocumentExtension).Name);
            criteria.Add(Restrictions.Eq("Id", id));

            return ServiceLocator.Persistance.Load<DocumentExtension>(criteria);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        public DocumentExtension GetExtensionByExtension(string extension)
        {
            var criteria = DetachedCriteria.ForEntityName(typeof(DocumentExtension).Name);
            criteria.Add(Restrictions.Eq("Extension", extension));
            return ServiceLocator.Persistance.Load<DocumentExtension>(criteria);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="extension"></param>
        /// <param name="selectedSize"></param>
        /// <returns></returns>
        public ValidationErrors AddExtension(string name, string extension, string selectedSize)
        {
            ValidationErrors errors = new ValidationErrors();

            //validation
            if (string.IsNullOrWhiteSpace(name))
            {
                errors.Add(new ValidationError(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.NameHasNotBeenSet));
            }

            if (string.IsNullOrWhiteSpace(extension))
            {
                errors.Add(new ValidationError(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.ExtensionHasNotBeenSet));
            }
            else
            {
                var criteria = DetachedCriteria.ForEntityName(typeof(DocumentExtension).Name);
                criteria.Add(Restrictions.Eq("Extension", extension));

                if (ServiceLocator.Persistance.Load<DocumentExtension>(criteria) != null)
                {
                    errors.Add(new ValidationError(string.Format(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.TheExtensionAlreadyExists, extension)));
                }
            }

            if (string.IsNullOrEmpty(selectedSize))
            {
                errors.Add(new ValidationError(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.SizeHasNotBeenSet));
            }

            if (errors.Count == 0)
            {
                DocumentExtension ext = new DocumentExtension();
                ext.Name = name;
                ext.Extension = extension;
                long size = Convert.ToInt64(selectedSize.Split(' ')[0].ToString());
                size = (size * 1024 * 1024);
                ext.FileSize = size;

                ServiceLocator.Persistance.Save(ext);
            }

            return errors;
        }

        public int GetExtensionUseCount(string extension)
        {
            var criteria = DetachedCriteria.ForEntityName(typeof(Document).Name);
            criteria.Add(Restrictions.Eq("Extension", extension));
            criteria.Add(Restrictions.Eq("Type", DocumentType.objectAttachedDoc));
            criteria.Add(Restrictions.Or(Restrictions.IsNull("sysAction"), Restrictions.Not(Restrictions.Eq("sysAction", SysAction.delete))));
            return ServiceLocator.Persistance.Count<Document>(criteria);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extensionId"></param>
        public void RemoveExtension(Guid extensionId)
        {
            DocumentExtension ext = GetExtension(extensionId);
            ext.sysAction = SysAction.delete;

            ServiceLocator.Persistance.Delete(ext);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentExtension"></param>
        public void UpdateExtension(DocumentExtension documentExtension)
        {
            ServiceLocator.Persistance.Update(documentExtension);
        }

        public Dictionary<Type, List<CPMEntity>> GetExportItems(params CPMEntity[] cpmEntities)
        {
            Dictionary<Type, List<CPMEntity>> exportItems = new Dictionary<Type, List<CPMEntity>>();
            exportItems.Add(typeof(Document), new List<CPMEntity>());
            exportItems.Add(typeof(DocumentObjectLink), new List<CPMEntity>());

            List<DocumentType> docTypes = new List<DocumentType>() { DocumentType.ModelXMLFile, DocumentType.UISchemaXMLFile };

            foreach (CPMEntity cpmEntity in cpmEntities)
            {
                foreach (DocumentType docType in docTypes)
                {
                    Document doc = GetDocument(cpmEntity.Id, cpmEntity.GetType().Name, docType);
                    if (doc != null)
                    {
                        DetachedCriteria docLinksCrit = DetachedCriteria.For<DocumentObjectLink>();
                        docLinksCrit.Add(Restrictions.Eq(ModelNames.GetPropertyName<DocumentObjectLink>(l => l.uui_document), doc.Id));
                        docLinksCrit.Add(Restrictions.Eq(ModelNames.GetPropertyName<DocumentObjectLink>(l => l.ObjectId), cpmEntity.Id));
                        DocumentObjectLink exportDocObjectLink = ServiceLocator.Persistance.Load<DocumentObjectLink>(docLinksCrit);
                        exportItems[typeof(DocumentObjectLink)].Add(exportDocObjectLink);

                        exportItems[typeof(Document)].Add(doc);
                    }
                }
            }

            return exportItems;
        }

        public List<DocumentLocationLink> GetDocumentsLinkedToLocations()
        {
            return GetDocumentsLinkedToLocations(null);
        }

        public List<DocumentLocationLink> GetDocumentsLinkedToLocations(Guid? locationIdFilter)
        {
            return GetDocumentsLinkedToLocations(locationIdFilter, null);
        }

        public List<DocumentLocationLink> GetDocumentsLinkedToLocations(Guid? locationIdFilter, List<string> categoryFilters, bool? IsReportOutputDocument = null)
        {

            Guid sessionId;
            PropertyDefinition locationIdDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            List<DocumentLocationLink> links = new List<DocumentLocationLink>();

            Dictionary<Guid, Guid> keys = new Dictionary<Guid, Guid>();
            // get a list of all objects linked to a document. This could be anything (potholes, boreholes etc...)
            var lnkCrit = SQLCriteria.For<DocumentObjectLink>("lnk");
            lnkCrit.AddJoin("INNER JOIN SYS_Document doc on doc.Id = lnk.Document");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentObjectLink), lnkCrit,"lnk");

            lnkCrit.AddWhere("( doc.sysAction is null OR doc.sysAction != 'delete' )");
            lnkCrit.AddWhere("doc.Type", DocumentType.objectAttachedDoc);
            lnkCrit.IsDistinct = true;
            lnkCrit.Projections.Add(new SQLProjection("entityname", "lnk.EntityName"));
            

            foreach (string entityName in ServiceLocator.DirectSQLManager.List<string>(lnkCrit))
            {
                PropertyDefinition entityLocationIdDefinition = ServiceLocator.CPM.Model.GetProperty(entityName, "Id");
                var ed = ServiceLocator.CPM.Model.GetEntity(entityName);

                if (ed != null)
                {
                    SearchDefinition search = new SearchDefinition(ed);
                    if (locationIdFilter != null)
                    {
                        search.FilterGroup = new FilterGroup();
                        search.FilterGroup.Filters.Add(new Filter(locationIdDefinition, Operator.Equals, locationIdFilter));
                    }
                    Criteria criteria = new Criteria(search)
                    {
                        // We only want to fetch the data for the entity so set this to true
                        IncludeDataCriteria = true,
                        IncludeFilteredCountCriteria = false,
                        IncludeGroupCount = false,
                        IncludeMainEntityId = true,
                        IncludeTotalCountCriteria = false

                    };

                    criteria.Projections.Add(new Projection(locationIdDefinition));

                    CriteriaResult cr = ServiceLocator.Manager.Model.Build(criteria);
                    SQLCriteria searchParams = cr.DataCriteria;

                    // Now load all the data for the objects that are linked to documents of type objectAttachedDoc
                    DirectSQLQuery docLinkSql = new DirectSQLQuery(
                        @"SELECT ObjectId FROM SYS_DocumentObjectLink WHERE EntityName = @Entityname");
                    docLinkSql.Parameters.Add("@Entityname", entityName);
                    ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(DocumentObjectLink), docLinkSql);

                    cr.DataCriteria.AddParamaterRange(docLinkSql.Parameters);
                    string potIdSql = ServiceLocator.Manager.Model.GetColumnSQL(entityLocationIdDefinition);
                    cr.DataCriteria.AddWhere(potIdSql + " IN (" + docLinkSql.Sql + ")");
                    foreach (object[] data in ServiceLocator.DirectSQLManager.List(searchParams))
                    {
                        keys.Add((Guid)data[1], (Guid)data[0]);
                    }
                }
            }
            sessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(keys.Keys);
            
            PropertyDefinition categoryPickListProeprty = ServiceLocator.CPM.Model.GetProperty(typeof(DocumentMetaData).Name, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Category));
            PropertyDefinition statusPickListProeprty = ServiceLocator.CPM.Model.GetProperty(typeof(DocumentMetaData).Name, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Status));
            PickListGroupDefinition categoryDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(categoryPickListProeprty);
            PickListGroupDefinition statusDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(statusPickListProeprty);
            PickList[] categoryPickLists = ServiceLocator.CPM.PickList.GetPickListsForGroup(categoryDefinition, false);
            PickList[] statusPickLists = ServiceLocator.CPM.PickList.GetPickListsForGroup(statusDefinition, false);

            var documentCrit = SQLCriteria.For<DocumentMetaData>("doc");
            documentCrit.JoinSuperClass();
            documentCrit.Projections.AddRange(ServiceLocator.DirectSQLManager.BuildSuperClassProjectionsFromObject(typeof(DocumentMetaData), null, "doc"));
            documentCrit.AddJoin("INNER JOIN SYS_DocumentObjectLink lnk on doc.Id = lnk.Document");
            documentCrit.AddWhere("( docSuper.sysAction is null OR docSuper.sysAction != 'delete' )");
            documentCrit.AddWhere("( lnk.sysAction is null OR lnk.sysAction != 'delete' )");
            
            if (categoryFilters != null)
            {
                // Join to category pick list to enable filter by display value
                documentCrit.AddJoin("LEFT JOIN CPM_PickList pl on pl.Id = doc.Category");

                List<string> parameters = new List<string>();
                foreach (string categoryFilter in categoryFilters)
                {
                    parameters.Add(documentCrit.AddParameter(categoryFilter));
                }
                string inClause = "(" + string.Join(",", parameters) + ")";

                documentCrit.AddWhere("pl.Value in " + inClause);
            }

            // Determine whether should return only documents that are report output, or not report output or all documents
            if (IsReportOutputDocument != null)
            {
                documentCrit.AddWhere("doc.ReportOutput", IsReportOutputDocument);
            }
            documentCrit.AddWhere("lnk.ObjectId in ( SELECT [key] from SYS_Temporary WHERE [Session] = @sessionId )");
            documentCrit.AddParameter("@sessionId", sessionId);
            
             
            var metaData = ServiceLocator.DirectSQLManager.List<DocumentMetaData>(documentCrit);




            documentCrit = SQLCriteria.For<DocumentObjectLink>("lnk");
            documentCrit.AddWhere("lnk.ObjectId in ( SELECT [key] from SYS_Temporary WHERE [Session] = @sessionId )");
            documentCrit.AddParameter("@sessionId", sessionId);
            documentCrit.AddWhere("( lnk.sysAction is null OR lnk.sysAction != 'delete' )");

            

            foreach (var objectDocLink in ServiceLocator.DirectSQLManager.List<DocumentObjectLink>(documentCrit))
            {
                Guid objectId = objectDocLink.ObjectId.Value;
                Guid locationId = keys[objectId];
                Guid documentId = objectDocLink.uui_document.Value;
                DocumentMetaData document = metaData.FirstOrDefault(d => d.Id == documentId);
                

                if (document != null)
                {

                    string category = null;
                    string status = null;
                    if (document.uui_Category != null)
                    {
                        PickList pickList = categoryPickLists.FirstOrDefault(p => p.Id == document.uui_Category.Value);
                        if (pickList != null)
                        {
                            category = pickList.Value;
                        }
                    }
                    if (document.uui_Status != null)
                    {
                        PickList pickList = statusPickLists.FirstOrDefault(p => p.Id == document.uui_Status.Value);
                        if (pickList != null)
                        {
                            status = pickList.Value;
                        }
                    }
                    DocumentLocationLink dll = new DocumentLocationLink()
                    {
                        Document = document,
                        EntityName = objectDocLink.EntityName,
                        uui_Location = locationId,
                        uui_Object = objectId,
                        Category = category,
                        Status = status
                    };
                    links.Add(dll);
                }
                
            }
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(new List<Guid> { sessionId });

            return links;
        }

        public List<DocumentLocationLink> GetDocumentsLinkedToEntities(Guid locationId, List<Guid> entityIds, List<string> categoryFilters, bool? IsReportOutputDocument = null)
        {
            
            
            Guid sessionId = Guid.NewGuid();
            
            PropertyDefinition locationIdDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            List<DocumentLocationLink> links = new List<DocumentLocationLink>();

            // get a list of all objects linked to a document. This could be anything (potholes, boreholes etc...)
            DetachedCriteria lnkCrit = DetachedCriteria.For<DocumentObjectLink>("lnk");
            lnkCrit.CreateCriteria("Document", "doc");
            lnkCrit.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("lnk"));


            lnkCrit.Add(Restrictions.Eq("doc.Type", DocumentType.objectAttachedDoc));
            lnkCrit.SetProjection(Projections.ProjectionList().Add(Projections.Distinct(Projections.Property("lnk.EntityName"))));

            ServiceLocator.Persistance.List<string>(lnkCrit);
            List<Temporary> temporaries = new List<Temporary>();
            foreach (Guid entityId in entityIds)
            {
                Temporary t = new Temporary(entityId, sessionId);
                temporaries.Add(t);
            }
            ServiceLocator.Persistance.Save(temporaries.ToArray());

            var entityCrit = DetachedCriteria.For<Temporary>();
            entityCrit.Add(Restrictions.Eq(ModelNames.GetPropertyName<Temporary>(p => p.Session), sessionId));
            entityCrit.SetProjection(Projections.Property(ModelNames.GetPropertyName<Temporary>(p => p.Key)));

            PropertyDefinition categoryPickListProeprty = ServiceLocator.CPM.Model.GetProperty(typeof(DocumentMetaData).Name, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Category));
            PropertyDefinition statusPickListProeprty = ServiceLocator.CPM.Model.GetProperty(typeof(DocumentMetaData).Name, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Status));
            PickListGroupDefinition categoryDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(categoryPickListProeprty);
            PickListGroupDefinition statusDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(statusPickListProeprty);
            PickList[] categoryPickLists = ServiceLocator.CPM.PickList.GetPickListsForGroup(categoryDefinition, false);
            PickList[] statusPickLists = ServiceLocator.CPM.PickList.GetPickListsForGroup(statusDefinition, false);

            DetachedCriteria docCrit = DetachedCriteria.For<DocumentMetaData>("doc");
            docCrit.CreateCriteria(typeof(DocumentObjectLink).Name, "lnk");

            // Filter by specified category
            if (categoryFilters != null)
            {
                // This join will enalble us to filter by display value in the backend
                // Otherwise we will need to filter by Id and we do not want to be aware of the pick list Id values.
                docCrit.CreateCriteria("Category", "categoryPickList", NHibernate.SqlCommand.JoinType.LeftOuterJoin);

                Disjunction categoryValues = new Disjunction();
                foreach (string categoryFilter in categoryFilters)
                {
                    categoryValues.Add(Restrictions.Eq("categoryPickList.Value", categoryFilter));
                }
                docCrit.Add(categoryValues);
                
            }

            // Only documents for reports
            if (IsReportOutputDocument != null)
            {
                docCrit.Add(Restrictions.Eq("doc." + ModelNames.GetPropertyName<DocumentMetaData>(d => d.ReportOutput), IsReportOutputDocument));
            }

            docCrit.Add(Subqueries.PropertyIn("lnk.ObjectId", entityCrit));

            var metaData = ServiceLocator.Persistance.List<DocumentMetaData>(docCrit);

            DetachedCriteria documentObjectLinkCirteria = DetachedCriteria.For<DocumentObjectLink>("lnk");
            documentObjectLinkCirteria.Add(Subqueries.PropertyIn("lnk.ObjectId", entityCrit));
            foreach (var objectDocLink in ServiceLocator.Persistance.List<DocumentObjectLink>(documentObjectLinkCirteria))
            {
                Guid objectId = objectDocLink.ObjectId.Value;
                Guid documentId = objectDocLink.uui_document.Value;
                DocumentMetaData document = metaData.FirstOrDefault(d => d.Id == documentId);


                if (document != null)
                {

                    string category = null;
                    string status = null;
                    if (document.uui_Category != null)
                    {
                        PickList pickList = categoryPickLists.FirstOrDefault(p => p.Id == document.uui_Category.Value);
                        if (pickList != null)
                        {
                            category = pickList.Value;
                        }
                    }
                    if (document.uui_Status != null)
                    {
                        PickList pickList = statusPickLists.FirstOrDefault(p => p.Id == document.uui_Status.Value);
                        if (pickList != null)
                        {
                            status = pickList.Value;
                        }
                    }

                    DocumentLocationLink dll = new DocumentLocationLink()
                    {
                        Document = document,
                        EntityName = objectDocLink.EntityName,
                        uui_Location = locationId,
                        uui_Object = objectId,
                        Category = category,
                        Status = status
                    };
                    links.Add(dll);
                }

            }
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(new List<Guid> { sessionId });

            return links;
        }

        public Dictionary<Type, List<CPMEntity>> GetExportItems(DocumentType documentType)
        {
            Dictionary<Type, List<CPMEntity>> exportItems = new Dictionary<Type, List<CPMEntity>>();
            exportItems.Add(typeof(Document), new List<CPMEntity>());
            exportItems.Add(typeof(DocumentPropertyLink), new List<CPMEntity>());

            Guid sessionId = Guid.NewGuid();
            List<Temporary> temporaries = new List<Temporary>();

            Document[] masterDocs = ServiceLocator.Manager.Document.GetDocuments(documentType);
            foreach (var masterDoc in masterDocs)
            {
                Temporary t = new Temporary(masterDoc.Id, sessionId);
                temporaries.Add(t);
            }
            ServiceLocator.Persistance.Save(temporaries.ToArray());

            var entityCrit = DetachedCriteria.For<Temporary>();
            entityCrit.Add(Restrictions.Eq(ModelNames.GetPropertyName<Temporary>(p => p.Session), sessionId));
            entityCrit.SetProjection(Projections.Property(ModelNames.GetPropertyName<Temporary>(p => p.Key)));

            DetachedCriteria propertyLinksCrit = DetachedCriteria.For<DocumentPropertyLink>();
            propertyLinksCrit.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            propertyLinksCrit.Add(Subqueries.PropertyIn("uui_document", entityCrit));
            IList<DocumentPropertyLink> exportDocObjectLinks = ServiceLocator.Persistance.List<DocumentPropertyLink>(propertyLinksCrit);

            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(sessionId);

            exportItems[typeof(Document)].AddRange(masterDocs);
            exportItems[typeof(DocumentPropertyLink)].AddRange(exportDocObjectLinks);
            return exportItems;
        }


        #endregion

        #region Protected Methods

        /// <summary>
        /// This is here to make sure that the database is initialized if the DatabaseInitializer does not work
        /// i.e. because there is no client software being used
        /// </summary>
        protected virtual void CreateTable()
        {
            try
            {

                string sql = @"

                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Documents]') AND type in (N'U'))
                BEGIN

                CREATE TABLE [dbo].[Documents](
	                [Id] [uniqueidentifier] NOT NULL,
	                [Data] [varbinary](max) NULL,
                 CONSTRAINT [PK_Documents] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]

                END

                if not exists(select * from sys.tables where name = 'TemporaryDocuments')
                BEGIN

	                CREATE TABLE [dbo].[TemporaryDocuments](
		                [Id] [uniqueidentifier] NOT NULL,
		                [Data] [varbinary](max) NOT NULL,
	                 CONSTRAINT [PK_TemporaryDocuments] PRIMARY KEY CLUSTERED 
	                (
		                [Id] ASC
	                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
	                ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]

                END

            ";

                _sqlManager.ExecuteNonQuery(sql);

            }
            catch (Exception e)
            {
                Log.Error("Error creating documents database", e);
                throw e;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="percent"></param>
        protected void SendProgress(string message, int percent)
        {
            if (ProgressFeedback != null)
            {
                ProgressFeedback(this, new PrcoessEventArgs(message, percent));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual bool DownloadDocumentToDisk(Document doc, string fileName, ref bool cancel, Guid? docId = null)
        {
            Guid realDocId = docId.HasValue ? docId.Value : doc.Id;
            return ReadChunks(realDocId, fileName, doc.FileSize, ref cancel);
        }

        /// <summary>
        /// 
        /// </summary>
        public bool ReadChunks(Guid documentId, string fileName, long fileSize, ref bool cancel)
        {
           
            bool result = true;
            int readSize = 0;
            double percentile = fileSize / ChunkSizeBytes;
            percentile++;
            double progressPercentage = 100 / percentile;
            int chunk = 0;
            long totalBytesRead = 0;
            int chunkBytesRead = 0;
            // We assume there will only ever be one reader given that this function
            // supports downloading a single document.
            byte[] bytes;
            DirectSQLQuery sql = new DirectSQLQuery();
            sql.Sql = "SELECT Data FROM [Documents] WHERE Id = @Id";
            sql.Parameters.Add("@Id", documentId);
            using (var reader = _sqlManager.ExecuteReader(sql, CommandBehavior.SequentialAccess))
            {
                try
                {
                    System.IO.FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                    try
                    {
                        while (reader.Read() && !cancel)
                        {
                            SendProgress(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.OpeningDocument, 0);
                            // Make sure we haven't read all 'chunks'/bytes as defined by the file size
                            while (totalBytesRead < fileSize && !cancel)
                            {
                                // If we're not at the last chunk we know that the chunk
                                // size will be what is defined by ChunkSizeBytes
                                if ((chunkBytesRead + ChunkSizeBytes) > fileSize)
                                {
                                    readSize = (int)(fileSize - chunkBytesRead);
                                }
                                else
                                {
                                    readSize = this.ChunkSizeBytes - 1;
                                }

                                bytes = new byte[readSize];

                                totalBytesRead += readSize;

                                // Get the specificed bytes as defined by the readSize from the
                                // current point in the steam (i.e. bytesRead)
                                reader.GetBytes(0, chunkBytesRead, bytes, 0, readSize);

                                fs.Write(bytes, 0, readSize);

                                chunkBytesRead += readSize;
                                chunk++;

                                SendProgress(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.OpeningDocument, Convert.ToInt32((progressPercentage * chunk)));
                            }
                        }

                        reader.Close();
                    }
                    finally
                    {
                        // Ensure disposal of filestream
                        if (fs != null)
                        {
                            ((IDisposable)fs).Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    ServiceLocator.GlobalLogger.LogError("Error running ReadChunks", e);
                    throw e;
                }
            }

            if (System.IO.File.Exists(fileName))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                if (file.Length != fileSize) //there has been a problem, delete the file
                {
                    System.IO.File.Delete(fileName);
                    result = false;
                }

                if (cancel == true)
                {
                    System.IO.File.Delete(fileName);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        protected virtual async Task PersistDocumentFileAsync(Document doc, FileInfo file)
        {
            await InitiateWriteChunksAsync(doc.Id);
            await WriteChunks(doc.Id, file.FullName, file.Length);
        }

        /// <summary>
        /// Replaces any stored data for the document with an empty record that the chunks are then written into.
        /// </summary>
        /// <param name="docId"></param>
        public virtual async Task InitiateWriteChunksAsync(Guid docId)
        {
            var sql = new DirectSQLQuery(@"

                DELETE FROM documents WHERE Id = @Id;

                INSERT INTO Documents (Id, Data) VALUES (@Id, 0x0);");

            sql.Parameters.Add("@Id", docId);

            _sqlManager.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Chunks written to the documents database need no abort step.
        /// </summary>
        public virtual Task AbortWriteChunksAsync(Guid docId)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Chunks written to the documents database need no finalise step.
        /// </summary>
        public virtual Task FinaliseWriteChunksAsync(Guid docId)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Moves an uploaded temporary document's data into the document, taking its name,
        /// extension and size.
        /// </summary>
        public virtual async Task TransferTemporaryDocumentAsync(Guid temporaryDocumentId, Guid documentId)
        {
            Document doc = GetDocument(documentId);
            if (doc == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullDocument, string.Format("No document can be found with id: {0}.", documentId));
            }

            Cydaria.HolebaseSI.Model.Documents.Temporary.TemporaryDocument tempDoc = ServiceLocator.Manager.TemporaryDocument.GetDocument(temporaryDocumentId);
            if (tempDoc == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullDocument, string.Format("No document can be found with id: {0}.", temporaryDocumentId));
            }

            long length;
            if (ServiceLocator.Manager.TemporaryDocument.TryGetDocumentDataLength(tempDoc, out length))
            {
                doc.FileSize = length;
            }
            doc.Extension = Path.GetExtension(tempDoc.Name).Trim(new[] { '.' });
            doc.FileName = tempDoc.Name;
            doc.DisableConfigPackIdReset = true;
            await SaveDocumentAsync(doc);

            using (Stream temporaryDocStream = await ServiceLocator.Manager.TemporaryDocument.GetDocumentStreamAsync(temporaryDocumentId))
            {
                if (temporaryDocStream == null)
                {
                    throw new DocumentException(DocumentException.ErrorType.NullData, $"There is no data available for document: {temporaryDocumentId}");
                }
                await SaveDocumentStreamAsync(doc.Id, temporaryDocStream);
            }
        }

        private async Task WriteChunks(Guid documentId, string fileName, long fileSize)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    await WriteChunksAsync(documentId, 0, fileSize, fs);
                }
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError("Error running WriteChunks", e);
                throw e;
            }

            SendProgress(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.UploadingDocument, 100);
        }

        public virtual async Task<string> WriteChunksAsync(Guid docId, int position, long size, Stream stream)
        {
            double percentile = size / ChunkSizeBytes;
            percentile++;
            int bytesToRead = 0;

            if (size > ChunkSizeBytes)
            {
                bytesToRead = ChunkSizeBytes;
            }
            else
            {
                bytesToRead = Convert.ToInt32(size);
            }

            double progressPercentage = 100 / percentile;
            DirectSQLQuery sql = new DirectSQLQuery();
            sql.Sql = " UPDATE [Documents] SET [Data].WRITE(@data, @offset, @len) WHERE [Id]=@id";
            sql.Parameters.Add("@Id", docId);

            long start = stream.CanSeek ? stream.Position : 0;
            long quickDbOffsetLength;
            int readSize = 0;
            byte[] bytes = new byte[bytesToRead];
            sql.Parameters.Add("@offset", position);
            sql.Parameters.Add("@data", bytes);
            sql.Parameters.Add("@len", readSize);


            int i = 0;

            while ((readSize = stream.Read(bytes, 0, bytes.Length)) > 0)
            {
                quickDbOffsetLength = size - position;

                if (quickDbOffsetLength < bytesToRead)
                {
                    Array.Resize(ref bytes, (int)quickDbOffsetLength);
                }


                // Need to ensure we are only using the specific quickDbOffsetLength per chunk
                sql.Parameters["@offset"] = position;
                sql.Parameters["@len"] = readSize;
                sql.Parameters["@data"] = bytes;

                _sqlManager.ExecuteNonQuery(sql);

                // Track where we are in the file
                position += readSize;

                ++i;

                SendProgress(Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources.UploadingDocument, Convert.ToInt32((progressPercentage * i)));
            }
            // The checksum is of the data written, so the stream goes back to where it started.
            if (stream.CanSeek)
            {
                stream.Position = start;
            }
            return Checksum.Compute(stream, Convert.ToBase64String);

        }

        /// <summary>
        /// Gets all the 'big' icon images used on the object panel for the HoleBASESI map
        /// </summary>
        /// <returns>Dictionary of images keyed to external reference</returns>
        public Dictionary<Guid, byte[]> GetPickListGroupImages(ObjectImageType imageType)
        {
            Dictionary<Guid, byte[]> images = new Dictionary<Guid, byte[]>();
            try
            {
                string databaseName = _sqlManager.DatabaseName;
                DirectSQLQuery sql = new DirectSQLQuery(string.Format(@"
                    select distinct pg.Id, d.Data FROM CPM_PickListGroupDefinition pg                   
                    INNER JOIN SYS_DocumentObjectLink dol on dol.ObjectId = pg.Id
                    INNER JOIN SYS_Document doc on doc.Id = dol.Document
                    INNER JOIN [{0}].dbo.Documents d on d.Id = doc.Id
                    WHERE doc.Type = @docType                         
					AND (doc.sysAction != 'delete' or doc.sysAction is null)
					AND (pg.sysAction != 'delete' or pg.sysAction is null)
					AND (dol.sysAction != 'delete' or dol.sysAction is null)					                    
                ", databaseName));

                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListGroupDefinition), sql, "pg");
                switch (imageType)
                {
                    case ObjectImageType.Image: sql.AddParameter("@docType", "objectImages"); break;
                    case ObjectImageType.SelectedImage: sql.AddParameter("@docType", "objectImagesSelected"); break;
                    default: throw new DocumentException(DocumentException.ErrorType.Other, "Unknown image type : " + imageType.ToString());

                }
                using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        images.Add(
                            reader.GetGuid(0),
                            reader[1] as byte[]);
                    }
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unknown error retrieving document data from database for picklist groups");
                throw e;
            }

            return images;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="picklistGroup"></param>
        /// <returns></returns>
        public Dictionary<Guid, byte[]> GetPickListImages(PickListGroupDefinition picklistGroup, ObjectImageType imageType)
        {

            Dictionary<Guid, byte[]> images = new Dictionary<Guid, byte[]>();
            try
            {
                string databaseName = _sqlManager.DatabaseName;
                DirectSQLQuery sql = new DirectSQLQuery(string.Format(@"
                    select distinct pl.Id, d.Data FROM CPM_PickList pl
                    INNER JOIN SYS_DocumentObjectLink dol on dol.ObjectId = pl.Id
                    INNER JOIN SYS_Document doc on doc.Id = dol.Document
                    INNER JOIN [{0}].dbo.Documents d on d.Id = doc.Id
                    WHERE pl.PickListGroupDefinition = @groupId
                    AND doc.Type = @docType                          
					AND (doc.sysAction != 'delete' or doc.sysAction is null)
					AND (pl.sysAction != 'delete' or pl.sysAction is null)
					AND (dol.sysAction != 'delete' or dol.sysAction is null)					                         
                ", databaseName));

                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), sql, "pl");
                sql.AddParameter("@groupId", picklistGroup.Id);
                switch (imageType)
                {
                    case ObjectImageType.Image: sql.AddParameter("@docType", "objectImages"); break;
                    case ObjectImageType.SelectedImage: sql.AddParameter("@docType", "objectImagesSelected"); break;
                    default: throw new DocumentException(DocumentException.ErrorType.Other, "Unknown image type : " + imageType.ToString());

                }
                using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        images.Add(
                            reader.GetGuid(0),
                            reader[1] as byte[]);
                    }
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unknown error retrieving document data from database for picklistgroup : " + picklistGroup.ToString());
                throw e;
            }

            return images;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="propertyDefinition"></param>
        /// <returns></returns>
        public Dictionary<Guid, byte[]> GetPickListImages(PropertyDefinition propertyDefinition)
        {
            Dictionary<Guid, byte[]> images = new Dictionary<Guid, byte[]>();
            try
            {
                string databaseName = _sqlManager.DatabaseName;
                DirectSQLQuery sql = new DirectSQLQuery(string.Format(@"
                    select distinct pl.Id, d.Data FROM CPM_PickListDefinition pd
                    INNER JOIN CPM_PickList pl on pl.PickListGroupDefinition = pd.PickListGroupDefinition
                    INNER JOIN SYS_DocumentObjectLink dol on dol.ObjectId = pl.Id
                    INNER JOIN SYS_Document doc on doc.Id = dol.Document
                    INNER JOIN [{0}].dbo.Documents d on d.Id = doc.Id
                    WHERE pd.EntityName = @EntityName and pd.PropertyName = @PropertyName  
                    AND doc.Type = 'objectImages'                         
					AND (doc.sysAction != 'delete' or doc.sysAction is null)
					AND (pl.sysAction != 'delete' or pl.sysAction is null)
					AND (dol.sysAction != 'delete' or dol.sysAction is null)
					AND (pd.sysAction != 'delete' or pd.sysAction is null)                          
                ", databaseName));

                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), sql, "pl", propertyDefinition.uui_Project, propertyDefinition.uui_ConfigPack);
                sql.AddParameter("@EntityName", propertyDefinition.EntityName);
                sql.AddParameter("@PropertyName", Cydaria.HolebaseSI.Manager.ConfigurationPack.Model.ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName));

                using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        images.Add(
                            reader.GetGuid(0),
                            reader[1] as byte[]);
                    }
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unknown error retrieving document data from database for property : " + propertyDefinition.ToString());
                throw e;
            }

            return images;
        }

        public bool IsZip(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            var detector = MimeDetective.FileInfoExtensions.GetFileType(fileInfo);
            return detector == MimeDetective.MimeTypes.ZIP;
        }

        #endregion

        #region DOC Write First Version 


        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual async Task< byte[]> GetFileDataAsync(Document doc)
        {
            return await GetFileDataAsync(doc.Id);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public async Task<System.IO.Stream> GetFileDataStreamAsync(Guid docId)
        {
            return new MemoryStream(await GetFileDataAsync(docId));
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public virtual async Task<Stream> GetFileDataStreamAsync(Document doc)
        {
            return await GetFileDataStreamAsync(doc.Id);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docId"></param>
        public void RemoveDatabaseData(Guid docId)
        {

            DirectSQLQuery sql = new DirectSQLQuery(@"Delete FROM Documents WHERE Id = @Id");
            sql.AddParameter("@Id", docId);
            _sqlManager.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        protected virtual async Task<byte[]> GetFileDataAsync(Guid docId)
        {

            byte[] output = null;

            try
            {

                DirectSQLQuery qry = new DirectSQLQuery(@"SELECT Data FROM Documents WHERE Id = @Id");
                qry.AddParameter("@Id", docId);
                using (var reader = _sqlManager.ExecuteReader(qry))
                {

                    object returnVal = null;
                    while (reader.Read())
                    {
                        returnVal = reader[0];
                    }
                    if (returnVal == null)
                    {
                        Log.Error("Null return for document data. Id : " + docId.ToString());
                    }
                    else
                    {
                        output = returnVal as byte[];
                        if (output == null)
                        {
                            Log.Error("Error converting sql result to byte array for document id : " + docId.ToString());
                        }
                    }

                }
            }
            catch (Exception e)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unknown error retrieving document data from database for id : " + docId.ToString());
                throw e;
            }
            return output;

        }

        #endregion

        #region Protected Methods
        protected bool IsOnS3(Document doc)
        {
            if (doc.Type.HasValue)
            {
                return S3_DOC_TYPES.Contains(doc.Type.Value);
            }
            return false;
        }

        protected bool IsOnS3(Guid docId)
        {
            bool onS3 = false;
            Document doc = ServiceLocator.Manager.Document.GetDocument(docId);
            if (doc != null)
            {
                onS3 = IsOnS3(doc);
            }
            return onS3;
        }

        /// <summary>
        /// Checks if Document has 'FileName' set and if not assigns a default name.
        /// Note: pass doc by ref as need to retain the value if it is set to something new and used later on
        /// </summary>
        /// <param name="doc"></param>
        protected void DefaultFileName(ref Document doc)
        {
            if (string.IsNullOrEmpty(doc.FileName))
            {
                doc.FileName = doc.Id + doc.Extension;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Resize an image to meet a max CM width or heigh (whichever is larger)
        /// </summary>
        /// <remarks>
        /// This function resizes and/or compresses a <paramref name="image"/> to meet or fall within the size restrictions of
        /// <paramref name="maxWidthCM"/> and <paramref name="maxHeightCM"/>. If either dimention is larger or equal to the
        /// dimensions passed in, then the <paramref name="image"/> is compressed using the principals as laid out in
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms533826(v=vs.85).aspx.
        /// The larges of the two dimensions are sized to the respective largest restriction, either width or height.
        /// For example, a landscape image provided with a portrait set of restrictions, will resize the width of the
        /// image to the width restriction provided and the height of the image will be adjusted to maintain this width.
        /// The resolution of the image is taken into account when resizing.
        /// The following points should be take note of in the consuming code
        /// - <paramref name="image"/> should be disposed of after consumption.
        /// - Calling <see cref="Image.Save(string)"/> will open a new stream and keep it open until the
        /// object is disposed (although this may be resolved in later versions of the GDI+).
        /// </remarks>
        /// <param name="image">A <see cref="Image"/> to be sized and/or compressed</param>
        /// <param name="maxWidthCM">A <see cref="decimal"/> max value for the desired width</param>
        /// <param name="maxHeightCM">A <see cref="decimal"/> max value for the desired height</param>
        /// <returns>A <see cref="MemoryStream"/> holding the compressed and/or resized image</returns>
        private static MemoryStream EnsureImageMaximumSize(Image image, decimal maxWidthCM, decimal maxHeightCM)
        {
            switch (image.PixelFormat)
            {
                case PixelFormat.Indexed: // 16 color, 256 color
                case PixelFormat.Format1bppIndexed: // two color
                case PixelFormat.Format4bppIndexed: // sixteen color
                case PixelFormat.Format8bppIndexed: // 256 color image (but could be JPEG)
                    image = new Bitmap(image, image.Size);
                    break;
            }

            MemoryStream resizedImage = new MemoryStream();
            var imageFormat = ImageFormat.Jpeg.Equals(image.RawFormat) ? ImageFormat.Jpeg : ImageFormat.Png;

            // when landscape image using portrait max rectangle, swap to make the longest side of the image
            // the longest side of the max rectangle
            if (maxWidthCM < maxHeightCM && image.Width > image.Height)
            {
                decimal maxWidthCMTEMP = maxWidthCM;
                maxWidthCM = maxHeightCM;
                maxHeightCM = maxWidthCMTEMP;
            }

            decimal width = (decimal)image.HorizontalResolution;
            decimal height = (decimal)image.VerticalResolution;

            // resolution is in Pixels/Inch, convert to Pixels/Centimeter
            width /= (decimal)2.54;
            height /= (decimal)2.54;

            // contains the image size in centimeters
            width = image.Width / width;
            height = image.Height / height;

            #region Downsize Image to Max Width or Height
            if (width > maxWidthCM || height > maxHeightCM)
            {
                width = maxWidthCM / width;
                height = maxHeightCM / height;

                // we want to ensure that the final image is not larger than the max rectangle size allowed
                // so we get the resize factor which is smallest (shortest) of the two. If we used the larger, the 
                // image may be to large
                width = height = Math.Min(width, height);

                width *= image.Width;
                height *= image.Height;

                using (Bitmap compressedImage = new Bitmap((int)width, (int)height, image.PixelFormat))
                {
                    compressedImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                    Rectangle destRect = new Rectangle(new System.Drawing.Point(), compressedImage.Size);
                    Rectangle sourceRect = new Rectangle(new System.Drawing.Point(), image.Size);

                    // setup drawing "canvas" properties on the source image which will be copied/compressed
                    using (Graphics graphics = Graphics.FromImage(compressedImage))
                    {
                        graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        graphics.DrawImage(image, destRect, sourceRect, GraphicsUnit.Pixel);
                    }

                    compressedImage.Save(resizedImage, imageFormat);
                }
            }
            #endregion
            #region Use Image As-ia
            else
            {
                image.Save(resizedImage, imageFormat);
            }
            #endregion

            return resizedImage;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableAlias"></param>
        /// <param name="docType"></param>
        /// <param name="onlyActive"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        private SQLCriteria GetDocumentsCriteria(string tableAlias, DocumentType docType, bool onlyActive = false, Guid? projectId = null)
        {
            var sc = SQLCriteria.For<Document>(tableAlias);

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), sc, tableAlias, projectId);

            if (onlyActive)
            {
                sc.AddWhere(tableAlias + ".IsActive = @isActive");
                sc.Parameters.Add("@isActive", true);
            }
            
            sc.AddWhere(tableAlias + ".[Type]", docType);
            
            return sc;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="docTableAlias"></param>
        /// <param name="docObjectLinkTableAlias"></param>
        /// <param name="entityId"></param>
        /// <param name="entityType"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private SQLCriteria GetDocumentsCriteriaForEntity(string docTableAlias, string docObjectLinkTableAlias, Guid entityId, string entityType, DocumentType? type = null)
        {
            var sc = SQLCriteria.For<Document>(docTableAlias);
            sc.AddJoin("inner join SYS_DocumentObjectLink as " + docObjectLinkTableAlias + " on " + docObjectLinkTableAlias + ".Document = " + docTableAlias + ".Id");

            if (type != null)
            {
                sc.AddWhere(docTableAlias + ".[Type]", type);
            }

            sc.AddWhere(docObjectLinkTableAlias + ".ObjectId", entityId);
            sc.AddWhere(docObjectLinkTableAlias + ".EntityName", entityType);
            sc.AddWhere("(" + docTableAlias + ".sysAction is null or " + docTableAlias + ".sysAction != 'delete')");
            sc.AddWhere("(" + docObjectLinkTableAlias + ".sysAction is null or " + docObjectLinkTableAlias + ".sysAction != 'delete')");
            
            return sc;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private byte[] GetFileData(Document doc)
        {
            return Task.Run(async () => { return await GetFileDataAsync(doc); }).Result;
        }
#endregion

#region Dispose Pattern

        public void Dispose()
        {
            if (_sqlManager != null)
            {
                _sqlManager.Dispose();
                _sqlManager = null;
            }
        }

        #endregion

        #region Events

        public event ProcessFeedbackHandler ProgressFeedback;

        public enum ObjectImageType { Image, SelectedImage };
        #endregion
    }
}

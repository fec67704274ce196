using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using IO = System.IO;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import
{
    /// <summary>
    /// Handles the export of components into a configuration pack file.
    /// </summary>
    public class ComponentExportManager
    {
        #region Public Methods

        /// <summary>
        /// Saves the given configuration pack item list as an XML Doument.
        /// </summary>
        /// <param name="items">The items in the pack which have to be written to the XML file.</param>
        /// <returns>The XML file the pack items were written to.</returns>
        public IO::MemoryStream WriteIndexXML(List<ComponentIndexItem> items)
        {
            // Reads the pack currently selected in the service locator; ConfigPackId must have a
            // value, because .Value on an empty nullable throws InvalidOperationException before
            // any XML is built.
            ConfigPack pack = ServiceLocator.CPM.Manager.GetConfigPack(ServiceLocator.ConfigPackId.Value);
            XmlDocument xmlDoc = new XmlDocument();
            // The root "files" element holds pack-level details as attributes and gets one "file"
            // child per component.
            XmlNode rootNode = xmlDoc.AppendChild(xmlDoc.CreateElement("files"));

            // Add the version number
            XmlAttribute codeVersionAttribute = rootNode.OwnerDocument.CreateAttribute("CodeVersion");
            codeVersionAttribute.Value = ServiceLocator.VersionNumber.ToString();
            rootNode.Attributes.Append(codeVersionAttribute);

            // Add product code
            XmlAttribute productCodeAttribute = rootNode.OwnerDocument.CreateAttribute("ProductCode");
            productCodeAttribute.Value = ServiceLocator.ProductCode.ToString();
            rootNode.Attributes.Append(productCodeAttribute);

            // Add pack info
            XmlAttribute packNameAttribute = rootNode.OwnerDocument.CreateAttribute("ConfigPack_Name");
            // Pack name, key name, author and region are copied as they stand; a null value here
            // gives an empty attribute value rather than a missing attribute.
            packNameAttribute.Value = pack.Name;
            rootNode.Attributes.Append(packNameAttribute);

            XmlAttribute packKeyNameAttribute = rootNode.OwnerDocument.CreateAttribute("ConfigPack_KeyName");
            packKeyNameAttribute.Value = pack.KeyName;
            rootNode.Attributes.Append(packKeyNameAttribute);

            XmlAttribute packAuthorAttribute = rootNode.OwnerDocument.CreateAttribute("ConfigPack_Author");
            packAuthorAttribute.Value = pack.Author;
            rootNode.Attributes.Append(packAuthorAttribute);

            XmlAttribute packRegionAttribute = rootNode.OwnerDocument.CreateAttribute("ConfigPack_Region");
            packRegionAttribute.Value = pack.Region;
            rootNode.Attributes.Append(packRegionAttribute);

            // Create index.xml
            items = items.OrderBy(i => i.TypeCode != ConfigImportType.Data_Contract).ToList();
            // The OrderBy above sorts on a bool, and false sorts before true, so Data_Contract
            // items come first in the index; the sort is stable, so every other item keeps the
            // order it was given in.
            foreach (ComponentIndexItem item in items)
            {
                XmlNode fileNode = rootNode.AppendChild(xmlDoc.CreateElement("file"));
                XmlAttribute typeAttribute = fileNode.OwnerDocument.CreateAttribute("TypeCode");
                typeAttribute.Value = item.TypeCode.ToString();
                fileNode.Attributes.Append(typeAttribute);
                XmlAttribute fileAttribute = fileNode.OwnerDocument.CreateAttribute("FileName");
                fileAttribute.Value = item.FileName;
                fileNode.Attributes.Append(fileAttribute);
                XmlAttribute nameAttribute = fileNode.OwnerDocument.CreateAttribute("Name");
                nameAttribute.Value = item.Name;
                fileNode.Attributes.Append(nameAttribute);
                // Version and XMLMappingType are written only when present, so whatever reads the
                // index has to accept a "file" element that lacks either attribute.
                if (item.Version.HasValue)
                {
                    XmlAttribute versionAttribute = fileNode.OwnerDocument.CreateAttribute("Version");
                    versionAttribute.Value = item.Version.ToString();
                    fileNode.Attributes.Append(versionAttribute);
                }

                if (!String.IsNullOrWhiteSpace(item.XMLMappingType))
                {
                    XmlAttribute xmlMappingAttribute = fileNode.OwnerDocument.CreateAttribute("XMLMappingType");
                    xmlMappingAttribute.Value = item.XMLMappingType;
                    fileNode.Attributes.Append(xmlMappingAttribute);
                }
            }

            // The stream is rewound so the caller can read the index from the start; the caller
            // takes ownership of it and nothing here disposes it.
            IO::MemoryStream indexStream = new IO::MemoryStream();
            xmlDoc.Save(indexStream);
            indexStream.Flush();
            indexStream.Position = 0;
            return indexStream;
        }

        /// <summary>
        /// Exports documents to a file.
        /// </summary>
        /// <param name="documents">The documents to export.</param>
        /// <param name="exportFile">The file that you with to export to.</param>
        public void ExportDocuments(List<HolebaseSI.Model.Documents.Document> documents, IO::FileInfo exportFile)
        {
            Dictionary<string, IO::Stream> fileLookup = new Dictionary<string, IO::Stream>();
            List<ComponentIndexItem> indexItems = new List<ComponentIndexItem>();
            foreach (HolebaseSI.Model.Documents.Document document in documents)
            {
                ConfigImportTypeDetails importDetails = ServiceLocator.CPM.ComponentImport.AvalibleImportDetails.Find(i => i.DocumentType == document.Type);
                if (importDetails == null)
                {
                    throw new ConfigImportException(ConfigImportException.ErrorType.UnknownType, "Could not find import/export details for document type : " + document.Type);
                }
                // The archive entry name is the document name plus its extension when there is
                // one, so "Log" with extension "pdf" becomes "Log.pdf".
                string docFileName = document.Name;
                if (!String.IsNullOrEmpty(document.Extension))
                    docFileName += "." + document.Extension;
                IO::MemoryStream docStream = new IO::MemoryStream(ServiceLocator.Manager.Document.RetrieveData(document));
                // Dictionary.Add throws ArgumentException when two documents produce the same
                // entry name, so names must be unique in the list; a document that would be named
                // "index.xml" also clashes with the index added afterwards.
                fileLookup.Add(docFileName, docStream);
                // The version is fixed at 1, and the display name is the document name without its
                // extension.
                ComponentIndexItem indexItem = new ComponentIndexItem(importDetails.ImportType, docFileName, document.Name, 1);
                indexItems.Add(indexItem);
            }

            // The index is built only after every document has been resolved, so an unknown
            // document type stops the export before any archive is written.
            IO::MemoryStream indexDocumentStream = WriteIndexXML(indexItems);
            fileLookup.Add("index.xml", indexDocumentStream);

            ZipUtil zip = new ZipUtil();
            // Every entry goes into one compressed, password-protected archive at the path given;
            // the streams in the lookup are not disposed here.
            zip.ZipFiles(fileLookup, exportFile.FullName, "h0lebaseData", 9);
        }

        /// <summary>
        /// Exports report view definitions as XML streams.
        /// </summary>
        /// <param name="entities">The entities to export as report views.</param>
        public Dictionary<ComponentIndexItem, IO::MemoryStream> ExportReportViews(IEnumerable<CPMEntity> entities)
        {
            Dictionary<ComponentIndexItem, IO::MemoryStream> items = new Dictionary<ComponentIndexItem, IO::MemoryStream>();

            // Each element of the sequence is cast to EntityDefinition as the loop runs, so any
            // CPMEntity of another type throws InvalidCastException.
            foreach (EntityDefinition definition in entities)
            {
                // When the tree folder is missing, an empty document comes back and the entity is
                // skipped.
                XmlDocument reportViewXML = GenerateReportViewXML(definition);
                if (reportViewXML.DocumentElement == null)
                    continue;
                IO::MemoryStream fileStream = new IO::MemoryStream();
                reportViewXML.Save(fileStream);
                fileStream.Flush();
                fileStream.Position = 0;
                // The entry name comes from the entity name, so two entities with the same
                // EntityName make items.Add throw through a clash on the file name.
                string filename = definition.EntityName + ".xml";
                ComponentIndexItem indexItem = new ComponentIndexItem(ConfigImportType.Report_View, filename, definition.EntityName, 1);
                items.Add(indexItem, fileStream);
            }

            return items;
        }

        /// <summary>
        /// Exports report views to a given file.
        /// </summary>
        /// <param name="entities">The entities to export as report view.</param>
        /// <param name="exportFile">The file to export to.</param>
        public void ExportReportViews(List<EntityDefinition> entities, IO::FileInfo exportFile)
        {
            Dictionary<string, IO::Stream> fileLookup = new Dictionary<string, IO::Stream>();

            Dictionary<ComponentIndexItem, IO::MemoryStream> reportViewFiles = ExportReportViews(entities);

            // The index is written from the keys of the dictionary, and dictionary order is not
            // guaranteed, apart from Data_Contract items, which WriteIndexXML still puts first.
            List<ComponentIndexItem> indexItems = reportViewFiles.Keys.ToList();
            IO::MemoryStream indexFileStream = WriteIndexXML(indexItems);
            fileLookup.Add("index.xml", indexFileStream);

            foreach (var reportViewItem in reportViewFiles)
            {
                fileLookup.Add(reportViewItem.Key.FileName, reportViewItem.Value);
            }

            ZipUtil zip = new ZipUtil();
            zip.ZipFiles(fileLookup, exportFile.FullName, "h0lebaseData", 9);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Generates an XML report view definition for an entity.
        /// </summary>
        /// <param name="entity">The entity to generate for.</param>
        /// <returns>An XML file containing the report view definition.</returns>
        private XmlDocument GenerateReportViewXML(EntityDefinition entity)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Create the file node
            HierarchyTreeNodeDefinition parentFolder = ServiceLocator.CPM.Tree.GetTreeFolderForEntity(entity);
            // A missing folder is logged and skipped rather than thrown, so one broken entity does
            // not stop the rest of the export.
            if(parentFolder == null)
            {
                Log.Error("Could not find tree folder node for entity : " + entity.EntityName);
                return xmlDoc;
            }
            TreeNodeDefinition folderNodeDef = parentFolder.NodeDef;
            // Unlike the folder lookup above, this result is not null-checked, so an entity with
            // no tree node throws NullReferenceException.
            TreeNodeDefinition documentNodeDef = ServiceLocator.CPM.Tree.GetTreeNodeForEntity(entity).NodeDef;

            XmlNode fileNode = xmlDoc.AppendChild(xmlDoc.CreateElement("ReportView"));
            // The format version of the report view file is written as "1" on the root element.
            fileNode.Attributes.Append(fileNode.OwnerDocument.CreateAttribute("version")).Value = "1";

            fileNode.AppendChild(xmlDoc.CreateElement("GridHeader")).InnerText = entity.Title;
            fileNode.AppendChild(xmlDoc.CreateElement("TreeFolderName")).InnerText = folderNodeDef.Title;
            fileNode.AppendChild(xmlDoc.CreateElement("TreeNodeName")).InnerText = documentNodeDef.Title;
            fileNode.AppendChild(xmlDoc.CreateElement("ViewName")).InnerText = entity.EntityName;

            // The view SQL is stored as element text, so XmlDocument escapes characters such as <
            // and & when the file is saved.
            string viewSQL = ServiceLocator.DirectSQLManager.GetViewSQL(entity);
            fileNode.AppendChild(xmlDoc.CreateElement("Sql")).InnerText = viewSQL;

            return xmlDoc;
        }

        #endregion Private Methods
    }
}

/*
 * Reads a component archive back into the program through ZipUtil, so every index read, entry read
 * and the entity package all use the caller's one stream. Import turns index.xml into
 * ComponentIndexItem records first, then walks them in that order and routes each by its TypeCode
 * to a handler that saves through ServiceLocator managers. New objects are stamped with the
 * current configuration pack id before they are saved. Only entity import reports problems as
 * ValidationErrors. A missing entry, bad XML or an unhandled type code stops the run with a
 * ConfigImportException, and nothing here undoes the entries handled before it.
 */
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using IO = System.IO;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import
{
    /// <summary>
    /// Imports the component and configuration pack files that ComponentExportManager and
    /// CPMExportManager write: a password-protected zip whose index.xml lists each file with its
    /// TypeCode. Entity arrays go to CPMImportmanager, import/export mappings to XMLMappingCPM,
    /// report views to the database, the grids and the tree, and every other file is stored as a
    /// document of the type that AvalibleImportDetails gives for its TypeCode.
    /// </summary>
    public class ComponentImportManager
    {
        /// <summary>
        /// The pack metadata and the file list both come from this one archive entry.
        /// </summary>
        private const string INDEX_FILE_NAME = "index.xml";

        /// <summary>
        /// Every listing and unzipping call in this class passes this same password.
        /// </summary>
        private const string PASSWORD = "h0lebaseData";

        /// <summary>
        /// The kinds of component that are stored as documents.
        /// </summary>
        public List<ConfigImportTypeDetails> AvalibleImportDetails { get; } = new List<ConfigImportTypeDetails>
        {
            new ConfigImportTypeDetails(ConfigImportType.Borehole_LOG, "Borehole log template", FileType.XML_FILES, DocumentType.boreholeLog_templates, 1),
            new ConfigImportTypeDetails(ConfigImportType.Civil_Ext_Profile, "Civil profile strip template", FileType.XML_FILES, DocumentType.civil_profile_strip_template, 1),
            new ConfigImportTypeDetails(ConfigImportType.Section, "Section template", FileType.DWG_FILES, DocumentType.section_templates, 1),
            new ConfigImportTypeDetails(ConfigImportType.Site_Plan, "Site plan template", FileType.DWG_FILES, DocumentType.sitePlan_templates, 1),
            new ConfigImportTypeDetails(ConfigImportType.Excel_Report, "Excel report template", FileType.XLSX_FILES, DocumentType.excelReportTemplate, 1),
            new ConfigImportTypeDetails(ConfigImportType.TemplateStudio, "Template Studio document", FileType.HBT_FILES, DocumentType.templateStudioDocument, 1),
            new ConfigImportTypeDetails(ConfigImportType.TemplateStudioStrip, "Template Studio strip", FileType.HBT_FILES, DocumentType.templateStudioDocumentStrip, 1),
            new ConfigImportTypeDetails(ConfigImportType.MasterTemplateStrip, "Master template strip", FileType.HBT_FILES, DocumentType.MasterTemplateStrip, 1)
        };

        /// <summary>
        /// Only attributes on the root element of index.xml are read. GetAttribute returns an empty
        /// string, not null, for any attribute the root lacks, so a pack without ConfigPack_Region
        /// yields an empty region rather than an error.
        /// </summary>
        public ComponentMetaData ReadComponentMetaData(IO::Stream stream)
        {
            XmlElement root = ReadXml(stream, INDEX_FILE_NAME).DocumentElement;
            return new ComponentMetaData
            {
                CodeVersion = root.GetAttribute("CodeVersion"),
                ProductCode = root.GetAttribute("ProductCode"),
                ConfigPack_Name = root.GetAttribute("ConfigPack_Name"),
                ConfigPack_KeyName = root.GetAttribute("ConfigPack_KeyName"),
                ConfigPack_Author = root.GetAttribute("ConfigPack_Author"),
                ConfigPack_Region = root.GetAttribute("ConfigPack_Region")
            };
        }

        /// <summary>
        /// Nothing is imported here. Kinds with no entry in AvalibleImportDetails, such as
        /// Report_View, fall back to the enum name, so an entry named Soils of that kind shows as
        /// "Soils (Report_View)".
        /// </summary>
        public List<string> GetDocumentsSummary(IO::FileInfo file)
        {
            using (IO::Stream stream = OpenFile(file))
            {
                return ReadIndex(stream).Select(i => i.Name + " (" + (FindDetails(i)?.Description ?? i.TypeCode.ToString()) + ")").ToList();
            }
        }

        /// <summary>
        /// The stream stays open for the whole import and is disposed when it ends, whether the
        /// import returns or throws.
        /// </summary>
        public ValidationErrors Import(IO::FileInfo file, bool validate = true)
        {
            using (IO::Stream stream = OpenFile(file))
            {
                return Import(stream, validate);
            }
        }

        /// <summary>
        /// Files are imported in index order. The entity arrays, which the index lists first, are
        /// read together as one package. With validate false the entities are stored without the
        /// validation and ownership checks, as the program's own packs and patches are.
        /// </summary>
        public ValidationErrors Import(IO::Stream stream, bool validate = true)
        {
            ValidationErrors errors = new ValidationErrors();
            // Several entries may carry Data_Contract, but CreatePackage reads the whole stream,
            // so the first such entry imports all of them and later ones are skipped.
            bool entitiesImported = false;

            foreach (ComponentIndexItem item in ReadIndex(stream))
            {
                switch (item.TypeCode)
                {
                    case ConfigImportType.Data_Contract:
                        if (!entitiesImported)
                        {
                            CPMImportPackage package = ServiceLocator.CPM.Import.CreatePackage(stream);
                            package.DisableValidation = !validate;
                            // Only this branch adds to the returned errors. Every other kind
                            // either succeeds or throws.
                            errors.AddRange(ServiceLocator.CPM.Import.Import(package));
                            entitiesImported = true;
                        }
                        break;
                    case ConfigImportType.Import_Export_Mapping:
                        ImportXMLMapping(item, ReadXml(stream, item.FileName));
                        break;
                    case ConfigImportType.Report_View:
                        ImportReportView(ReadXml(stream, item.FileName));
                        break;
                    default:
                        ConfigImportTypeDetails details = FindDetails(item);
                        // A code that parsed in ReadIndex but has neither a case above nor an
                        // entry in AvalibleImportDetails ends the import here, after earlier
                        // entries have already been saved.
                        if (details == null)
                        {
                            throw new ConfigImportException(ConfigImportException.ErrorType.InvalidTypeCode, "No import for type code : " + item.TypeCode);
                        }
                        // Document entries are not parsed. The raw bytes go to storage unchanged,
                        // whatever their format.
                        ImportDocument(details, item, ZipUtil.UnzipFileToStream(stream, item.FileName, PASSWORD).ToArray());
                        break;
                }
            }

            return errors;
        }

        /// <summary>
        /// Returns the first entry whose ImportType matches, or null when none does.
        /// </summary>
        private ConfigImportTypeDetails FindDetails(ComponentIndexItem item)
        {
            return AvalibleImportDetails.Find(d => d.ImportType == item.TypeCode);
        }

        /// <summary>
        /// A missing file is reported as a ConfigImportException with the full path. The caller
        /// owns the returned stream and must dispose it.
        /// </summary>
        private static IO::Stream OpenFile(IO::FileInfo file)
        {
            if (!file.Exists)
            {
                throw new ConfigImportException(ConfigImportException.ErrorType.FileNotFound, "Cannot find component file : " + file.FullName);
            }
            return file.OpenRead();
        }

        private static List<ComponentIndexItem> ReadIndex(IO::Stream stream)
        {
            List<ComponentIndexItem> items = new List<ComponentIndexItem>();
            // GetElementsByTagName matches file elements at any depth under the root, in document
            // order, and that order becomes the import order.
            foreach (XmlElement file in ReadXml(stream, INDEX_FILE_NAME).DocumentElement.GetElementsByTagName("file"))
            {
                ConfigImportType typeCode;
                // The whole list is built before Import's loop starts, so one unknown or wrongly
                // cased code such as "report_view" fails the archive before anything is saved.
                if (!Enum.TryParse(file.GetAttribute("TypeCode"), out typeCode))
                {
                    throw new ConfigImportException(ConfigImportException.ErrorType.InvalidTypeCode, "Unknown type code : " + file.GetAttribute("TypeCode"));
                }
                ComponentIndexItem item = new ComponentIndexItem(typeCode, file.GetAttribute("FileName"), file.GetAttribute("Name"));
                item.XMLMappingType = file.GetAttribute("XMLMappingType");
                items.Add(item);
            }
            return items;
        }

        private static XmlDocument ReadXml(IO::Stream stream, string fileName)
        {
            // The presence check ignores case. Only an entry that is absent under every casing
            // reaches the exception.
            if (!ZipUtil.ListFiles(stream, PASSWORD).Any(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ConfigImportException(
                    fileName == INDEX_FILE_NAME ? ConfigImportException.ErrorType.IndexXMLNotFound : ConfigImportException.ErrorType.FileNotFound,
                    "The component file holds no " + fileName);
            }

            // With XmlResolver null, Load fetches no external DTDs or entities that the entry
            // refers to.
            XmlDocument document = new XmlDocument { XmlResolver = null };
            using (IO::MemoryStream data = ZipUtil.UnzipFileToStream(stream, fileName, PASSWORD))
            {
                // XmlDocument.Load reads from the current position, so the stream is rewound
                // before parsing.
                data.Position = 0;
                try
                {
                    document.Load(data);
                }
                catch (XmlException ex)
                {
                    throw new ConfigImportException(ConfigImportException.ErrorType.InvalidXML, "Cannot read " + fileName, ex);
                }
            }
            return document;
        }

        private static void ImportXMLMapping(ComponentIndexItem item, XmlDocument xml)
        {
            // Enum.Parse throws ArgumentException when XMLMappingType is empty or not a member
            // name, so a mapping entry without that attribute stops the import.
            XMLMappingType type = (XMLMappingType)Enum.Parse(typeof(XMLMappingType), item.XMLMappingType);
            XMLMappingDefinition mappingDefinition = ServiceLocator.CPM.XMLMapping.GetMapping(item.Name, type);
            // An existing mapping of the same name and type is overwritten and keeps its own pack
            // id. Only a new one is stamped with the current pack.
            if (mappingDefinition == null)
            {
                mappingDefinition = new XMLMappingDefinition { Name = item.Name, Type = type };
                ServiceLocator.CPM.Manager.SetConfigPackId(mappingDefinition);
            }
            ServiceLocator.CPM.XMLMapping.Save(mappingDefinition, xml);
        }

        /// <summary>
        /// The view is created from the SQL in the file, then a view grid on it adds the view's
        /// group to the model, and the group is put in the tree folder named in the file.
        /// </summary>
        private static void ImportReportView(XmlDocument xml)
        {
            XmlElement reportView = xml.DocumentElement;
            string viewName = reportView["ViewName"].InnerText;

            // Dropping the view first lets the same pack be imported again with the same view
            // name.
            ServiceLocator.DirectSQLManager.DeleteView(viewName);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery("CREATE VIEW [" + viewName + "] AS " + reportView["Sql"].InnerText);

            ViewGridDefinition viewGridDefinition = new ViewGridDefinition
            {
                Name = reportView["GridHeader"].InnerText,
                ViewName = viewName,
                EntityName = viewName
            };
            ServiceLocator.CPM.Manager.SetConfigPackId(viewGridDefinition);
            // The grid is saved before GetEntity because saving it is what puts the view's entity
            // into the model.
            ServiceLocator.CPM.Grid.Save(viewGridDefinition);

            EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(viewName);
            // If no report folder has the name from the file, the parameterless overload supplies
            // the default report folder.
            TreeNodeDefinition folder = ServiceLocator.CPM.Tree.GetReportFolderNode(reportView["TreeFolderName"].InnerText) ?? ServiceLocator.CPM.Tree.GetReportFolderNode();
            ServiceLocator.CPM.Tree.SetTreeNodeForEntity(folder, entity, viewGridDefinition.Name);

            // The node is read back after SetTreeNodeForEntity so its title can change from the
            // grid name to TreeNodeName. UpdateTreeNodeDefinition then stores that change.
            TreeNodeDefinition node = ServiceLocator.CPM.Tree.GetTreeNodeForEntity(entity).NodeDef;
            node.Title = reportView["TreeNodeName"].InnerText;
            ServiceLocator.CPM.Tree.UpdateTreeNodeDefinition(node);
        }

        /// <summary>
        /// A document of the same name and type is replaced.
        /// </summary>
        private static void ImportDocument(ConfigImportTypeDetails details, ComponentIndexItem item, byte[] data)
        {
            // Lookup uses name and document type together, so two kinds that share a name stay
            // separate documents.
            Document document = ServiceLocator.Manager.Document.GetDocument(item.Name, details.DocumentType)
                ?? new Document { Name = item.Name, Type = details.DocumentType };
            document.FileName = item.FileName;
            // GetExtension returns only the last extension, so "log.v2.xml" gives "xml", and a
            // name with no dot gives an empty Extension.
            document.Extension = IO::Path.GetExtension(item.FileName).TrimStart('.');
            // Unlike a mapping, a replaced document is stamped with the current pack id too.
            ServiceLocator.CPM.Manager.SetConfigPackId(document);
            // Waiting stores each document before the next index entry is handled. A failed save
            // surfaces here wrapped in an AggregateException.
            ServiceLocator.Manager.Document.SaveDocumentAsync(document, data).Wait();
        }
    }
}

/*
 * Builds a zipped configuration-pack export and reports its progress. ExportPack collects export
 * items from many CPM and document services into one type-keyed dictionary, swaps
 * XMLMappingDefinition for XMLMappingComplete, adds upgrade history as a separate set, and passes
 * both to ExportCPMItems. ExportCPMItems uses the ProcessExport overloads to turn each type's list
 * into a MemoryStream keyed by a ComponentIndexItem. ZipStreams then writes those streams and an
 * index.xml into the archive, and the raw bytes of each Document entry are appended to that same
 * archive afterwards. Progress goes out through ProgressChanged as one 0–100 figure, which
 * SendFeedback spreads over three stages: gathering, serialising and compressing.
 */
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.DataContract;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Upgrade;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import
{
    public class CPMExportManager
    {
        /// <summary>
        /// Number of equal progress stages, so each stage is worth about 33.3 percent. Callers pass
        /// stage numbers 1, 2 and 3 to SendFeedback.
        /// </summary>
        private int _totalProgressSteps = 3;

        /// <summary>
        /// Raised with a single overall percentage and a status message. Nothing is raised when
        /// there are no subscribers.
        /// </summary>
        public event ProcessFeedbackHandler ProgressChanged;

        /// <summary>
        /// Either dictionary may be null, and that side then adds no streams. Duplicate entities in
        /// itemsToExport are removed by ProcessExport, but those in otherItems are not.
        /// </summary>
        public void ExportCPMItems(FileInfo exportFile,
            Dictionary<Type, List<CPMEntity>> itemsToExport, Dictionary<Type, List<Entity>> otherItems = null)
        {
            // These start empty so the Union below still works when one or both inputs are null.
            Dictionary<ComponentIndexItem, MemoryStream> cpmEntityStreams = new Dictionary<ComponentIndexItem, MemoryStream>();
            Dictionary<ComponentIndexItem, MemoryStream> otherEntityStreams = new Dictionary<ComponentIndexItem, MemoryStream>();

            if (itemsToExport != null)
            {
                cpmEntityStreams = ProcessExport(itemsToExport);
            }

            if (otherItems != null)
            {
                otherEntityStreams = ProcessExport(otherItems);
            }

            //Merge streams
            Dictionary<ComponentIndexItem, MemoryStream> finalStreams = cpmEntityStreams.Union(otherEntityStreams).ToDictionary(k => k.Key, v => v.Value);

            // Zip
            SendFeedback("Compressing output", 3, _totalProgressSteps, 1);

            // The zip file is created in this folder, so the folder must exist before ZipStreams
            // runs.
            if (!exportFile.Directory.Exists)
            {
                Directory.CreateDirectory(exportFile.Directory.FullName);
            }

            // This writes the archive first; the document loop below then adds entries to the
            // existing file, so the order of these steps must stay.
            ZipStreams(exportFile, finalStreams);

            // Raw document contents are stored in addition to their serialised descriptors. Only
            // lists under the exact key typeof(Document) are included. In ExportPack that list
            // starts empty and holds only what the merges later put under that key.
            if (itemsToExport != null && itemsToExport.ContainsKey(typeof(Document)))
            {
                ZipUtil util = new ZipUtil();

                var count = 1;
                // Each entity's bytes are fetched from the document manager and stored under its
                // KeyId. The call passes the same "h0lebaseData" argument that ZipStreams passes
                // to ZipFiles.
                foreach (CPMEntity nextEntity in itemsToExport[typeof(Document)])
                {
                    Document doc = nextEntity as Document;
                    MemoryStream documentData = new MemoryStream(ServiceLocator.Manager.Document.RetrieveData(doc));
                    ZipUtil.AddFileToZip(exportFile.FullName, documentData, doc.KeyId.ToString(), "h0lebaseData");
                    // The stream has already been written into the archive by this point, so it
                    // can be closed.
                    documentData.Close();

                    // Progress within stage 3. For example, document 2 of 4 gives 50 percent of
                    // the stage, which is 66.67 + 16.67, reported as 83.
                    SendFeedback("Compressing output", 3, _totalProgressSteps, count, itemsToExport[typeof(Document)].Count);
                    count++;
                }
            }
        }

        /// <summary>
        /// Exports the whole configuration pack. The stage 1 progress values passed below (0, 28,
        /// 38 … 87) are fixed percentages of that stage, not measured work.
        /// </summary>
        public void ExportPack(FileInfo exportFile)
        {
            Dictionary<Type, List<CPMEntity>> itemsToExport = new Dictionary<Type, List<CPMEntity>>();
            Dictionary<Type, List<Entity>> otherItems = new Dictionary<Type, List<Entity>>();

            SendFeedback("Exporting Model", 1, _totalProgressSteps, 0);
            Dictionary<Type, List<CPMEntity>> exportItems = ServiceLocator.CPM.Model.GetExportItems();
            SendFeedback("Exporting QuickLists", 1, _totalProgressSteps, 28);
            Dictionary<Type, List<CPMEntity>> lists = ServiceLocator.CPM.QuickList.GetExportItems();
            Dictionary<Type, List<CPMEntity>> triggers = ServiceLocator.CPM.TriggerSet.GetExportItems();
            SendFeedback("Exporting PickList Sets", 1, _totalProgressSteps, 38);
            Dictionary<Type, List<CPMEntity>> pickListSets = ServiceLocator.CPM.PickListSet.GetExportItems(new HolebaseSI.Model.ConfigurationPack.PickListGroup.PickListSetDefinition[0]);
            SendFeedback("Exporting Expressions", 1, _totalProgressSteps, 42);
            Dictionary<Type, List<CPMEntity>> expressions = ServiceLocator.CPM.ExpressionLibrary.GetExportItems();
            Dictionary<Type, List<CPMEntity>> symbols = ServiceLocator.CPM.VectorSymbols.GetExportItems();
            SendFeedback("Exporting Data Entry", 1, _totalProgressSteps, 56);
            Dictionary<Type, List<CPMEntity>> dataEntry = ServiceLocator.CPM.DataEntry.GetExportItems();
            SendFeedback("Exporting Civic Ext Hatchs / Styles", 1, _totalProgressSteps, 65);
            Dictionary<Type, List<CPMEntity>> styleGroups = ServiceLocator.CPM.CivilStyles.GetStyleGroupExportItems();
            Dictionary<Type, List<CPMEntity>> hatches = ServiceLocator.CPM.CivilStyles.GetHatchExportItems();
            SendFeedback("Exporting Report Views", 1, _totalProgressSteps, 70);
            IList<EntityDefinition> views = ServiceLocator.CPM.Model.GetAllViewEntities();
            // Report view definitions and an empty Document list are added here, while the
            // dictionary is still empty, so these Add calls cannot hit an existing key. The merges
            // below then run on top of them.
            itemsToExport.Add(typeof(ReportViewDefinition), new List<CPMEntity>());
            itemsToExport[typeof(ReportViewDefinition)].AddRange(views);
            itemsToExport.Add(typeof(Document), new List<CPMEntity>());
            SendFeedback("Exporting Master Templates", 1, _totalProgressSteps, 75);
            Dictionary<Type, List<CPMEntity>> masterTemplate = ServiceLocator.CPM.MasterTemplate.GetExportItems();
            SendFeedback("Exporting Graph Series Styles", 1, _totalProgressSteps, 77);
            Dictionary<Type, List<CPMEntity>> graphSeriesStyles = ServiceLocator.CPM.Reporting.GetExportItems(new HolebaseSI.Model.ConfigurationPack.Reporting.Graphing.GraphSeriesStyleDefinition[0]);
            SendFeedback("Exporting Plugins", 1, _totalProgressSteps, 84);
            Dictionary<Type, List<CPMEntity>> plugin = ServiceLocator.CPM.Plugin.GetExportItems();
            SendFeedback("Exporting Logs", 1, _totalProgressSteps, 87);
            Dictionary<Type, List<CPMEntity>> logs = ServiceLocator.Manager.Document.GetExportItems(DocumentType.LogSearchExpression);
            Dictionary<Type, List<CPMEntity>> logpicks = ServiceLocator.Manager.Document.GetExportItems(DocumentType.LogPickList);
            Dictionary<Type, List<CPMEntity>> logpicksets = ServiceLocator.Manager.Document.GetExportItems(DocumentType.LogPickListSet);
            Dictionary<Type, List<CPMEntity>> droppedLogSessions = ServiceLocator.Manager.Document.GetExportItems(DocumentType.DroppedLogSession);
            Dictionary<Type, List<CPMEntity>> logLists = ServiceLocator.Manager.Document.GetExportItems(DocumentType.LogList);
            Dictionary<Type, List<CPMEntity>> reports = ServiceLocator.Manager.Document.GetExportItems(DocumentType.boreholeLog_templates);
            Dictionary<Type, List<CPMEntity>> publishDescriptors = ServiceLocator.Manager.Document.GetExportItems(DocumentType.PublishDescriptor);
            Dictionary<Type, List<CPMEntity>> mapTools = ServiceLocator.Manager.Document.GetExportItems(DocumentType.MapTool);
            Dictionary<Type, List<CPMEntity>> clients = ServiceLocator.Manager.Document.GetExportItems(DocumentType.CustomClient);
            Dictionary<Type, List<CPMEntity>> logProfiles = ServiceLocator.CPM.LogReportProfiles.GetExportItems();
            Dictionary<Type, List<CPMEntity>> civicLayers = ServiceLocator.CPM.CivilLayers.GetExportItems();
            Dictionary<Type, List<CPMEntity>> geologyStyleSets = ServiceLocator.CPM.Geology.GetExportItems(new HolebaseSI.Model.ConfigurationPack.Geology.GeologyLineStyleDefinition[0]);

            // Each service's result is folded into itemsToExport by
            // CPMImportFunctions.MergeExportDictionaries. Repeated entities are removed later by
            // CPMImportFunctions.Distinct in ProcessExport.
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, exportItems);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, triggers);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, lists);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, expressions);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, symbols);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, dataEntry);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, logProfiles);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, civicLayers);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, styleGroups);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, hatches);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, graphSeriesStyles);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, plugin);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, pickListSets);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, masterTemplate);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, logs);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, logpicks);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, logpicksets);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, droppedLogSessions);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, logLists);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, reports);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, publishDescriptors);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, mapTools);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, clients);
            CPMImportFunctions.MergeExportDictionaries(itemsToExport, geologyStyleSets);

            // This is removed for the moment as XMLMappingComplete is used instead
            if (itemsToExport.ContainsKey(typeof(XMLMappingDefinition)))
            {
                itemsToExport.Remove(typeof(XMLMappingDefinition));
            }

            // Add needs XMLMappingComplete to be absent at this point. Its list comes straight
            // from the XMLMapping service rather than from the merges above.
            itemsToExport.Add(typeof(XMLMappingComplete), new List<CPMEntity>());
            itemsToExport[typeof(XMLMappingComplete)].AddRange(ServiceLocator.CPM.XMLMapping.GetExport());

            // Upgrade history is plain Entity data, so it goes into otherItems. It is serialised
            // through the Entity overload of ProcessExport, which skips Distinct and sends no
            // progress.
            List<UpgradeHistory> history = ServiceLocator.Manager.UpgradeConfigPack.GetAllHistory();
            otherItems.Add(typeof(UpgradeHistory), new List<Entity>());
            otherItems[typeof(UpgradeHistory)].AddRange(history);

            ExportCPMItems(exportFile, itemsToExport, otherItems);
        }

        /// <summary>
        /// Writes one data-contract XML stream per type key, named after the type, for example
        /// "UpgradeHistory.xml". The key type is passed as a known type so the serialiser can write
        /// the list's elements. Every index item gets version 1.
        /// </summary>
        private Dictionary<HolebaseSI.Model.ConfigurationPack.Import.ComponentIndexItem, MemoryStream> ProcessExport(Dictionary<Type, List<Entity>> items)
        {
            Dictionary<HolebaseSI.Model.ConfigurationPack.Import.ComponentIndexItem, MemoryStream> streams = new Dictionary<HolebaseSI.Model.ConfigurationPack.Import.ComponentIndexItem, MemoryStream>();

            foreach (Type nextKey in items.Keys)
            {
                MemoryStream descriptorData = DataContractSerialisation.StringToStream(DataContractSerialisation.WriteObjectToString(items[nextKey], new Type[] { nextKey }));

                ComponentIndexItem indexItem = new ComponentIndexItem(ConfigImportType.Data_Contract, nextKey.Name + ".xml", nextKey.Name, 1);

                streams.Add(indexItem, descriptorData);
            }

            return streams;
        }

        /// <summary>
        /// Removes duplicates, then builds streams in one of three ways by key type. It reports
        /// stage 2 progress once per key.
        /// </summary>
        private Dictionary<HolebaseSI.Model.ConfigurationPack.Import.ComponentIndexItem, MemoryStream> ProcessExport(Dictionary<Type, List<CPMEntity>> items)
        {
            items = CPMImportFunctions.Distinct(items);

            Dictionary<HolebaseSI.Model.ConfigurationPack.Import.ComponentIndexItem, MemoryStream> streams = new Dictionary<HolebaseSI.Model.ConfigurationPack.Import.ComponentIndexItem, MemoryStream>();

            string status = "Generating HBP";
            SendFeedback(status, 2, _totalProgressSteps, 0);

            var count = 1;
            foreach (Type nextKey in items.Keys)
            {
                // Report views are written by ComponentExport.ExportReportViews, which can return
                // several index items and streams for one key.
                if (nextKey == typeof(ReportViewDefinition))
                {
                    foreach (KeyValuePair<ComponentIndexItem, MemoryStream> entry in ServiceLocator.CPM.ComponentExport.ExportReportViews(items[nextKey]))
                    {
                        streams.Add(entry.Key, entry.Value);
                    }
                }
                else if (nextKey == typeof(XMLMappingComplete))
                {
                    // Each mapping gets its own entry named "<Type>_<Name>.xml" and carries its
                    // mapping type in the index. Entries that are not XMLMappingComplete are
                    // skipped.
                    foreach (var mapping in items[nextKey])
                    {
                        XMLMappingComplete xmlMappingDefinition = mapping as XMLMappingComplete;
                        if (xmlMappingDefinition != null)
                        {
                            ComponentIndexItem indexItem = new ComponentIndexItem(ConfigImportType.Import_Export_Mapping, xmlMappingDefinition.Type + "_" + xmlMappingDefinition.Name + ".xml", xmlMappingDefinition.Name);
                            indexItem.XMLMappingType = xmlMappingDefinition.Type.ToString();
                            indexItem.Version = 1;

                            MemoryStream stream = new MemoryStream();
                            xmlMappingDefinition.XML.Save(stream);
                            stream.Flush();
                            // The position is rewound so the zip reads the saved XML from the
                            // start rather than from the end of the stream.
                            stream.Position = 0;

                            streams.Add(indexItem, stream);
                        }
                    }
                }
                else
                {
                    MemoryStream descriptorData = DataContractSerialisation.StringToStream(DataContractSerialisation.WriteObjectToString(items[nextKey], new Type[] { nextKey }));

                    ComponentIndexItem indexItem = new ComponentIndexItem(ConfigImportType.Data_Contract, nextKey.Name + ".xml", nextKey.Name, 1);

                    streams.Add(indexItem, descriptorData);
                }
                // Stage 2 progress counts type keys. For example, after key 2 of 5 the stage is 40
                // percent, giving 33.33 + 13.33, reported as 47.
                SendFeedback(status, 2, _totalProgressSteps, count, items.Keys.Count);
                count++;
            }
            return streams;
        }

        /// <summary>
        /// Reports a plain percentage of completed over total, with no stage weighting. A total of
        /// zero gives a non-finite double, which Convert.ToInt32 rejects with an OverflowException.
        /// </summary>
        public void UpdateProgress(string message, int completed, int total)
        {
            if (ProgressChanged != null)
            {
                double perecent = (Convert.ToDouble(completed) / Convert.ToDouble(total)) * 100;
                ProgressChanged(this, new PrcoessEventArgs(message, Convert.ToInt32(perecent)));
            }
        }

        /// <summary>
        /// Maps progress within one stage onto the overall 0–100 scale. With 3 stages, stage 1 at
        /// 28 of 100 gives stageProgress 28 × 0.333 = 9.33 plus 0 for earlier stages, reported as
        /// 9. Stage 3 at 1 of 100 gives 0.33 + 66.67, reported as 67. stageProgress is rounded to a
        /// whole number before it is weighted.
        /// </summary>
        private void SendFeedback(string message, int stageNo, int totalStages, int complete, int total = 100)
        {
            int stageProgress = Convert.ToInt32((Convert.ToDouble(complete) / Convert.ToDouble(total)) * 100);
            double stageValue = ((double)1 / Convert.ToDouble(totalStages));
            double overallStageValue = Convert.ToDouble(stageProgress) * stageValue;
            double previousStageValue = (stageValue * 100) * (stageNo - 1);

            var overallStage = previousStageValue + overallStageValue;

            if (ProgressChanged != null)
            {
                ProgressChanged(this, new PrcoessEventArgs(message, Convert.ToInt32(overallStage)));
            }
        }

        /// <summary>
        /// Each index item's FileName becomes its entry name in the archive, so two items with the
        /// same file name make Dictionary.Add throw. The index is built from every
        /// ComponentIndexItem, which lets an importer find each entry.
        /// </summary>
        private void ZipStreams(FileInfo outputFile, Dictionary<ComponentIndexItem, MemoryStream> streams)
        {
            Dictionary<string, Stream> outputStreams = new Dictionary<string, Stream>();

            foreach (KeyValuePair<ComponentIndexItem, MemoryStream> nextEntry in streams)
            {
                string fileName = nextEntry.Key.FileName;
                outputStreams.Add(fileName, nextEntry.Value);
            }

            // Create and add index file
            MemoryStream index = ServiceLocator.CPM.ComponentExport.WriteIndexXML(streams.Keys.ToList());
            // The index is added as a normal entry named "index.xml" alongside the component
            // files.
            outputStreams.Add("index.xml", index);

            ZipUtil utils = new ZipUtil();
            // Writes all streams to the output path in one call. The "h0lebaseData" argument here
            // matches the one used when documents are appended later.
            utils.ZipFiles(outputStreams, outputFile.FullName, "h0lebaseData", 5);
        }
    }
}

/*
 * Imports the files embedded as manifest resources in the start-up assembly into the document
 * store, reporting progress over the 80–100 range. Pick-list image resources are parsed by their
 * dotted name segments into a property and a value or group from the given config pack, then saved
 * and linked to that pick-list item or group. Every other resource is matched against the static
 * catalogue of name segments, and each match becomes a document of the mapped type. An empty
 * replaceDocType means a full initial load. A non-empty replaceDocType skips pick-list images and
 * refreshes only the listed catalogue types, overwriting existing documents where they are found.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Cydaria.HolebaseSI.Manager.Project
{
    public class ResourceReader
    {
        /// <summary>
        /// Maps a name segment, searched for between dots, to the document type its resources
        /// become. It is filled once by the static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<String, DocumentType> _catalogue = new Dictionary<string, DocumentType>();

        static ResourceReader()
        {
            _catalogue.Add("BoreholeLogs", DocumentType.boreholeLog_images);
            // Keys may span more than one segment. A resource whose name contains several keys is
            // saved once per matching key.
            _catalogue.Add("BoreholeLogTemplates.Boreholes", DocumentType.boreholeLog_templates);
            _catalogue.Add("BoreholeLogTemplates.Sections", DocumentType.section_templates);
            _catalogue.Add("BoreholeLogTemplates.SitePlans", DocumentType.sitePlan_templates);
            _catalogue.Add("TemplateImages", DocumentType.template_images);
            _catalogue.Add("System", DocumentType.system);
        }

        public static void ReadResources(Guid? configPackId, Guid? projectId = null, params DocumentType[] replaceDocType)
        {
            // Resources come from whichever assembly defines the type of StartUpDataDummyClass.
            Assembly assembly = Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType());
            string[] resourcesNameStr = assembly.GetManifestResourceNames();

            int fileIndex=0;
            foreach (string resourceName in resourcesNameStr)
            {
               
                // Computed before incrementing, so the first resource reports 80. For example,
                // with 40 resources, index 10 gives 20/40*10 = 5, which reports 85. The value
                // never reaches 100 inside the loop. An empty resource list runs no iterations and
                // performs no division.
                double progressPercent = (20.0 / resourcesNameStr.Length) * fileIndex;
                fileIndex++;
                ServiceLocator.Manager.Project.SetExternalProgress(80 + Convert.ToInt32(progressPercent));

                // The continue at the end of this branch means pick-list images never reach the
                // catalogue loop, whether or not they were imported.
                if (resourceName.Contains(".PickListImages.") || resourceName.Contains(".PickListImagesSelected."))
                {
                    if (replaceDocType.Length == 0)
                    {
                        DocumentType type = DocumentType.mapImages;
                        if (resourceName.Contains(".PickListImagesSelected."))
                        {
                            type = DocumentType.mapImagesSelected;
                        }
                        // Expected layouts are "….PickListImages.Entity.Property.Value.ext" and
                        // "….PickListImages.Entity.Property.ext". For
                        // "X.PickListImages.Soil.Colour.Red.png", startIndex is 1 and the count is
                        // 6, which equals 1+5, so the value is Red and the extension png.
                        // "X.PickListImages.Soil.Colour.png" has 5 segments instead, so it becomes
                        // a group image named Colour.
                        List<string> fileSegments = resourceName.Split('.').ToList();
                        // Matching whole segments means a Selected resource does not match
                        // "PickListImages", so the second lookup finds it.
                        int startIndex = fileSegments.FindIndex(f => f == "PickListImages");
                        if (startIndex == -1)
                            startIndex = fileSegments.FindIndex(f => f == "PickListImagesSelected");

                        string propertyEntity = fileSegments[startIndex + 1];
                        string propertyDefinition = fileSegments[startIndex + 2];
                        string pickListOrGroup;
                        string fileExtension;
                        bool isGroup = false;
                        if (fileSegments.Count == startIndex + 5)
                        {
                            pickListOrGroup = fileSegments[startIndex + 3];
                            fileExtension = fileSegments[startIndex + 4];
                        }
                        else
                        {
                            pickListOrGroup = propertyDefinition;
                            fileExtension = fileSegments[startIndex + 3];
                            isGroup = true;
                        }

                        // The config pack is only required once a pick-list resource is actually
                        // processed; other resources accept a null id.
                        if (!configPackId.HasValue)
                            throw new Common.Exceptions.HBBaseException("Config pack Id cannot be null when setting init startup resources");

                        // A missing property, or one that is not a pick list, is logged and the
                        // resource is skipped without saving anything.
                        var pd = ServiceLocator.CPM.Model.GetProperty(propertyEntity, propertyDefinition, configPackId.Value ); ;
                        if(pd==null)
                        {
                            Log.Error("Could not find property defintion : " + propertyEntity + " - " + propertyDefinition + ", so could not attached document : " + pickListOrGroup + fileExtension);
                            continue;
                        }
                        if(pd.Type!=DataType.PickList)
                        {
                            Log.Error("Cannot link to image - Property defintion : " + propertyEntity + " - " + propertyDefinition + " is type : " + pd.Type + " and not of type picklist");
                            continue;

                        }

                        Guid? itemId = null;
                        string plgKey = null;
                        // Group images link to the property's group definition id. Value images
                        // link to the id of the pick-list entry whose value matches the segment.
                        // The key string tells LinkDocument which kind of item the id refers to.
                        if (isGroup)
                        {
                            var groupDef = ServiceLocator.CPM.PickList.GetGroupDefinition(pd);
                            if (groupDef == null)
                            {
                                Log.Error( "Unable to find picklist group for property : " + pd);
                                continue;
                            }
                            plgKey = "PickListGroupDefinition";
                            itemId = groupDef.Id;
                        }
                        else
                        {
                            itemId = ServiceLocator.CPM.PickList.GetPickListIDFromValue(pd, pickListOrGroup);
                            plgKey = "PickList";
                            if (!itemId.HasValue)
                            {
                                Log.Error("Unable to link image as value : " + pickListOrGroup + " does not exist in picklist for property " + propertyEntity + " - " + propertyDefinition);
                                continue;
                            }
                        }


                        Document doc = new Document
                        {
                            Type = type,
                            Name = pickListOrGroup,
                            FileName = pickListOrGroup + "." + fileExtension,
                            Extension = fileExtension,
                            uui_Project = projectId,
                            uui_ConfigPack = configPackId
                        };

                        // The bytes are read and saved only when the stream is an
                        // UnmanagedMemoryStream.
                        using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                        {
                            if (stream is UnmanagedMemoryStream unStream)
                            {
                                byte[] bytes = new byte[unStream.Length];
                                unStream.Read(bytes, 0, System.Convert.ToInt32(unStream.Length));
                                // Wait blocks until the save finishes, so the link below is made
                                // after the document has been stored.
                                ServiceLocator.Manager.Document.SaveDocumentAsync(doc, bytes).Wait();
                            }
                        }

                        // itemId is guaranteed non-null here, because each branch above either
                        // sets it or skips the resource.
                        ServiceLocator.Manager.Document.LinkDocument(itemId.Value, plgKey, doc); 
                    }
                    continue;
                }

                foreach (var r in _catalogue)
                {
                    // In replace mode, only catalogue entries whose type is listed are considered.
                    if (replaceDocType.Length == 0 || replaceDocType.Contains(r.Value))
                    {
                        if (resourceName.Contains("." + r.Key + "."))
                        {
                            // The file name is the second-to-last segment and the extension is the
                            // last, so "A.System.logo.png" gives logo and png. Any dots inside the
                            // original file name are lost to the earlier segments.
                            var names = resourceName.Split('.');
                            string filename = names[names.Length - 2];
                            string extension = names[names.Length - 1];
                            Document doc = null;
                            // Replacement looks up the existing document by name, type and project
                            // so that its content is overwritten. A new document is created when
                            // none is found, and always during a full load.
                            if (replaceDocType.Length > 0)
                            {
                                doc = ServiceLocator.Manager.Document.GetDocument( filename, r.Value,projectId);
                            }

                            if (doc == null)
                            {
                                doc = new Document()
                                {
                                    Type = r.Value,
                                    Name = filename,
                                    Extension = extension,
                                    FileName = filename + "." + extension,
                                    uui_Project = projectId,
                                    uui_ConfigPack = configPackId
                                };
                            }
                            // Same stream handling as for pick-list images, but no link is made
                            // afterwards.
                            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                            {
                                if (stream is UnmanagedMemoryStream unStream)
                                {
                                    byte[] bytes = new byte[unStream.Length];
                                    unStream.Read(bytes, 0, System.Convert.ToInt32(unStream.Length));
                                    ServiceLocator.Manager.Document.SaveDocumentAsync(doc, bytes).Wait();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

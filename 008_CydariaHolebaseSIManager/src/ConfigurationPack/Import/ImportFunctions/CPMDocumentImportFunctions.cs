/*
 * Brings documents and their links from a configuration pack into the system. ImportDocuments runs
 * two passes: first each Document item is checked against the zip entries under "h0lebaseData" and
 * validated through CPMImportFunctions.SetupAndValidate, together with any database document of
 * the same name and type; then each item flagged IsSuccessfullyValidated has its content unzipped
 * and saved. ImportDocumentLinks and ImportDocumentPropertyLinks resolve link items through
 * package.IdHistoryLookup, and throw ConfigImportException when a referenced document id is not
 * found there. Every method gathers item errors into one ValidationErrors that it returns.
 */
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMDocumentImportFunctions
    {
        public static ValidationErrors ImportDocuments(CPMImportPackage package)
        {
            ValidationErrors errors = new ValidationErrors();

            // Validate and link any documents already present in the system
            var listOfZipEntries = ZipUtil.ListFiles(package.PackageData, "h0lebaseData");

            // Each document's content is stored as a zip entry named by its KeyId string, so that
            // name is what the listing is searched for below.
            foreach (var Item in package.Items.Where(i => i.ItemType.CLRType == typeof(Document)))
            {   
                var importItemErrors = new ValidationErrors();
                Document importDocument = (Document)Item.Item;

                // Get the equivalent document on the Holebase SI database if exists
                Document dbDoc = ServiceLocator.Manager.Document.GetDocument(importDocument.Name, importDocument.Type, null, null);

                // Check there is a data file associated with the zip file
                if(!listOfZipEntries.Contains(importDocument.KeyId.ToString()))
                {
                    importItemErrors.Add(new ValidationError("Could not find document : " + importDocument.Name + ", in the package"));
                }
              
                // A missing data file yields this single error and skips SetupAndValidate for the
                // item.
                if(!importItemErrors.HasValidationErrors)
                {
                    // dbDoc is handed over with an insert validator and an update validator;
                    // SetupAndValidate decides which one applies, and its result replaces the
                    // item's error list.
                    importItemErrors = CPMImportFunctions.SetupAndValidate(package, Item, dbDoc, () => { return ServiceLocator.Manager.Document.ValidateDocumentForInsert(importDocument); }, () => { return ServiceLocator.Manager.Document.ValidateDocumentForUpdate(importDocument); });                
                }
                errors.AddRange(importItemErrors);
            }

            // import and link documents
            foreach (var Item in package.Items.Where(i => i.ItemType.CLRType == typeof(Document) && i.IsSuccessfullyValidated))
            {
                Document importDocument = (Document)Item.Item;
                // Read the document content from the package
                var ms = ZipUtil.UnzipFileToStream(package.PackageData, importDocument.KeyId.ToString(), "h0lebaseData");
                // Rewinds the unzipped stream to the start before its bytes are taken.
                ms.Position = 0;
                ms.Flush();
                
                try
                {
                    // The insert and update delegates make the same SaveDocumentAsync call and
                    // block on Wait, so either path writes the full content.
                    CPMImportFunctions.Import(package, Item, () => { ServiceLocator.Manager.Document.SaveDocumentAsync(importDocument, ms.ToArray()).Wait(); }, () => { ServiceLocator.Manager.Document.SaveDocumentAsync(importDocument, ms.ToArray()).Wait(); });
                }
                catch (HBValidationFailedException vex)
                {
                    // Each error is prefixed with the document type, for example message M on a
                    // document of type T becomes "Document - T : M", before it joins the returned
                    // list; other exception types propagate to the caller.
                    foreach (ValidationError error in vex.ValidationErrors)
                    {
                        error.Message = "Document - " + importDocument.Type.ToString() + " : " + error.Message;
                        errors.Add(error);
                    }
                }
            }

            return errors;
        }

        public static ValidationErrors ImportDocumentLinks(CPMImportPackage package)
        {
            ValidationErrors errors = new ValidationErrors();

            foreach (CPMImportPackageItem Item in package.Items.Where(i => i.ItemType.CLRType == typeof(DocumentObjectLink)))
            {
                ValidationErrors importItemErrors = new ValidationErrors();

                DocumentObjectLink docLink = (DocumentObjectLink)Item.Item;

                // A link missing its document id or its object id is only logged and skipped, and
                // it adds no validation error.
                if (!docLink.uui_document.HasValue)
                {
                    Log.Warning("Document link has a null document ID");
                }
                else if (!docLink.ObjectId.HasValue)
                {
                    Log.Warning("Document link has a null object ID");
                }
                else
                {
                    // A reference that is not in IdHistoryLookup aborts the whole method with
                    // ConfigImportException rather than producing a per-item error.
                    if (!package.IdHistoryLookup.ContainsKey(docLink.uui_document.Value))
                    {
                        throw new ConfigImportException(ConfigImportException.ErrorType.InvalidXML,
                            "Document link references document with id : " + docLink.uui_document.Value.ToString() + ", which cannot be found");
                    }
                    if (!package.IdHistoryLookup.ContainsKey(docLink.ObjectId.Value))
                    {
                        throw new ConfigImportException(ConfigImportException.ErrorType.InvalidXML,
                            "Document link references object with id : " + docLink.ObjectId.Value.ToString() + ", which cannot be found");
                    }

                    // The document entry is cast to Document, and the object entry's Id, not the
                    // package id, is passed to LinkDocument.
                    Document parentDoc = (Document)package.IdHistoryLookup[docLink.uui_document.Value];
                    CPMEntity linkedEntity = package.IdHistoryLookup[docLink.ObjectId.Value];

                    if (!importItemErrors.HasValidationErrors)
                    {
                        ServiceLocator.Manager.Document.LinkDocument(linkedEntity.Id, docLink.EntityName, parentDoc);
                    }
                }
                errors.AddRange(importItemErrors);
            }
            return errors;
        }

        public static ValidationErrors ImportDocumentPropertyLinks(CPMImportPackage package)
        {
            ValidationErrors errors = new ValidationErrors();

            foreach (CPMImportPackageItem Item in package.Items.Where(i => i.ItemType.CLRType == typeof(DocumentPropertyLink)))
            {
                ValidationErrors importItemErrors = new ValidationErrors();

                DocumentPropertyLink docLink = (DocumentPropertyLink)Item.Item;

                // Only the document id is required here; the property is found by entity and
                // property name instead of by id.
                if (!docLink.uui_document.HasValue)
                {
                    Log.Warning("Document property link has a null document ID");
                }
                else
                {
                    if (!package.IdHistoryLookup.ContainsKey(docLink.uui_document.Value))
                    {
                        throw new ConfigImportException(ConfigImportException.ErrorType.InvalidXML,
                            "Document property link references document with id : " + docLink.uui_document.Value.ToString() + ", which cannot be found");
                    }

                    Document parentDoc = (Document)package.IdHistoryLookup[docLink.uui_document.Value];
                    // The property is resolved by name in the CPM model, so it must exist locally
                    // when this runs.
                    PropertyDefinition linkedProperty = ServiceLocator.CPM.Model.GetProperty(docLink.EntityName, docLink.PropertyName);

                    // An unknown field becomes a per-item error, and the check below then skips
                    // the LinkDocument call.
                    if (linkedProperty == null)
                    {
                        importItemErrors.Add(new ValidationError("Document : " + parentDoc.Name + " : " + parentDoc.Type.ToString() + " is linked to fields : " + docLink.EntityName + "." + docLink.PropertyName + " which cannot be found"));
                    }

                    if (!importItemErrors.HasValidationErrors)
                    {
                        ServiceLocator.Manager.Document.LinkDocument(linkedProperty, docLink.Value, parentDoc);
                    }
                }
                errors.AddRange(importItemErrors);
            }
            return errors;
        }
    }
}

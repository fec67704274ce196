/*
 * Merges XML mapping definitions from a configuration pack into the locally stored mappings. Each
 * mapping item is matched by name and type. A missing mapping is saved and read back. An existing
 * one is passed through Populate. Then, by the type's group, the import or export helper compares
 * the incoming group and field mappings with the local mapping, validating and applying each
 * difference through UpdateGroup and UpdateField. Saves and updates happen during the same pass
 * that collects errors, so changes made for earlier items, groups or fields stay in place when a
 * later one reports errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMXMLMappingImportFunctions
    {
        public static ValidationErrors ImportXMLMapping(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            // Validation
            foreach (var package_item in package.Items.Where(i => i.ItemType.CLRType == typeof(XMLMappingDefinition)))
            {
                ValidationErrors itemValidationErrors = new ValidationErrors();

                // The cast holds because the loop only visits items whose CLR type is
                // XMLMappingDefinition.
                var XMLMappingDefinition = (XMLMappingDefinition)package_item.Item;

                // A null result means no local mapping exists yet with this name and type.
                var existingXMLMappingDefinition = ServiceLocator.CPM.XMLMapping.GetMapping(XMLMappingDefinition.Name, XMLMappingDefinition.Type);

                if (!itemValidationErrors.HasValidationErrors)
                {
                    if (existingXMLMappingDefinition == null)
                    {
                        if (!itemValidationErrors.HasValidationErrors)
                        {
                            ServiceLocator.CPM.XMLMapping.Save(XMLMappingDefinition);
                        }
                        // Read back after saving so the helpers below compare against and update
                        // the stored mapping, not the incoming object.
                        existingXMLMappingDefinition = ServiceLocator.CPM.XMLMapping.GetMapping(XMLMappingDefinition.Name, XMLMappingDefinition.Type);
                    }
                    else
                    {
                        ServiceLocator.CPM.XMLMapping.Populate(existingXMLMappingDefinition, false);
                    }
                }

                if (!itemValidationErrors.HasValidationErrors)
                {
                    // The two group checks are independent. A type whose group is neither Import
                    // nor Export gets no group or field processing.
                    if (ServiceLocator.CPM.XMLMapping.GetTypeGroup(XMLMappingDefinition.Type) == XMLMappingType.Import)
                    {
                        ValidationErrors importErrors = ImportImportMappings(XMLMappingDefinition, existingXMLMappingDefinition);
                        itemValidationErrors.AddRange(importErrors);
                    }
                    if (ServiceLocator.CPM.XMLMapping.GetTypeGroup(XMLMappingDefinition.Type) == XMLMappingType.Export)
                    {
                        ValidationErrors exportErrors = ImportExportMappings(XMLMappingDefinition, existingXMLMappingDefinition);
                        itemValidationErrors.AddRange(exportErrors);
                    }
                }

                validationErrors.AddRange(itemValidationErrors);
            }

            // Errors from all mapping items are returned together rather than stopping at the
            // first failing item.
            return validationErrors;
        }

        /// <summary>
        /// For import mappings, each output mapping's group names the entity, and the input group
        /// is the source group it should come from. Fields are matched to entity properties by
        /// Destination and compared against Source.
        /// </summary>
        private static ValidationErrors ImportImportMappings(XMLMappingDefinition XMLMapping, XMLMappingDefinition localMapping)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            foreach (XMLMappingInputDefinition inputMappingToUpdate in XMLMapping.InputMappings)
            {
                foreach (XMLMappingOutputDefinition outputMappingToUpdate in inputMappingToUpdate.OutputMappings)
                {
                    HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition SIEntity = ServiceLocator.CPM.Model.GetEntity(outputMappingToUpdate.Group);
                    // A missing entity is recorded and only this output mapping is skipped. The
                    // loops carry on with the rest.
                    if (SIEntity == null)
                    {
                        validationErrors.Add(new ValidationError("Could not find group : " + outputMappingToUpdate.Group + ", mapped to : " + inputMappingToUpdate.Group, ValidationStatus.Error, ValidationSource.AGS));
                        continue;
                    }

                    string sourceGroup = ServiceLocator.CPM.XMLMapping.GetSourceGroup(localMapping, SIEntity);
                    if (sourceGroup != inputMappingToUpdate.Group)
                    {
                        validationErrors.AddRange(ServiceLocator.CPM.XMLMapping.ValidateGroupMapping(localMapping, sourceGroup, inputMappingToUpdate.Group, SIEntity));
                    }

                    // HasValidationErrors covers every error collected so far in this method, not
                    // just this output mapping. If the second of three output mappings names an
                    // unknown entity, the third is still checked for its entity, but it gets no
                    // group or field updates.
                    if (!validationErrors.HasValidationErrors)
                    {
                        if (sourceGroup != inputMappingToUpdate.Group)
                        {
                            ServiceLocator.CPM.XMLMapping.UpdateGroup(localMapping, sourceGroup, inputMappingToUpdate.Group, SIEntity);
                        }

                        foreach (XMLMappingRowDefinition rowMappingToUpdate in outputMappingToUpdate.RowMappings)
                        {
                            foreach (XMLMappingFieldDefinition fieldMappingToUpdate in rowMappingToUpdate.FieldMappings)
                            {
                                HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition SIProperty = ServiceLocator.CPM.Model.GetProperty(SIEntity, fieldMappingToUpdate.Destination);
                                // Field mappings whose destination is not a property of the entity
                                // are skipped without an error.
                                if (SIProperty != null)
                                {
                                    string sourceField = ServiceLocator.CPM.XMLMapping.GetSourceField(localMapping, SIProperty);
                                    if (sourceField != fieldMappingToUpdate.Source)
                                    {
                                        validationErrors.AddRange(ServiceLocator.CPM.XMLMapping.ValidateFieldMapping(localMapping, SIProperty, sourceField, fieldMappingToUpdate.Source));
                                        // As above, any earlier error in this method, including
                                        // one from a previous field, blocks this update.
                                        if (!validationErrors.HasValidationErrors)
                                        {
                                            ServiceLocator.CPM.XMLMapping.UpdateField(localMapping, SIProperty, inputMappingToUpdate.Group, sourceField, fieldMappingToUpdate.Source);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The errors are merged by the caller into that mapping item's errors.
            return validationErrors;
        }

        /// <summary>
        /// Mirrors the import helper with the roles swapped. The entity comes from the input group,
        /// and each output group is the target group. Fields are matched to properties by Source
        /// and compared against Destination.
        /// </summary>
        private static ValidationErrors ImportExportMappings(XMLMappingDefinition XMLMapping, XMLMappingDefinition localMapping)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            foreach (XMLMappingInputDefinition inputMappingToUpdate in XMLMapping.InputMappings)
            {
                HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition SIEntity = ServiceLocator.CPM.Model.GetEntity(inputMappingToUpdate.Group);
                if (SIEntity == null)
                {
                    // A missing entity is recorded, and all output mappings under this input
                    // mapping are skipped.
                    validationErrors.Add(new ValidationError("Could not find group : " + inputMappingToUpdate.Group, ValidationStatus.Error, ValidationSource.AGS));
                    continue;
                }

                // Computed once per input mapping and not refreshed. Every output mapping under it
                // is compared against the value read before any UpdateGroup call in this loop.
                string sourceGroup = ServiceLocator.CPM.XMLMapping.GetSourceGroup(localMapping, SIEntity);

                foreach (XMLMappingOutputDefinition outputMappingToUpdate in inputMappingToUpdate.OutputMappings)
                {
                    if (sourceGroup != outputMappingToUpdate.Group)
                    {
                        validationErrors.AddRange(ServiceLocator.CPM.XMLMapping.ValidateGroupMapping(localMapping, sourceGroup, outputMappingToUpdate.Group, SIEntity));
                    }

                    // Cumulative check: an error from any earlier input, output or field mapping
                    // blocks further updates.
                    if (!validationErrors.HasValidationErrors)
                    {
                        if (sourceGroup != outputMappingToUpdate.Group)
                        {
                            ServiceLocator.CPM.XMLMapping.UpdateGroup(localMapping, sourceGroup, outputMappingToUpdate.Group, SIEntity);
                        }

                        foreach (XMLMappingRowDefinition rowMappingToUpdate in outputMappingToUpdate.RowMappings)
                        {
                            foreach (XMLMappingFieldDefinition fieldMappingToUpdate in rowMappingToUpdate.FieldMappings)
                            {
                                // Properties not found on the entity are skipped without an error.
                                HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition SIProperty = ServiceLocator.CPM.Model.GetProperty(SIEntity, fieldMappingToUpdate.Source);
                                if (SIProperty != null)
                                {
                                    string sourceField = ServiceLocator.CPM.XMLMapping.GetSourceField(localMapping, SIProperty);
                                    if (sourceField != fieldMappingToUpdate.Destination)
                                    {
                                        validationErrors.AddRange(ServiceLocator.CPM.XMLMapping.ValidateFieldMapping(localMapping, SIProperty, sourceField, fieldMappingToUpdate.Destination));
                                        if (!validationErrors.HasValidationErrors)
                                        {
                                            // The output group is passed here, where the import
                                            // helper passes the input group.
                                            ServiceLocator.CPM.XMLMapping.UpdateField(localMapping, SIProperty, outputMappingToUpdate.Group, sourceField, fieldMappingToUpdate.Destination);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return validationErrors;
        }
    }
}

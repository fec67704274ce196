/*
 * Converts between the domain model types and the web transfer types that share their names, in
 * both directions, through a set of static overloads. Most conversions copy fields one by one.
 * Enums cross between the two sides by member name through ParseEnum, and collections are
 * converted by looping over the single-item overloads. Search definitions are the deepest path:
 * nested filter groups are walked recursively, entity and property names are resolved against the
 * configuration pack model from ServiceLocator, and most name problems are gathered into a
 * ValidationResponse rather than thrown. The only shared state is the lazily built colour index
 * table used for hatch colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Newtonsoft.Json.Linq;
using NCalc;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Query;
using Cydaria.HoleBASESI.Web.Model.Query.Searching;
using Cydaria.HolebaseSI.Model.Export;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HoleBASESI.Web.Model.Security;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HoleBASESI.Web.Model.Documents;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HoleBASESI.Web.Model.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack;
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack.GeotechnicalStyles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack.Picklists;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HoleBASESI.Web.Model.Import;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI.Web.Model.Import.Validation;
using Cydaria.HolebaseSI.Model.Web.Configuration;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Collections;

namespace Cydaria.HolebaseSI.Manager.DTO
{
    /// <summary>
    /// Static, so it can host the extension overloads: ToDTO and ToSystemDTO on
    /// IEnumerable&lt;AuthUserGroup&gt;, and ToDTO on IEnumerable&lt;AuthRole&gt;, can be called as
    /// roles.ToDTO(). The enumerable FromDTO overloads are ordinary static methods, not extensions.
    /// </summary>
    public static class DTOConverter
    {
        /// <summary>
        /// Backing store for IndexedColours; null means the table has not been built yet, or was
        /// cleared through the setter.
        /// </summary>
        private static Dictionary<int, ColourARGB> _indexedColours;
        /// <summary>
        /// Palette lookup used by GetColourFromCADIndex for the values 1 to 255. Reading it builds
        /// the table on first use; assigning null makes the next read rebuild it. A replacement map
        /// that lacks one of the keys 1 to 255 makes the lookup for that index throw
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, ColourARGB> IndexedColours
        {
            get
            {
                // The build happens at most once per null state; later reads return the same
                // dictionary instance.
                if (_indexedColours == null)
                {
                    _indexedColours = GeotechnicalHatchColourLookup();
                }

                return _indexedColours;
            }

            set
            {
                _indexedColours = value;
            }
        }

        #region Model To DTO
        /// <summary>
        /// The scalar fields are copied first, then groupings, the two filter trees and the
        /// orderings. FirstResult and MaxResults become Skip and Take. The filter trees are written
        /// into the FilterGroup and PrefilterGroup objects the new DTO already holds, not into new
        /// ones.
        /// </summary>
        public static HoleBASESI.Web.Model.Query.Searching.SearchDefinition ToDTO(Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition searchDefinition)
        {
            var dto = new HoleBASESI.Web.Model.Query.Searching.SearchDefinition();
            dto.Id = searchDefinition.Id;
            dto.Name = searchDefinition.Name;
            dto.EntityName = searchDefinition.EntityName;
            dto.IsPublic = searchDefinition.IsPublic;
            dto.Project = searchDefinition.uui_Project;
            dto.Owner = searchDefinition.uui_Owner;

            foreach (var g in searchDefinition.Groupings)
            {
                // Holds the parsed aggregate for this grouping only; it is reassigned on each pass
                // of the loop.
                HoleBASESI.Web.Model.Query.Searching.Aggregate groupingAggregate = default(HoleBASESI.Web.Model.Query.Searching.Aggregate);
                // The aggregate crosses enum types by name, case-sensitively here, unlike FromDTO,
                // which ignores case. A model aggregate with no same-named web member throws
                // ArgumentException, which aborts the whole conversion rather than skipping the
                // grouping.
                if (!Enum.TryParse(g.Aggregate.ToString(), out groupingAggregate))
                {
                    throw new ArgumentException("Unable to parse aggregate enum : " + g.Aggregate.ToString());
                }

                dto.Groupings.Add(new Cydaria.HoleBASESI.Web.Model.Query.Searching.Grouping()
                {
                    Id = g.Id,
                    Entity = g.EntityName,
                    Aggregate = groupingAggregate,
                    Property = g.PropertyName
                });
            }

            // A null model group is skipped, so the DTO keeps whatever its own FilterGroup holds.
            // The prefilter is handled the same way below.
            if (searchDefinition.FilterGroup != null)
            {
                ExtractFilterGroup(searchDefinition.FilterGroup, dto.FilterGroup);
            }

            if (searchDefinition.PreFilterGroup != null)
            {
                ExtractFilterGroup(searchDefinition.PreFilterGroup, dto.PrefilterGroup);
            }

            // Orderings keep their source order; only the entity and property names are carried,
            // not the definitions themselves.
            foreach (var o in searchDefinition.Orderings)
            {
                dto.Orderings.Add(new Cydaria.HoleBASESI.Web.Model.Query.Searching.Ordering
                {
                    Id = o.Id,
                    Entity = o.EntityName,
                    Property = o.PropertyName,
                    Ascending = o.Ascending
                });
            }

            dto.Skip = searchDefinition.FirstResult;
            dto.Take = searchDefinition.MaxResults;
            return dto;
        }

        /// <summary>
        /// Field-for-field copy with no conversion; every value, including dates and coordinates,
        /// passes through unchanged.
        /// </summary>
        public static HoleBASESI.Web.Model.Import.BasicLocationEntry ToDTO(Cydaria.HolebaseSI.Model.Import.BasicLocationEntry basicLocationEntry)
        {
            return new HoleBASESI.Web.Model.Import.BasicLocationEntry()
            {
                LocationId = basicLocationEntry.LocationId,
                Type = basicLocationEntry.Type,
                GroundLevel = basicLocationEntry.GroundLevel,
                FinalDepth = basicLocationEntry.FinalDepth,
                StartDate = basicLocationEntry.StartDate,
                EndDate = basicLocationEntry.EndDate,
                Easting = basicLocationEntry.Easting,
                Northing = basicLocationEntry.Northing,
                Latitude = basicLocationEntry.Latitude,
                Longitude = basicLocationEntry.Longitude
            };
        }

        /// <summary>
        /// Plain copy of the per-group import counters.
        /// </summary>
        public static HoleBASESI.Web.Model.Import.GroupStatistics ToDTO(Cydaria.HolebaseSI.Model.Import.GroupStatistics groupStatistics)
        {
            return new HoleBASESI.Web.Model.Import.GroupStatistics()
            {
                Group = groupStatistics.Group,
                GroupId = groupStatistics.GroupId,
                Additions = groupStatistics.Additions,
                Updates = groupStatistics.Updates,
                Unaffected = groupStatistics.Unaffected,
                Documents = groupStatistics.Documents
            };
        }

        /// <summary>
        /// Plain copy of one missing picklist entry from import validation.
        /// </summary>
        public static HoleBASESI.Web.Model.Import.Validation.MissingPicklist ToDTO(Cydaria.HolebaseSI.Model.Import.Validation.MissingPicklist missingPicklist)
        {
            return new HoleBASESI.Web.Model.Import.Validation.MissingPicklist()
            {
                GroupId = missingPicklist.GroupId,
                Group = missingPicklist.Group,
                PropertyId = missingPicklist.PropertyId,
                Property = missingPicklist.Property,
                Value = missingPicklist.Value
            };
        }

        /// <summary>
        /// Plain copy of one model validation error from import validation.
        /// </summary>
        public static HoleBASESI.Web.Model.Import.Validation.ModelValidationError ToDTO(Cydaria.HolebaseSI.Model.Import.Validation.ModelValidationError modelValidationError)
        {
            return new HoleBASESI.Web.Model.Import.Validation.ModelValidationError()
            {
                GroupId = modelValidationError.GroupId,
                Group = modelValidationError.Group,
                Error = modelValidationError.Error,
                Value = modelValidationError.Value
            };
        }

        /// <summary>
        /// Converts a value of one enum type to another by member name. from.ToString() is parsed
        /// against U, or against U's underlying type when U is nullable. For example, the model
        /// ImportStatus.Completed becomes the string "Completed" and then the web
        /// ImportStatus.Completed. Member names must match across both enums.
        /// </summary>
        public static U ParseEnum<T, U>(T from)
        {
            U to = default(U);

            // A null input can only come from a nullable T. Whether it is accepted depends on
            // whether U can hold null.
            if (from == null)
            {
                // default(U) is non-null only when U is a non-nullable value type. So
                // ParseEnum<DocumentType?, DocumentOptionsType?>(null) returns null, while a null
                // input with U as a plain enum throws ArgumentException.
                if (to != null)
                {
                    throw new ArgumentException("Can't parse nullable type T with value null into non-nullable type U.");
                }
            }
            else
            {
                // For U = DocumentOptionsType? this yields DocumentOptionsType, because Enum.Parse
                // needs the enum type itself; the boxed result then unboxes into the nullable U.
                Type enumType = Nullable.GetUnderlyingType(typeof(U)) ?? typeof(U);

                try
                {
                    // Enum.Parse also accepts numeric text. An undefined value of T, whose
                    // ToString() is digits such as "42", converts to the same number in U instead
                    // of failing.
                    to = (U)Enum.Parse(enumType, from.ToString());
                }
                catch (Exception e)
                {
                    // Logged at info level and rethrown. Several callers catch it again and add
                    // their own error-level entry, so one failure can produce two log lines.
                    ServiceLocator.GlobalLogger.LogInfo(String.Format("Unable to parse enum T: {0} to enum of type: {1}", from.ToString(), enumType));
                    throw e;
                }
            }

            return to;
        }

        /// <summary>
        /// A null doc.Type maps to a null Type on the options; any other value must have a
        /// same-named DocumentOptionsType member, or the exception is logged and rethrown.
        /// </summary>
        public static DocumentOptions ToDTO(Cydaria.HolebaseSI.Model.Documents.Document doc)
        {
            DocumentOptionsType? type = null;
            try
            {
                type = ParseEnum<DocumentType?, DocumentOptionsType?>(doc.Type);
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse DocumentType: {0} into DocumentOptionsType", doc.Type));
                throw e;
            }

            // Project and ConfigPack come from the uui_ prefixed model fields; the rest are copied
            // by the same name.
            return new HoleBASESI.Web.Model.Documents.DocumentOptions()
            {
                Id = doc.Id,
                Name = doc.Name,
                Description = doc.Description,
                FileName = doc.FileName,
                Extension = doc.Extension,
                Type = type,
                FileSize = doc.FileSize,
                Version = doc.Version,
                ParentVersionId = doc.ParentVersionId,
                Project = doc.uui_Project,
                ConfigPack = doc.uui_ConfigPack
            };
        }

        /// <summary>
        /// The same type conversion as the Document overload, followed by a larger set of copied
        /// metadata fields, including the upload user and date.
        /// </summary>
        public static HoleBASESI.Web.Model.Documents.DocumentMetadataOptions ToDTO(DocumentMetaData doc)
        {
            DocumentOptionsType? type = null;
            try
            {
                type = ParseEnum<DocumentType?, DocumentOptionsType?>(doc.Type);
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse DocumentType: {0} into DocumentOptionsType", doc.Type));
                throw e;
            }

            return new HoleBASESI.Web.Model.Documents.DocumentMetadataOptions()
            {
                Id = doc.Id,
                Name = doc.Name,
                Description = doc.Description,
                FileName = doc.FileName,
                Extension = doc.Extension,
                Type = type,
                FileSize = doc.FileSize,
                Version = doc.Version,
                ParentVersionId = doc.ParentVersionId,
                Project = doc.uui_Project,
                ConfigPack = doc.uui_ConfigPack,
                ParentProgram = doc.ParentProgram,
                FileFSETReference = doc.FileFSETReference,
                Secured = doc.Secured,
                ReportOutput = doc.ReportOutput,
                IncludeInAGSExport = doc.IncludeInAGSExport,
                uui_Status = doc.uui_Status,
                uui_Category = doc.uui_Category,
                UserUploaded = doc.UserUploaded,
                DateUploaded = doc.DateUploaded
            };
        }

        /// <summary>
        /// A null entry returns null instead of throwing, so callers can map optional lookups
        /// directly.
        /// </summary>
        public static HoleBASESI.Web.Model.Import.ImportEntry ToDTO(Cydaria.HolebaseSI.Model.Import.ImportEntry importEntry)
        {
            if (importEntry == null)
            {
                return null;
            }

            // Status is converted by name; an unknown name logs and throws from ParseEnum.
            HoleBASESI.Web.Model.Import.ImportStatus status = ParseEnum<HolebaseSI.Model.Import.ImportStatus, Cydaria.HoleBASESI.Web.Model.Import.ImportStatus>(importEntry.Status);

            // Source files are offered for download only when at least one file exists and the
            // import reached one of these three statuses. For example, FileCount 2 with Completed
            // gives true; FileCount 0 with Completed, or any other status, gives false.
            HolebaseSI.Model.Import.ImportStatus[] canDownload = { HolebaseSI.Model.Import.ImportStatus.CancelledWithWarnings, HolebaseSI.Model.Import.ImportStatus.CompletedWithWarnings, HolebaseSI.Model.Import.ImportStatus.Completed };
            bool canDownloadSource = importEntry.FileCount > 0 && canDownload.Contains(importEntry.Status);

            // Both user fields go through GetFormattedUserName, which calls the auth manager once
            // per non-null id. Converting many entries therefore makes up to two user lookups
            // each.
            return new HoleBASESI.Web.Model.Import.ImportEntry()
            {
                Id = importEntry.Id,
                Comment = importEntry.Comment,
                FileCount = importEntry.FileCount,
                ImportTime = importEntry.ImportTime,
                ImportUser = GetFormattedUserName(importEntry.ImportUser),
                Origin = importEntry.Origin,
                Status = status,
                UploadTime = importEntry.UploadTime,
                UploadUser = GetFormattedUserName(importEntry.UploadUser),
                CanDownloadSource = canDownloadSource
            };
        }

        /// <summary>
        /// The ParseEnum call sits inside the object initializer, so a type-name mismatch is caught
        /// here, logged with the mapping type, and rethrown; no partial DTO is returned.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.WebTransferMapping ToDTO(Cydaria.HolebaseSI.Model.Web.Configuration.WebTransferMapping mapping)
        {
            try
            {
                return new HoleBASESI.Web.Model.ConfigurationPack.WebTransferMapping()
                {
                    Id = mapping.Id,
                    Name = mapping.Name,
                    Type = ParseEnum<HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingType, HoleBASESI.Web.Model.ConfigurationPack.XMLMappingType>(mapping.Type)
                };
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse WebTransferMapping: {0} into WebTransferMappingDTO", mapping.Type));
                throw e;
            }
        }

        /// <summary>
        /// Plain copy; Width and Height keep whatever units the model uses.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.WebBasicPaperSize ToDTO(Cydaria.HolebaseSI.Model.Web.Configuration.WebBasicPaperSize paperSize)
        {
            return new HoleBASESI.Web.Model.ConfigurationPack.WebBasicPaperSize()
            {
                Id = paperSize.Id,
                Name = paperSize.Name,
                Width = paperSize.Width,
                Height = paperSize.Height
            };
        }

        /// <summary>
        /// Only Id and Name cross to the DTO.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.WebBasicDocument ToDTO(Cydaria.HolebaseSI.Model.Web.Configuration.WebBasicDocument document)
        {
            return new HoleBASESI.Web.Model.ConfigurationPack.WebBasicDocument()
            {
                Id = document.Id,
                Name = document.Name
            };
        }

        /// <summary>
        /// Plain copy, Created included unchanged.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.WebLogReportProfile ToDTO(Cydaria.HolebaseSI.Model.Web.Configuration.WebLogReportProfile logReportProfile)
        {
            return new HoleBASESI.Web.Model.ConfigurationPack.WebLogReportProfile()
            {
                Id = logReportProfile.Id,
                Name = logReportProfile.Name,
                Created = logReportProfile.Created
            };
        }

        /// <summary>
        /// The model stores the colour as an integer; it is turned into ColourARGB by
        /// GetColourFromCADIndex. A failure there, possible only when IndexedColours was replaced
        /// by a map missing a key, is logged with the raw value and rethrown.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.GeotechnicalStyles.GeotechnicalHatch ToDTO(Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle.GeotechnicalHatch geotechnicalHatch)
        {
            ColourARGB colour = null;
            try
            {
                colour = GetColourFromCADIndex(geotechnicalHatch.Colour);
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse AutoCAD's colour '{0}' to RGB", geotechnicalHatch.Colour));
                throw e;
            }

            return new HoleBASESI.Web.Model.ConfigurationPack.GeotechnicalStyles.GeotechnicalHatch()
            {
                Name = geotechnicalHatch.Name,
                Colour = colour
            };
        }

        /// <summary>
        /// Only Id and Name of the picklist group definition are carried.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.Picklists.PicklistGroup ToDTO(Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup.PickListGroupDefinition group)
        {
            return new HoleBASESI.Web.Model.ConfigurationPack.Picklists.PicklistGroup()
            {
                Id = group.Id,
                Name = group.Name
            };
        }

        /// <summary>
        /// Carries names only; FromDTO for this type resolves them back to a definition through the
        /// configuration pack model.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.PropertyDefinition ToDTO(Cydaria.HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition propertyDefinition)
        {
            return new HoleBASESI.Web.Model.ConfigurationPack.PropertyDefinition
            {
                EntityName = propertyDefinition.EntityName,
                PropertyName = propertyDefinition.PropertyName
            };
        }

        /// <summary>
        /// Plain copy of the entity definition's identifying and descriptive fields.
        /// </summary>
        public static HoleBASESI.Web.Model.ConfigurationPack.EntityDefinition ToDTO(Cydaria.HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition entityDefinition)
        {
            return new HoleBASESI.Web.Model.ConfigurationPack.EntityDefinition
            {
                Id = entityDefinition.Id,
                EntityName = entityDefinition.EntityName,
                Title = entityDefinition.Title,
                Description = entityDefinition.Description
            };
        }
        #endregion

        #region Model list to DTOList

        /// <summary>
        /// uui_Project is cast from a nullable Guid, so a membership with no project throws
        /// InvalidOperationException here. ToSystemDTO is the overload that leaves the project out.
        /// </summary>
        public static HoleBASESI.Web.Model.Security.UserGroupProject ToDTO(AuthUserGroup userGroup)
        {
            HoleBASESI.Web.Model.Security.UserGroupProject userGroupDTO = new HoleBASESI.Web.Model.Security.UserGroupProject
            {
                Id = userGroup.Id,
                User = userGroup.uui_AuthUser,
                Group = userGroup.uui_AuthGroup,
                Project = (Guid)userGroup.uui_Project
            };

            return userGroupDTO;
        }

        /// <summary>
        /// Builds the whole list eagerly by calling the single-item overload for each element; a
        /// null sequence throws from the foreach.
        /// </summary>
        public static IEnumerable<HoleBASESI.Web.Model.Security.UserGroupProject> ToDTO(this IEnumerable<AuthUserGroup> userGroup)
        {

            List<HoleBASESI.Web.Model.Security.UserGroupProject> userGroups = new List<HoleBASESI.Web.Model.Security.UserGroupProject>();

            foreach (AuthUserGroup userAndGroup in userGroup)
            {
                userGroups.Add(ToDTO(userAndGroup));
            }

            return userGroups;
        }

        /// <summary>
        /// Drops the project, which makes it the counterpart of FromDTO(UserGroup), which sets
        /// uui_Project to null.
        /// </summary>
        public static HoleBASESI.Web.Model.Security.UserGroup ToSystemDTO(AuthUserGroup userGroup)
        {
            HoleBASESI.Web.Model.Security.UserGroup usergroup = new HoleBASESI.Web.Model.Security.UserGroup
            {
                Id = userGroup.Id,
                User = userGroup.uui_AuthUser,
                Group = userGroup.uui_AuthGroup,
               
            };

            return usergroup;
        }

        /// <summary>
        /// Eager list built with ToSystemDTO for each membership, in input order.
        /// </summary>
        public static IEnumerable<HoleBASESI.Web.Model.Security.UserGroup> ToSystemDTO(this IEnumerable<AuthUserGroup> userGroup)
        {
            List<HoleBASESI.Web.Model.Security.UserGroup> usergroup = new List<HoleBASESI.Web.Model.Security.UserGroup>();

            foreach (AuthUserGroup useAndRole in userGroup)
            {
                usergroup.Add(ToSystemDTO(useAndRole));
            }

            return usergroup;
        }

        /// <summary>
        /// IsSystemOnlyRole is exposed as IsSystemLevel; FromDTO(WebRole) maps it back.
        /// </summary>
        public static WebRole ToDTO(AuthRole role)
        {
            WebRole webRole = new WebRole();
            webRole.Id = role.Id;
            webRole.Description = role.Description;
            webRole.Name = role.Name;
            webRole.IsSystemLevel = role.IsSystemOnlyRole;
            return webRole;
        }

        /// <summary>
        /// Copies Id and Type, then each dynamic property under its own key. Enum values and
        /// SqlGeometry values are turned into strings first, and null values are left out, so a
        /// missing key in Properties means the model value was null.
        /// </summary>
        public static Cydaria.HoleBASESI.Web.Model.WebEntity ToDTO(DynamicModel dynamicModel)
        {
            Cydaria.HoleBASESI.Web.Model.WebEntity webResult = new Cydaria.HoleBASESI.Web.Model.WebEntity();

            webResult.Id = dynamicModel.Id;
            webResult.type = dynamicModel.Type;
            foreach (string key in dynamicModel.Keys)
            {
                // The raw value is read first; the branches below may replace it with a string
                // before it is stored.
                var property = dynamicModel[key];

                if (property is Enum)
                {
                    property = dynamicModel[key].ToString(); //If the model's property value is an Enum then the DTO needs to be populated with a formatted string
                }
                else if (property is Microsoft.SqlServer.Types.SqlGeometry)
                {
                    // The is-check above guarantees a non-null geometry here, so the value always
                    // becomes its text form.
                    property = GeometryToString((Microsoft.SqlServer.Types.SqlGeometry)property);
                }

                // Skipping nulls also means an Enum or geometry never adds a null entry, because
                // both were converted to non-null strings.
                if (property != null)
                {
                    webResult.Properties.Add(key, property);
                }
            }


            return webResult;
        }

        /// <summary>
        /// Eager list of WebRole built from ToDTO(AuthRole) per role.
        /// </summary>
        public static IEnumerable<WebRole> ToDTO(this IEnumerable<AuthRole> roles)
        {
            List<WebRole> webRoles = new List<WebRole>();

            foreach (AuthRole role in roles)
            {
                webRoles.Add(ToDTO(role));
            }

            return webRoles;
        }
        #endregion

        #region DTO To Model
        /// <summary>
        /// Builds a model search definition from the web form. Unrecognised entities, unknown
        /// entity and property pairs, a lone Skip or Take, and filter tree failures become entries
        /// in validation instead of exceptions. An unparsable grouping aggregate, however, throws.
        /// The caller has to check validation.Errors to know whether the result is usable.
        /// </summary>
        public static HolebaseSI.Model.Common.Searching.SearchDefinition FromDTO(HoleBASESI.Web.Model.Query.Searching.SearchDefinition dTO, out ValidationResponse validation)
        {
            // The definition and its top-level filter group are created with the DTO's ids so they
            // keep their identity across the round trip.
            HolebaseSI.Model.Common.Searching.SearchDefinition searchDefinition = HolebaseSI.Model.Common.Searching.SearchDefinition.CreateSearchDefinition(dTO.Id);
            if (dTO.FilterGroup != null)
            {
                searchDefinition.FilterGroup = HolebaseSI.Model.Common.Searching.FilterGroup.CreateFilterGroup(dTO.FilterGroup.Id);
            }

            HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition entityDef = null;
            HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition propDef = null;
            ValidationResponse localValidation = new ValidationResponse();

            searchDefinition.Name = dTO.Name;
            searchDefinition.EntityName = dTO.EntityName;
            searchDefinition.IsPublic = dTO.IsPublic;
            searchDefinition.uui_Project = dTO.Project;
            searchDefinition.uui_Owner = dTO.Owner;


            // Paging is applied only when both values are given; when neither is given, the
            // defaults from CreateSearchDefinition stay.
            if (dTO.Skip != null && dTO.Take != null)
            {
                searchDefinition.FirstResult = dTO.Skip.Value;
                searchDefinition.MaxResults = dTO.Take.Value;
            }
            else if (dTO.Skip != null ^ dTO.Take != null)
            {
                AddValidationError(localValidation, DTOResources.SkipTakeBothUndefined);
            }

            // Any exception from the recursive filter conversion, such as an operator name with no
            // model match, is logged and turned into one FilterGroupError. Filters already added
            // before the failure remain on the definition.
            try
            {
                if (dTO.FilterGroup != null)
                {
                    ExtractWebFilterGroup(dTO.FilterGroup, searchDefinition.FilterGroup);
                }

                // A prefilter is converted only when it holds at least one filter or sub-group, so
                // an empty prefilter DTO leaves PreFilterGroup as created.
                if (dTO.PrefilterGroup != null && (dTO.PrefilterGroup.FilterGroups.Count > 0 || dTO.PrefilterGroup.Filters.Count > 0))
                {
                    // A new group is created only when CreateSearchDefinition did not already
                    // supply one.
                    if (searchDefinition.PreFilterGroup == null)
                    {
                        searchDefinition.PreFilterGroup = HolebaseSI.Model.Common.Searching.FilterGroup.CreateFilterGroup(dTO.PrefilterGroup.Id);
                    }
                    ExtractWebFilterGroup(dTO.PrefilterGroup, searchDefinition.PreFilterGroup);
                }
            }
            catch (Exception e)
            {
                Log.Error("Data Transfer Object error", e);
                AddValidationError(localValidation, DTOResources.FilterGroupError);
            }

            // Each ordering's names are resolved against the configuration pack model. A failed
            // lookup is recorded as a validation error and the loop continues to the next
            // ordering.
            foreach (var o in dTO.Orderings)
            {
                entityDef = ServiceLocator.CPM.Model.GetEntity(o.Entity);
                if (entityDef == null)
                {
                    AddValidationError(localValidation, DTOResources.EntityUnrecognised, o.Entity);
                }

                propDef = ServiceLocator.CPM.Model.GetProperty(entityDef, o.Property);
                if (propDef == null)
                {
                    AddValidationError(localValidation, DTOResources.EntityPropertyPairUnrecognised, o.Entity, o.Property);
                }

                searchDefinition.Orderings.Add(HolebaseSI.Model.Common.Searching.Ordering.CreateOrdering(o.Id, propDef, o.Ascending));
            }

            // Groupings are resolved by entity and property name. An unknown pair is recorded as a
            // validation error and that grouping is left out of the result.
            if (dTO.Groupings != null && dTO.Groupings.Count > 0)
            {
                HashSet<HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition> propDefs = new HashSet<HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition>();
                Cydaria.HolebaseSI.Model.Common.Searching.Grouping grouping = null;

                HolebaseSI.Model.Common.Searching.Aggregate destinationType = default(HolebaseSI.Model.Common.Searching.Aggregate);
                foreach (var decGrouping in dTO.Groupings)
                {
                    propDef = ServiceLocator.CPM.Model.GetProperty(decGrouping.Entity, decGrouping.Property);

                    if (propDef != null)
                    {
                        grouping = HolebaseSI.Model.Common.Searching.Grouping.CreateGrouping(decGrouping.Id, propDef);
                        // The aggregate is matched by name, ignoring case, so "sum" and "Sum"
                        // resolve alike if the model enum has a Sum member. The grouping is added
                        // only after its aggregate is set.
                        if (Enum.TryParse(decGrouping.Aggregate.ToString(), true, out destinationType))
                        {
                            grouping.Aggregate = destinationType;
                            searchDefinition.Groupings.Add(grouping);
                        }
                        else
                        {
                            // Unlike the name lookups, this is not collected into validation; it
                            // leaves the method with the exception.
                            throw new ArgumentException("Cannot parse grouping aggreage : " + decGrouping.Aggregate.ToString());
                        }

                        propDefs.Add(propDef);
                    }
                    else
                    {
                        AddValidationError(localValidation, DTOResources.EntityPropertyPairUnrecognised, decGrouping.Entity, decGrouping.Property);
                    }

                }
            }

            // The out parameter is assigned only here, at the end, so it is never set when the
            // method throws.
            validation = localValidation;
            return searchDefinition;
        }

        /// <summary>
        /// Converts the export request. A set Format must have a same-named model member, or the
        /// failure is logged and rethrown; an unset Format leaves the model default.
        /// </summary>
        public static ExportOptions FromDTO(Cydaria.HoleBASESI.Web.Model.Export.ExportOptions dto, out ValidationResponse validation)
        {
            ValidationResponse localValidation = new ValidationResponse();

            ExportOptions retValue = new ExportOptions();

            try
            {
                if (dto.Format.HasValue)
                {
                    retValue.Format = ParseEnum<Cydaria.HoleBASESI.Web.Model.Export.ExportOptions.FileFormat, ExportOptions.FileFormat>(dto.Format.Value);
                }
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse ExportOptionsDTO Format: {0} into ExportOptions Format", dto.Format));
                throw e;
            }

            retValue.Mapping = dto.Mapping;
            retValue.Locations = dto.Locations;
            retValue.Groups = dto.Groups;
            retValue.IncludeDocuments = dto.IncludeDocuments;
            retValue.FilePerLocation = dto.FilePerLocation;
            // The validation reported to the caller is the nested search definition's. Without a
            // search definition it is the empty response created above.
            retValue.SearchDefinition = dto.SearchDefinition == null ? null : FromDTO(dto.SearchDefinition, out localValidation);
            // Transmission options are optional and stay null when the DTO has none.
            retValue.TransmissionOptions = dto.TransmissionOptions == null ? null : FromDTO(dto.TransmissionOptions);

            validation = localValidation;
            return retValue;
        }

        /// <summary>
        /// Plain field copy, the issue sequence number and status included.
        /// </summary>
        public static TransmissionOptions FromDTO(Cydaria.HoleBASESI.Web.Model.Export.TransmissionOptions dTO)
        {
            return new TransmissionOptions()
            {
                Producer = dTO.Producer,
                Recipient = dTO.Recipient,
                Description = dTO.Description,
                Remarks = dTO.Remarks,
                External = dTO.External,
                IssueSequenceNumber = dTO.IssueSequenceNumber,
                Status = dTO.Status
            };
        }

        /// <summary>
        /// Resolves entity and property names to the configuration pack's own PropertyDefinition
        /// instead of building a new one. The result is null when the pair is unknown, in which
        /// case validation carries the matching error.
        /// </summary>
        public static HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition FromDTO(HoleBASESI.Web.Model.ConfigurationPack.PropertyDefinition dTO, out ValidationResponse validation)
        {
            ValidationResponse localValidation = new ValidationResponse();

            HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition returnValue = new HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition();
            HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition thisEntity = new HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition();
            thisEntity = ServiceLocator.CPM.Model.GetEntity(dTO.EntityName);
            if (thisEntity == null)
            {
                AddValidationError(localValidation, DTOResources.EntityUnrecognised, dTO.EntityName);
            }

            returnValue = ServiceLocator.CPM.Model.GetProperty(thisEntity, dTO.PropertyName);
            if (returnValue == null)
            {
                AddValidationError(localValidation, DTOResources.EntityPropertyPairUnrecognised, dTO.EntityName, dTO.PropertyName);
            }

            validation = localValidation;
            return returnValue;
        }

        /// <summary>
        /// Builds a model document from web options; the Type conversion follows the same null
        /// rules as ParseEnum.
        /// </summary>
        public static Document FromDTO(HoleBASESI.Web.Model.Documents.DocumentOptions options)
        {
            DocumentType? type = null;
            try
            {
                type = ParseEnum<DocumentOptionsType?, DocumentType?>(options.Type);
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse DocumentOptionsType: {0} into DocumentType", options.Type));
                throw e;
            }

            Document result = new Document()
            {
                Name = options.Name,
                Description = options.Description,
                FileName = options.FileName,
                Extension = options.Extension,
                Type = type,
                FileSize = options.FileSize,
                Version = options.Version,
                ParentVersionId = options.ParentVersionId,
                uui_Project = options.Project,
                uui_ConfigPack = options.ConfigPack
            };
            // Id is not part of the initializer; it is applied afterwards through ResetId on the
            // model manager, using the id from the options.
            ServiceLocator.Manager.Model.ResetId(result, options.Id);

            return result;
        }

        /// <summary>
        /// Same steps as the Document overload, with the extra metadata fields copied across before
        /// the id is applied.
        /// </summary>
        public static DocumentMetaData FromDTO(HoleBASESI.Web.Model.Documents.DocumentMetadataOptions options)
        {
            DocumentType? type = null;
            try
            {
                type = ParseEnum<DocumentOptionsType?, DocumentType?>(options.Type);
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse DocumentOptionsType: {0} into DocumentType", options.Type));
                throw e;
            }

            DocumentMetaData result = new DocumentMetaData()
            {
                Name = options.Name,
                Description = options.Description,
                FileName = options.FileName,
                Extension = options.Extension,
                Type = type,
                FileSize = options.FileSize,
                Version = options.Version,
                ParentVersionId = options.ParentVersionId,
                uui_Project = options.Project,
                uui_ConfigPack = options.ConfigPack,
                ParentProgram = options.ParentProgram,
                FileFSETReference = options.FileFSETReference,
                Secured = options.Secured,
                ReportOutput = options.ReportOutput,
                IncludeInAGSExport = options.IncludeInAGSExport,
                uui_Status = options.uui_Status,
                uui_Category = options.uui_Category,
                UserUploaded = options.UserUploaded,
                DateUploaded = options.DateUploaded
            };

            ServiceLocator.Manager.Model.ResetId(result, options.Id);

            return result;
        }

        /// <summary>
        /// Reverse of the WebTransferMapping ToDTO: the type is converted by name inside the
        /// initializer, and a mismatch is logged and rethrown.
        /// </summary>
        public static HolebaseSI.Model.Web.Configuration.WebTransferMapping FromDTO(HoleBASESI.Web.Model.ConfigurationPack.WebTransferMapping options)
        {
            try
            {
                return new HolebaseSI.Model.Web.Configuration.WebTransferMapping()
                {
                    Id = options.Id,
                    Name = options.Name,
                    Type = ParseEnum<HoleBASESI.Web.Model.ConfigurationPack.XMLMappingType, HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingType>(options.Type)
                };
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError(String.Format("Unable to parse WebTransferMappingDTO: {0} into WebTransferMapping", options.Type));
                throw e;
            }
        }

        /// <summary>
        /// Plain copy back to the model paper size.
        /// </summary>
        public static HolebaseSI.Model.Web.Configuration.WebBasicPaperSize FromDTO(HoleBASESI.Web.Model.ConfigurationPack.WebBasicPaperSize dto)
        {
            return new HolebaseSI.Model.Web.Configuration.WebBasicPaperSize()
            {
                Id = dto.Id,
                Name = dto.Name,
                Width = dto.Width,
                Height = dto.Height
            };
        }

        /// <summary>
        /// Only Id and Name are set on the model document.
        /// </summary>
        public static HolebaseSI.Model.Web.Configuration.WebBasicDocument FromDTO(HoleBASESI.Web.Model.ConfigurationPack.WebBasicDocument dto)
        {
            return new HolebaseSI.Model.Web.Configuration.WebBasicDocument()
            {
                Id = dto.Id,
                Name = dto.Name
            };
        }

        /// <summary>
        /// Plain copy, Created included.
        /// </summary>
        public static HolebaseSI.Model.Web.Configuration.WebLogReportProfile FromDTO(HoleBASESI.Web.Model.ConfigurationPack.WebLogReportProfile dto)
        {
            return new HolebaseSI.Model.Web.Configuration.WebLogReportProfile()
            {
                Id = dto.Id,
                Name = dto.Name,
                Created = dto.Created
            };
        }
        #endregion

        #region DTO list to Model list

        /// <summary>
        /// The id goes through the AuthUserGroup constructor; user, group and project are then set
        /// from the DTO.
        /// </summary>
        public static AuthUserGroup FromDTO(HoleBASESI.Web.Model.Security.UserGroupProject userGroup)
        {
            AuthUserGroup authUserGroup = new AuthUserGroup(userGroup.Id) { uui_AuthUser = userGroup.User, uui_AuthGroup = userGroup.Group, uui_Project = userGroup.Project };

            return authUserGroup;
        }

        /// <summary>
        /// Eager list built from FromDTO(UserGroupProject) per item, in input order.
        /// </summary>
        public static IEnumerable<AuthUserGroup> FromDTO(IEnumerable<HoleBASESI.Web.Model.Security.UserGroupProject> userGroup)
        {
            List<AuthUserGroup> UserGroup = new List<AuthUserGroup>();

            foreach (HoleBASESI.Web.Model.Security.UserGroupProject user in userGroup)
            {
                UserGroup.Add(FromDTO(user));
            }

            return UserGroup;
        }

        /// <summary>
        /// A system-level membership: the project is always null, matching ToSystemDTO.
        /// </summary>
        public static AuthUserGroup FromDTO(HoleBASESI.Web.Model.Security.UserGroup userGroup)
        {
            AuthUserGroup authUserGroup = new AuthUserGroup(userGroup.Id) { uui_AuthUser = userGroup.User, uui_AuthGroup = userGroup.Group, uui_Project = null };

            return authUserGroup;
        }

        /// <summary>
        /// Eager list built from FromDTO(UserGroup) per item.
        /// </summary>
        public static IEnumerable<AuthUserGroup> FromDTO(IEnumerable<HoleBASESI.Web.Model.Security.UserGroup> userGroup)
        {
            List<AuthUserGroup> UserAndGroup = new List<AuthUserGroup>();

            foreach (HoleBASESI.Web.Model.Security.UserGroup user in userGroup)
            {
                UserAndGroup.Add(FromDTO(user));
            }

            return UserAndGroup;
        }

        public static AuthRole FromDTO(WebRole webRole)
        {
            // A missing Id becomes Guid.Empty and a missing IsSystemLevel becomes false, so both
            // nullable fields always reach the constructor with values.
            AuthRole role = new AuthRole(webRole.Id.HasValue ? webRole.Id.Value : Guid.Empty, webRole.Name, webRole.Description, webRole.IsSystemLevel.HasValue && webRole.IsSystemLevel.Value);
            return role;
        }

        /// <summary>
        /// Eager list of AuthRole built with FromDTO(WebRole) per role.
        /// </summary>
        public static IEnumerable<AuthRole> FromDTO(IEnumerable<WebRole> webRoles)
        {
            List<AuthRole> roles = new List<AuthRole>();

            foreach (WebRole webRole in webRoles)
            {
                roles.Add(FromDTO(webRole));
            }

            return roles;
        }
        #endregion

        #region Private

        /// <summary>
        /// Other values are read as packed 24-bit colours. For example, 65280 gives R 0, G 255, B
        /// 0, and 0 falls outside the index range and gives black. Bits above the low 24 are
        /// ignored.
        /// </summary>
        private static ColourARGB GetColourFromCADIndex(int colour)
        {
            // Values from 1 to 255 are palette indexes, each a key of the lookup table.
            if (colour > 0 && colour < 256)
            {
                return IndexedColours[colour];
            }

            // Each channel is masked to 0–255 before Convert.ToByte, so the conversion cannot
            // overflow, even for negative inputs.
            byte R = Convert.ToByte((colour >> 16) & 0xFF);
            byte G = Convert.ToByte((colour >> 8) & 0xFF);
            byte B = Convert.ToByte((colour) & 0xFF);

            return new ColourARGB((int)R, (int)G, (int)B);
        }

        /// <summary>
        /// Builds the palette read through IndexedColours: one entry for each key from 1 to 255,
        /// every entry an opaque RGB colour. There is no key 0, which GetColourFromCADIndex never
        /// asks for.
        /// </summary>
        private static Dictionary<int, ColourARGB> GeotechnicalHatchColourLookup()
        {
            Dictionary<int, ColourARGB> colourMap = new Dictionary<int, ColourARGB>
            {
                { 1, new ColourARGB(255, 0, 0) },
                { 2, new ColourARGB(255, 255, 0) },
                { 3, new ColourARGB(0, 255, 0) },
                { 4, new ColourARGB(0, 255, 255) },
                { 5, new ColourARGB(0, 0, 255) },
                { 6, new ColourARGB(255, 0, 255) },
                { 7, new ColourARGB(255, 255, 255) },
                { 8, new ColourARGB(128, 128, 128) },
                { 9, new ColourARGB(192, 192, 192) },
                { 10, new ColourARGB(255, 0, 0) },
                { 11, new ColourARGB(255, 127, 127) },
                { 12, new ColourARGB(204, 0, 0) },
                { 13, new ColourARGB(204, 102, 102) },
                { 14, new ColourARGB(153, 0, 0) },
                { 15, new ColourARGB(153, 76, 76) },
                { 16, new ColourARGB(127, 0, 0) },
                { 17, new ColourARGB(127, 63, 63) },
                { 18, new ColourARGB(76, 0, 0) },
                { 19, new ColourARGB(76, 38, 38) },
                { 20, new ColourARGB(255, 63, 0) },
                { 21, new ColourARGB(255, 159, 127) },
                { 22, new ColourARGB(204, 51, 0) },
                { 23, new ColourARGB(204, 127, 102) },
                { 24, new ColourARGB(153, 38, 0) },
                { 25, new ColourARGB(153, 95, 76) },
                { 26, new ColourARGB(127, 31, 0) },
                { 27, new ColourARGB(127, 79, 63) },
                { 28, new ColourARGB(76, 19, 0) },
                { 29, new ColourARGB(76, 47, 38) },
                { 30, new ColourARGB(255, 127, 0) },
                { 31, new ColourARGB(255, 191, 127) },
                { 32, new ColourARGB(204, 102, 0) },
                { 33, new ColourARGB(204, 153, 102) },
                { 34, new ColourARGB(153, 76, 0) },
                { 35, new ColourARGB(153, 114, 76) },
                { 36, new ColourARGB(127, 63, 0) },
                { 37, new ColourARGB(127, 95, 63) },
                { 38, new ColourARGB(76, 38, 0) },
                { 39, new ColourARGB(76, 57, 38) },
                { 40, new ColourARGB(255, 191, 0) },
                { 41, new ColourARGB(255, 223, 127) },
                { 42, new ColourARGB(204, 153, 0) },
                { 43, new ColourARGB(204, 178, 102) },
                { 44, new ColourARGB(153, 114, 0) },
                { 45, new ColourARGB(153, 133, 76) },
                { 46, new ColourARGB(127, 95, 0) },
                { 47, new ColourARGB(127, 111, 63) },
                { 48, new ColourARGB(76, 57, 0) },
                { 49, new ColourARGB(76, 66, 38) },
                { 50, new ColourARGB(255, 255, 0) },
                { 51, new ColourARGB(255, 255, 127) },
                { 52, new ColourARGB(204, 204, 0) },
                { 53, new ColourARGB(204, 204, 102) },
                { 54, new ColourARGB(153, 153, 0) },
                { 55, new ColourARGB(153, 153, 76) },
                { 56, new ColourARGB(127, 127, 0) },
                { 57, new ColourARGB(127, 127, 63) },
                { 58, new ColourARGB(76, 76, 0) },
                { 59, new ColourARGB(76, 76, 38) },
                { 60, new ColourARGB(191, 255, 0) },
                { 61, new ColourARGB(223, 255, 127) },
                { 62, new ColourARGB(153, 204, 0) },
                { 63, new ColourARGB(178, 204, 102) },
                { 64, new ColourARGB(114, 153, 0) },
                { 65, new ColourARGB(133, 153, 76) },
                { 66, new ColourARGB(95, 127, 0) },
                { 67, new ColourARGB(111, 127, 63) },
                { 68, new ColourARGB(57, 76, 0) },
                { 69, new ColourARGB(66, 76, 38) },
                { 70, new ColourARGB(127, 255, 0) },
                { 71, new ColourARGB(191, 255, 127) },
                { 72, new ColourARGB(102, 204, 0) },
                { 73, new ColourARGB(153, 204, 102) },
                { 74, new ColourARGB(76, 153, 0) },
                { 75, new ColourARGB(114, 153, 76) },
                { 76, new ColourARGB(63, 127, 0) },
                { 77, new ColourARGB(95, 127, 63) },
                { 78, new ColourARGB(38, 76, 0) },
                { 79, new ColourARGB(57, 76, 38) },
                { 80, new ColourARGB(63, 255, 0) },
                { 81, new ColourARGB(159, 255, 127) },
                { 82, new ColourARGB(51, 204, 0) },
                { 83, new ColourARGB(127, 204, 102) },
                { 84, new ColourARGB(38, 153, 0) },
                { 85, new ColourARGB(95, 153, 76) },
                { 86, new ColourARGB(31, 127, 0) },
                { 87, new ColourARGB(79, 127, 63) },
                { 88, new ColourARGB(19, 76, 0) },
                { 89, new ColourARGB(47, 76, 38) },
                { 90, new ColourARGB(0, 255, 0) },
                { 91, new ColourARGB(127, 255, 127) },
                { 92, new ColourARGB(0, 204, 0) },
                { 93, new ColourARGB(102, 204, 102) },
                { 94, new ColourARGB(0, 153, 0) },
                { 95, new ColourARGB(76, 153, 76) },
                { 96, new ColourARGB(0, 127, 0) },
                { 97, new ColourARGB(63, 127, 63) },
                { 98, new ColourARGB(0, 76, 0) },
                { 99, new ColourARGB(38, 76, 38) },
                { 100, new ColourARGB(0, 255, 63) },
                { 101, new ColourARGB(127, 255, 159) },
                { 102, new ColourARGB(0, 204, 51) },
                { 103, new ColourARGB(102, 204, 127) },
                { 104, new ColourARGB(0, 153, 38) },
                { 105, new ColourARGB(76, 153, 95) },
                { 106, new ColourARGB(0, 127, 31) },
                { 107, new ColourARGB(63, 127, 79) },
                { 108, new ColourARGB(0, 76, 19) },
                { 109, new ColourARGB(38, 76, 47) },
                { 110, new ColourARGB(0, 255, 127) },
                { 111, new ColourARGB(127, 255, 191) },
                { 112, new ColourARGB(0, 204, 102) },
                { 113, new ColourARGB(102, 204, 153) },
                { 114, new ColourARGB(0, 153, 76) },
                { 115, new ColourARGB(76, 153, 114) },
                { 116, new ColourARGB(0, 127, 63) },
                { 117, new ColourARGB(63, 127, 95) },
                { 118, new ColourARGB(0, 76, 38) },
                { 119, new ColourARGB(38, 76, 57) },
                { 120, new ColourARGB(0, 255, 191) },
                { 121, new ColourARGB(127, 255, 223) },
                { 122, new ColourARGB(0, 204, 153) },
                { 123, new ColourARGB(102, 204, 178) },
                { 124, new ColourARGB(0, 153, 114) },
                { 125, new ColourARGB(76, 153, 133) },
                { 126, new ColourARGB(0, 127, 95) },
                { 127, new ColourARGB(63, 127, 111) },
                { 128, new ColourARGB(0, 76, 57) },
                { 129, new ColourARGB(38, 76, 66) },
                { 130, new ColourARGB(0, 255, 255) },
                { 131, new ColourARGB(127, 255, 255) },
                { 132, new ColourARGB(0, 204, 204) },
                { 133, new ColourARGB(102, 204, 204) },
                { 134, new ColourARGB(0, 153, 153) },
                { 135, new ColourARGB(76, 153, 153) },
                { 136, new ColourARGB(0, 127, 127) },
                { 137, new ColourARGB(63, 127, 127) },
                { 138, new ColourARGB(0, 76, 76) },
                { 139, new ColourARGB(38, 76, 76) },
                { 140, new ColourARGB(0, 191, 255) },
                { 141, new ColourARGB(127, 223, 255) },
                { 142, new ColourARGB(0, 153, 204) },
                { 143, new ColourARGB(102, 178, 204) },
                { 144, new ColourARGB(0, 114, 153) },
                { 145, new ColourARGB(76, 133, 153) },
                { 146, new ColourARGB(0, 95, 127) },
                { 147, new ColourARGB(63, 111, 127) },
                { 148, new ColourARGB(0, 57, 76) },
                { 149, new ColourARGB(38, 66, 76) },
                { 150, new ColourARGB(0, 127, 255) },
                { 151, new ColourARGB(127, 191, 255) },
                { 152, new ColourARGB(0, 102, 204) },
                { 153, new ColourARGB(102, 153, 204) },
                { 154, new ColourARGB(0, 76, 153) },
                { 155, new ColourARGB(76, 114, 153) },
                { 156, new ColourARGB(0, 63, 127) },
                { 157, new ColourARGB(63, 95, 127) },
                { 158, new ColourARGB(0, 38, 76) },
                { 159, new ColourARGB(38, 57, 76) },
                { 160, new ColourARGB(0, 63, 255) },
                { 161, new ColourARGB(127, 159, 255) },
                { 162, new ColourARGB(0, 51, 204) },
                { 163, new ColourARGB(102, 127, 204) },
                { 164, new ColourARGB(0, 38, 153) },
                { 165, new ColourARGB(76, 95, 153) },
                { 166, new ColourARGB(0, 31, 127) },
                { 167, new ColourARGB(63, 79, 127) },
                { 168, new ColourARGB(0, 19, 76) },
                { 169, new ColourARGB(38, 47, 76) },
                { 170, new ColourARGB(0, 0, 255) },
                { 171, new ColourARGB(127, 127, 255) },
                { 172, new ColourARGB(0, 0, 204) },
                { 173, new ColourARGB(102, 102, 204) },
                { 174, new ColourARGB(0, 0, 153) },
                { 175, new ColourARGB(76, 76, 153) },
                { 176, new ColourARGB(0, 0, 127) },
                { 177, new ColourARGB(63, 63, 127) },
                { 178, new ColourARGB(0, 0, 76) },
                { 179, new ColourARGB(38, 38, 76) },
                { 180, new ColourARGB(63, 0, 255) },
                { 181, new ColourARGB(159, 127, 255) },
                { 182, new ColourARGB(51, 0, 204) },
                { 183, new ColourARGB(127, 102, 204) },
                { 184, new ColourARGB(38, 0, 153) },
                { 185, new ColourARGB(95, 76, 153) },
                { 186, new ColourARGB(31, 0, 127) },
                { 187, new ColourARGB(79, 63, 127) },
                { 188, new ColourARGB(19, 0, 76) },
                { 189, new ColourARGB(47, 38, 76) },
                { 190, new ColourARGB(127, 0, 255) },
                { 191, new ColourARGB(191, 127, 255) },
                { 192, new ColourARGB(102, 0, 204) },
                { 193, new ColourARGB(153, 102, 204) },
                { 194, new ColourARGB(76, 0, 153) },
                { 195, new ColourARGB(114, 76, 153) },
                { 196, new ColourARGB(63, 0, 127) },
                { 197, new ColourARGB(95, 63, 127) },
                { 198, new ColourARGB(38, 0, 76) },
                { 199, new ColourARGB(57, 38, 76) },
                { 200, new ColourARGB(191, 0, 255) },
                { 201, new ColourARGB(223, 127, 255) },
                { 202, new ColourARGB(153, 0, 204) },
                { 203, new ColourARGB(178, 102, 204) },
                { 204, new ColourARGB(114, 0, 153) },
                { 205, new ColourARGB(133, 76, 153) },
                { 206, new ColourARGB(95, 0, 127) },
                { 207, new ColourARGB(111, 63, 127) },
                { 208, new ColourARGB(57, 0, 76) },
                { 209, new ColourARGB(66, 38, 76) },
                { 210, new ColourARGB(255, 0, 255) },
                { 211, new ColourARGB(255, 127, 255) },
                { 212, new ColourARGB(204, 0, 204) },
                { 213, new ColourARGB(204, 102, 204) },
                { 214, new ColourARGB(153, 0, 153) },
                { 215, new ColourARGB(153, 76, 153) },
                { 216, new ColourARGB(127, 0, 127) },
                { 217, new ColourARGB(127, 63, 127) },
                { 218, new ColourARGB(76, 0, 76) },
                { 219, new ColourARGB(76, 38, 76) },
                { 220, new ColourARGB(255, 0, 191) },
                { 221, new ColourARGB(255, 127, 223) },
                { 222, new ColourARGB(204, 0, 153) },
                { 223, new ColourARGB(204, 102, 178) },
                { 224, new ColourARGB(153, 0, 114) },
                { 225, new ColourARGB(153, 76, 133) },
                { 226, new ColourARGB(127, 0, 95) },
                { 227, new ColourARGB(127, 63, 111) },
                { 228, new ColourARGB(76, 0, 57) },
                { 229, new ColourARGB(76, 38, 66) },
                { 230, new ColourARGB(255, 0, 127) },
                { 231, new ColourARGB(255, 127, 191) },
                { 232, new ColourARGB(204, 0, 102) },
                { 233, new ColourARGB(204, 102, 153) },
                { 234, new ColourARGB(153, 0, 76) },
                { 235, new ColourARGB(153, 76, 114) },
                { 236, new ColourARGB(127, 0, 63) },
                { 237, new ColourARGB(127, 63, 95) },
                { 238, new ColourARGB(76, 0, 38) },
                { 239, new ColourARGB(76, 38, 57) },
                { 240, new ColourARGB(255, 0, 63) },
                { 241, new ColourARGB(255, 127, 159) },
                { 242, new ColourARGB(204, 0, 51) },
                { 243, new ColourARGB(204, 102, 127) },
                { 244, new ColourARGB(153, 0, 38) },
                { 245, new ColourARGB(153, 76, 95) },
                { 246, new ColourARGB(127, 0, 31) },
                { 247, new ColourARGB(127, 63, 79) },
                { 248, new ColourARGB(76, 0, 19) },
                { 249, new ColourARGB(76, 38, 47) },
                { 250, new ColourARGB(51, 51, 51) },
                { 251, new ColourARGB(91, 91, 91) },
                { 252, new ColourARGB(132, 132, 132) },
                { 253, new ColourARGB(173, 173, 173) },
                { 254, new ColourARGB(214, 214, 214) },
                { 255, new ColourARGB(255, 255, 255) }
            };
            
            // A new dictionary is returned on each call; the caching happens in IndexedColours.
            return colourMap;
        }

        /// <summary>
        /// Recursively copies a model filter tree into an existing web group. The id, the And flag
        /// and the filters are copied first, then each child group. Operators cross by name, and
        /// one unknown operator throws ArgumentException for the whole tree.
        /// </summary>
        private static void ExtractFilterGroup(HolebaseSI.Model.Common.Searching.FilterGroup DesktopFilterGroup, HoleBASESI.Web.Model.Query.Searching.FilterGroup WebFilterGroup)
        {
            WebFilterGroup.Id = DesktopFilterGroup.Id;
            WebFilterGroup.And = DesktopFilterGroup.And;

            // Reused for each filter; TryParse overwrites it on every pass.
            HoleBASESI.Web.Model.Query.Searching.Operator newOp = default(HoleBASESI.Web.Model.Query.Searching.Operator);
            foreach (var f in DesktopFilterGroup.Filters)
            {
                if (!Enum.TryParse(f.Operator.ToString(), out newOp))
                {
                    throw new ArgumentException("Cannot parse filter operator : " + f.Operator.ToString());
                }

                WebFilterGroup.Filters.Add(new HoleBASESI.Web.Model.Query.Searching.Filter
                {
                    Id = f.Id,
                    Entity = f.EntityName,
                    Property = f.PropertyName,
                    Operator = newOp,
                    Value = f.Value
                });
            }

            if (DesktopFilterGroup.FilterGroups.Count != 0)
            {
                foreach (var fg in DesktopFilterGroup.FilterGroups)
                {
                    // An empty web group is appended and then filled through Last(), so child
                    // groups keep the model's order and nesting depth.
                    WebFilterGroup.FilterGroups.Add(new HoleBASESI.Web.Model.Query.Searching.FilterGroup());
                    ExtractFilterGroup(fg, WebFilterGroup.FilterGroups.Last());
                }
            }
        }

        /// <summary>
        /// Recursive counterpart of ExtractFilterGroup for the web-to-model direction. The target
        /// group must already exist with its id; only And, the filters and the children are written
        /// here.
        /// </summary>
        private static void ExtractWebFilterGroup(HoleBASESI.Web.Model.Query.Searching.FilterGroup WebFilterGroup, HolebaseSI.Model.Common.Searching.FilterGroup HBFilterGroup)
        {
            HBFilterGroup.And = WebFilterGroup.And;

            // Add the filters.
            foreach (var f in WebFilterGroup.Filters)
            {
                // Each filter is resolved and converted by AddFilterToGroup, in DTO order.
                AddFilterToGroup(HBFilterGroup, f);
            }

            if (WebFilterGroup.FilterGroups.Count != 0)
            {
                foreach (var fg in WebFilterGroup.FilterGroups)
                {
                    // Each child is created with the web child's id before recursing, because this
                    // method never sets ids itself.
                    HBFilterGroup.FilterGroups.Add(HolebaseSI.Model.Common.Searching.FilterGroup.CreateFilterGroup(fg.Id));
                    ExtractWebFilterGroup(fg, HBFilterGroup.FilterGroups.Last());
                }
            }
        }

        /// <summary>
        /// Resolves the filter's entity and property against the configuration pack model, converts
        /// the operator by name, and coerces the value to the property's type before creating the
        /// model filter and adding it to the group.
        /// </summary>
        private static void AddFilterToGroup(HolebaseSI.Model.Common.Searching.FilterGroup filterGroup, HoleBASESI.Web.Model.Query.Searching.Filter filter)
        {
            HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition thisEntity = null;

            HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition tempProperty = null;
            object tempValue = null;

            thisEntity = ServiceLocator.CPM.Model.GetEntity(filter.Entity);

            tempProperty = ServiceLocator.CPM.Model.GetProperty(thisEntity, filter.Property);

            HolebaseSI.Model.Common.Searching.Operator newOp = HolebaseSI.Model.Common.Searching.Operator.GreaterThan;
            // The GreaterThan initial value is only a placeholder; TryParse replaces it, and a
            // failed parse throws.
            if (!HolebaseSI.Model.Common.Searching.Operator.TryParse(filter.Operator.ToString(), out newOp))
            {
                throw new ArgumentException("Cannot parse filter operator : " + filter.Operator.ToString());
            }


            // The value is copied into a local because CastObjectToPropertyType rewrites it by
            // reference.
            tempValue = filter.Value;
            CastObjectToPropertyType(ref tempValue, tempProperty);

            filterGroup.Filters.Add(
                HolebaseSI.Model.Common.Searching.Filter.CreateFilter(filter.Id,
                tempProperty, newOp, tempValue)
            );
        }

        /// <summary>
        /// Compares each token's JTokenType name with the CLR type's short name, so it matches only
        /// where the two names coincide; an empty array matches any T.
        /// </summary>
        private static bool IsAllType<T>(JArray values)
        {
            return values.All(value => value.Type.ToString().Equals(typeof(T).Name));
        }

        private static bool TryGetList<T>(JArray values, out List<T> list)
        {
            list = null;
            if (IsAllType<T>(values))
            {
                list = new List<T>((IEnumerable<T>)(object)values);
            }
            return list != null;
        }

        /// <summary>
        /// Keeps only JValue tokens and casts their raw values to T; nested arrays or objects are
        /// dropped rather than converted.
        /// </summary>
        private static IList<T> ToList<T>(JArray values)
        {
            return values.Where(value => value is JValue).Cast<JValue>().Select(value => (T)value.Value).ToList();
        }

        /// <summary>
        /// The resource message is a format string whose placeholders are filled in order from
        /// parameters, for example the entity then the property for EntityPropertyPairUnrecognised.
        /// </summary>
        private static void AddValidationError(ValidationResponse validationResponse, string message, params object[] parameters)
        {
            validationResponse.Errors.Add(new ValidationResponseEntry()
            {
                Message = String.Format(message, parameters)
            });
        }

        /// <summary>
        /// Coerces a value from JSON into the form the model filter expects for the property's CLR
        /// type. The first matching branch wins. When no branch matches, supported scalar values
        /// are kept as they are and everything else becomes null.
        /// </summary>
        public static void CastObjectToPropertyType(ref object value, HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition tempProperty)
        {
            if (value == null)
            {
                //If the value is null, no conversion is possible
            }
            else if ((value is double || value is int || value is long) && tempProperty.CLRType.Equals(typeof(decimal)))
            {
                value = Convert.ToDecimal(value);
            }
            else if (value is string && (tempProperty.CLRType.Equals(typeof(Guid)) || tempProperty.CLRType.Equals(typeof(Guid?))))
            {
                Guid guidValue;
                // A string that does not parse as a Guid stays a string after the error is logged.
                if (Guid.TryParse(value as string, out guidValue))
                {
                    value = guidValue;
                }
                else
                {
                    Log.Error("Unable to parse string '{0}' as Guid ", value);
                }
            }  
            //Catch the condition if the value sent is a string type of TimeSpan and the property is a TimeSpan so it can be converted. If it fails we still with a value of type string and will blow up later.
            else if (value is string && (tempProperty.CLRType.Equals(typeof(TimeSpan)) || tempProperty.CLRType.Equals(typeof(TimeSpan?))))
            {
                TimeSpan timeSpanValue;
                if (TimeSpan.TryParse(value as string, out timeSpanValue))
                {
                    value = timeSpanValue;
                }
                else
                {
                    Log.Error("Unable to parse string '{0}' as TimeSpan ", value);
                }
            }
            else if (value is string && (tempProperty.CLRType.Equals(typeof(HolebaseSI.Model.PickList)) || tempProperty.CLRType.Equals(typeof(HolebaseSI.Model.PickList))))
            {
                Guid guidValue;
                if (Guid.TryParse(value as string, out guidValue))
                {
                    value = guidValue;
                }
                else
                {
                    Log.Error("Unable to parse string '{0}' as Guid ", value);
                }
            }
            else if (value is JArray)
            {
                JArray tempArray = (JArray)(value);
                // Each check compares the JSON token type name (for example "String", "Float",
                // "Boolean") with the CLR type's short name. "String" and "Boolean" match string
                // and bool. Arrays of "Float" or "Integer" tokens become a List<double>. An empty
                // array satisfies the string check first, so it becomes an empty List<string>.
                if (IsAllType<string>(tempArray))
                {
                    value = ToList<string>(tempArray);
                }
                else if (tempArray.All(token => token.Type == JTokenType.Float || token.Type == JTokenType.Integer))
                {
                    // Integer and float tokens are both widened to double, so [1, 2.5] becomes a
                    // List<double> of 1.0 and 2.5.
                    value = tempArray.Select(token => (double)token).ToList();
                }
                else if (IsAllType<bool>(tempArray))
                {
                    // Reached only for non-empty arrays whose tokens are all Boolean, because an
                    // empty array already matched the string check.
                    value = ToList<bool>(tempArray);
                }
                else
                {
                    // An array that mixes JSON token types, or whose tokens are not string,
                    // numeric or boolean, becomes null.
                    value = null;
                }
            }
            else if (!(value is decimal || value is DateTime || value is string || value is bool || value is Guid))
            {
                // Specific cast pointless.
                value = null;
            }
        }

        /// <summary>
        /// Returns null for no id, an empty string when the id matches no user, and otherwise first
        /// name and surname joined by a space, for example "Ann Lee". The second argument of
        /// GetUserById is passed as true.
        /// </summary>
        private static string GetFormattedUserName(Guid? userId)
        {
            if (userId != null)
            {
                var user = ServiceLocator.Manager.Auth.GetUserById((Guid)userId, true);
                if (user != null)
                {
                    return String.Format("{0} {1}", user["FirstName"], user["Surname"]);
                }
                else { return String.Empty; }
            }
            return null;
        }

        /// <summary>
        /// A null geometry gives null; any other geometry gives the string from
        /// SqlGeometry.ToString().
        /// </summary>
        private static string GeometryToString(Microsoft.SqlServer.Types.SqlGeometry geometry)
        {
            if (geometry == null)
            {
                return null;
            }

            return geometry.ToString();
        }
        #endregion
    }

}

/*
 * Moves geotechnical interpretation between the active Civil 3D drawing and the database service
 * reached through ServiceLocator.Manager.InterpretedData. On save, cross-section alignments are
 * read into GeotechnicalCrossSection records and written as new rows or as new versions of
 * existing rows. Each alignment then gets its database id, root id, name and version as XRecords
 * in its extension dictionary. The breakline and boundary operations of TIN surfaces named in the
 * strata point group settings are turned into correlation and boundary lines tagged with surface
 * id, operation order and version. On load, stored cross sections become alignments and stored
 * lines are rebuilt as feature lines, breaklines and boundaries on surfaces with matching names.
 * The XRecord key constants below are the shared state that links drawing objects to database rows
 * between these calls.
 */
using ACAD = Autodesk.AutoCAD;
using AcadDbServices = Autodesk.AutoCAD.DatabaseServices;
using AcadGeo = Autodesk.AutoCAD.Geometry;
using CivilDbServices = Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Geometry = Autodesk.AutoCAD.Geometry;
using CivilAppServices = Autodesk.Civil.ApplicationServices;
using COGOPoints = Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using BGS = Cydaria.HoleBASESI_CAD.Manager.BGS;
using Model = Cydaria.HolebaseSI.Model;
using InterpretedData = Cydaria.HolebaseSI.Model.InterpretedData;
using NHibernate.Util;
using Cydaria.HolebaseSI.Model.InterpretedData;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using static Cydaria.HoleBASESI_CAD.Manager.Common.Utilities;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Microsoft.SqlServer.Types;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// Stateless apart from the extension dictionary XRecords it reads and writes, so every call
    /// reopens drawing objects through its own transaction or through the one passed in.
    /// </summary>
    public static class InterpretedDataManager
    {
        /// <summary>
        /// Key of the XRecord holding the Id of the alignment's current InterpretedCrossSection
        /// row. Having this record is what counts as "already stored" in GetModelledAlignments,
        /// GetAlignmentsKeydOnDBId, GetAlignmentsLinkedToFeatureLines and GetDbIdFromAlignmentId.
        /// </summary>
        private const String HBSI_CROSS_SECTION_ALIGNMENT_ID_XREF = "HBSI_Cross_Section_Alignment_Id";
        /// <summary>
        /// Root id shared by all versions of one cross section; SaveGeotechnicalCrossSections
        /// copies it onto each new version row, while the Id under the key above changes with every
        /// version.
        /// </summary>
        private const String HBSI_CROSS_SECTION_ALIGNMENT_ROOT_ID_XREF = "HBSI_Cross_Section_Alignment_Root_Id";
        /// <summary>
        /// Stores the alignment name as it was written to the drawing; GetSectionsMetadata reads it
        /// back into PreviousAlignmentName.
        /// </summary>
        private const String HBSI_CROSS_SECTION_ALIGNMENT_NAME_XREF = "HBSI_Cross_Section_Alignment_Name";

        /// <summary>
        /// Links a TIN surface to its InterpretedSurface row. SaveSurfaceOperations reads it to
        /// decide between creating version 1 and incrementing the stored version.
        /// </summary>
        private const String HBSI_INTERPRETED_SURFACE_ID_XREF = "HBSI_Interpreted_Surface_Id";
        /// <summary>
        /// Holds a list of feature line ObjectIds. The same key is used on surfaces, by
        /// RestoreBreakline, and on alignments, by AddFeatureLineIdsOnAlignment.
        /// ReloadSurfaceOperations erases the listed lines of each surface.
        /// </summary>
        public const String HBSI_INTERPRETED_FEATURELINE_IDS_XREF = "HBSI_Interpreted_FeatureLine_Ids";
        /// <summary>
        /// Flag read by GetModelledAlignments to tell modified alignments apart;
        /// SetAlignmentVersionMetadata removes it every time a version is written, so a just-saved
        /// alignment reads as unmodified.
        /// </summary>
        public const String HBSI_MODIFIED_INTERPRETATION_XREF = "HBSI_Modified_Interpretation";

        /// <summary>
        /// Version of the cross section, written as a double XRecord value by
        /// SetAlignmentVersionMetadata.
        /// </summary>
        private const String HBSI_CROSS_SECTION_VERSION_XREF = "HBSI_Cross_Section_Version";

        private const String HBSI_LOADED_FEATURE_LINE_POINTS_XREF = "HBSI_Loaded_Feature_Line_Points";

        /// <summary>
        /// Return the alignments of the drawing classified by their modelling state
        /// </summary>
        public static CrossSectionStats GetModelledAlignments()
        {
            // All four lists start empty, so a drawing without alignments returns a stats object
            // with nothing in it rather than null.
            var stats = new CrossSectionStats();

            var alignmentIds = CivilAppServices.CivilApplication.ActiveDocument.GetAlignmentIds();
            if (alignmentIds.Count > 0)
            {
                List<ObjectId> filteredAlignmentIds = new List<ObjectId>();
                using (var transaction = new OpenCloseAcadTransaction())
                {
                    foreach (ObjectId alignmentId in alignmentIds)
                    {
                        Boolean isKLB = false;
                        Boolean isUpdate = false;

                        var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                        // An alignment is treated as stored when its id XRecord can be read as a
                        // Guid; the value itself is not used here.
                        if (ExtensionDictionaryManager.GetXRecordAsGuid(alignment, HBSI_CROSS_SECTION_ALIGNMENT_ID_XREF, transaction).HasValue)
                        {
                            isKLB = true;
                        }
                        // A missing flag comes back without a value and is treated like false.
                        var hasModifications = ExtensionDictionaryManager.GetXRecordAsBool(alignment, HBSI_MODIFIED_INTERPRETATION_XREF, transaction);
                        if (hasModifications.HasValue && hasModifications.Value)
                        {
                            isUpdate = true;
                        }

                        // The two flags put each alignment into exactly one list. For example,
                        // stored and modified goes to UpdatedCrossSections, not stored but
                        // modified to NewCrossSections, stored and unmodified to
                        // UneffectedCrossSections, and neither to IgnoredCrossSections.
                        if(isUpdate)
                        {
                            if(isKLB)
                            {
                                stats.UpdatedCrossSections.Add(alignmentId);
                            }
                            else
                            {
                                stats.NewCrossSections.Add(alignmentId);
                            }
                        }
                        else
                        {       
                            if (isKLB)
                            {
                                stats.UneffectedCrossSections.Add(alignmentId);
                            }
                            else
                            {
                                stats.IgnoredCrossSections.Add(alignmentId);
                            }
                        }
                    }
                }
            }

            return stats; 
        }

        /// <summary>
        /// Save Surface Operations to the database
        /// </summary>
        public static void SaveSurfaceOperations(IEnumerable<ObjectId> filteredAlignmentIds)
        {
            // A non-null list puts the method in filtered mode. In that mode, breaklines that do
            // not lie on one of the given alignments are not saved.
            var considerModifiedAlignmentsOnly = false;
            if(filteredAlignmentIds != null)
            {
                considerModifiedAlignmentsOnly = true;
            }

            // With no list, every alignment in the document is used, both for the cross-section
            // save and for matching breaklines to alignments.
            if (filteredAlignmentIds == null)
            {                
                var alignmentIds = CivilAppServices.CivilApplication.ActiveDocument.GetAlignmentIds();
                var alignmentIdList = new List<ObjectId>();
                // Copies the ObjectIdCollection into a List so it can be handed on as
                // IEnumerable<ObjectId>.
                foreach (ObjectId alignmentId in alignmentIds)
                {
                    alignmentIdList.Add(alignmentId);
                }

                filteredAlignmentIds = alignmentIdList;
            }

            // Surface name to ObjectId map; surfaces are found by exact, case-sensitive name
            // equality with the strata group name.
            var surfaceMap = ObjectIdToName.GetSurfaceNames();
            
            // Save Geotechnical Cross Sections
            var geotechnicalCrossSections = InterpretedDataManager.SaveGeotechnicalCrossSections(filteredAlignmentIds);
            
            // Cross sections are saved first, so that geotechnicalCrossSections already holds
            // their new database ids when correlation lines are linked to them below.
            var settings = COGOPointsManager.GetPointGroupSettings();
            // The block is entered when either kind of surface is configured, but only
            // StrataSurfaces is walked, so XYZ surfaces contribute no rows.
            if ((settings.StrataSurfaces.Count > 0 || settings.XYZSurfaces.Count > 0))
            {
                var surfaceOperations = new List<InterpretedData.InterpretedSurface>();

                using (var transaction = new NestedAcadTransaction())
                {                  
                    foreach (StrataGroupMetadata groupMetadata in settings.StrataSurfaces)
                    {
                        // The first surface whose name equals the group name is used; a group with
                        // no such surface is skipped.
                        ObjectId? surfaceId = surfaceMap.FirstOrDefault(x => x.Name.Equals(groupMetadata.Name))?.Id;

                        if(surfaceId.HasValue && surfaceId != ObjectId.Null)
                        {

                            // Only TIN surfaces are handled; any other surface type casts to null
                            // and is skipped.
                            var surface = transaction.GetObject(surfaceId.Value, OpenMode.ForRead) as TinSurface;
                            
                            if(surface != null)
                            {
                                // The Guid XRecord is the link back to an earlier save of this
                                // surface.
                                var surfaceRootId = ExtensionDictionaryManager.GetXRecordAsGuid(surface, HBSI_INTERPRETED_SURFACE_ID_XREF, transaction);
                                InterpretedData.InterpretedSurface interpretedSurface = null;
                                if(surfaceRootId.HasValue)
                                {
                                    // The database is checked as well, so an XRecord pointing at a
                                    // row that no longer exists also leads to the new-surface
                                    // branch.
                                    interpretedSurface = ServiceLocator.Manager.InterpretedData.GetInterpretedSurface(surfaceRootId.Value);
                                }
                                

                                // A new surface starts at version 1. Its generated Id is stamped
                                // onto the TIN at once, so the next save finds it and increments
                                // the version instead.
                                if(interpretedSurface == null)
                                {
                                    //This surface is new to PC
                                    interpretedSurface = new InterpretedData.InterpretedSurface(groupMetadata.Name, groupMetadata.StratumId.IsTop);
                                    interpretedSurface.Version = 1;

                                    //Save resulting TIN surface on extended dictionary
                                    InterpretedDataManager.AddSurfaceMetadataToExtensionDictionary(interpretedSurface.Id, transaction, surface);
                                }
                                else
                                {                            
                                    // An existing surface moves one version on; for example,
                                    // stored version 3 becomes 4, and every boundary line saved
                                    // now carries 4.
                                    interpretedSurface.Version++;
                                }
                                

                                var correlationLines = new List<InterpretedData.InterpretedCorrelationLine>();
                                var boundaryLines = new List<InterpretedData.InterpretedBoundaryLine>();

                                // The index i becomes each line's Order, counted over all
                                // operations of the surface. For example, operations breakline,
                                // boundary, breakline give correlation orders 0 and 2 and boundary
                                // order 1.
                                for (int i = 0; (i < surface.Operations.Count); i++)
                                {
                                    var surfaceOperation = surface.Operations[i];
                                    if (surfaceOperation is SurfaceOperationAddBreakline)
                                    {
                                        var addBreaklinesOperation = (surfaceOperation as SurfaceOperationAddBreakline);
                                        
                                        // Only the vertices of the first breakline in the
                                        // operation are tested. The result is the first alignment
                                        // whose base curve passes through all of them in plan, or
                                        // ObjectId.Null when none does.
                                        var lineGeometry = InterpretedDataManager.GetAlignmentId(addBreaklinesOperation[0].Vertices, filteredAlignmentIds, transaction);                                       
                                        
                                        // In filtered mode, a breakline that lies on none of the
                                        // given alignments is dropped before it is converted.
                                        if(considerModifiedAlignmentsOnly)
                                        {                                            
                                            if(!considerModifiedAlignmentsOnly)
                                            {
                                                continue;
                                            }
                                            else if(lineGeometry == ObjectId.Null)
                                            {
                                                continue;
                                            }
                                        }
                                        

                                        // Converts the breakline parameters and geometry; the type
                                        // mapping is in GetLineFromAddBreaklineOperation.
                                        var correlationLine = InterpretedDataManager.GetLineFromAddBreaklineOperation(addBreaklinesOperation);
                                        correlationLine.Order = i;
                                        correlationLine.uui_InterpretedSurface = interpretedSurface.Id;
                                        // Defaults to the surface version and is overwritten below
                                        // when the line belongs to a saved cross section.
                                        correlationLine.Version = interpretedSurface.Version;

                                        correlationLines.Add(correlationLine);

                                        // Links the correlation line to the cross-section row this
                                        // save has just written for its alignment.
                                        if(lineGeometry != ObjectId.Null)
                                        {
                                            var alignment = geotechnicalCrossSections.FirstOrDefault(x => x.AlignmentId == lineGeometry);
                                            if(alignment != null)
                                            {
                                                // AlignmentDbId holds the Id of the newly written
                                                // row, because SaveGeotechnicalCrossSections updated
                                                // it in place before returning.
                                                correlationLine.uui_InterpretedCrossSection = geotechnicalCrossSections.FirstOrDefault(x => x.AlignmentId == lineGeometry).AlignmentDbId.Value;
                                                if(alignment.Section != null)
                                                {
                                                    // The line takes the cross section's version rather
                                                    // than the surface's. For example, a surface at
                                                    // version 4 and a section at version 2 give the line
                                                    // version 2.
                                                    correlationLine.Version = alignment.Section.Version;
                                                }
                                            }
                                        }


                                    }
                                    else if (surfaceOperation is SurfaceOperationAddBoundary)
                                    {
                                        // Boundary lines are not matched to alignments and are
                                        // kept in filtered mode as well.
                                        var boundaryLine = InterpretedDataManager.GetBoundaryLineFromAddBoundaryOperation(surfaceOperation as SurfaceOperationAddBoundary);
                                        boundaryLine.uui_InterpretedSurface = interpretedSurface.Id;
                                        boundaryLine.Order = i;
                                        boundaryLine.Version = interpretedSurface.Version;

                                        boundaryLines.Add(boundaryLine);
                                    }

                                }

                                // A surface with no lines of either kind is not saved, so its
                                // incremented version never reaches the database.
                                if (correlationLines.Count > 0 || boundaryLines.Count > 0)
                                {
                                    if (correlationLines.Count > 0)
                                    {
                                        // A list is only assigned when it has entries; otherwise
                                        // the property keeps whatever the surface object held when
                                        // it was fetched or built.
                                        interpretedSurface.CorrelationLines = correlationLines;
                                    }
                                    if (boundaryLines.Count > 0)
                                    {
                                        interpretedSurface.BoundaryLines = boundaryLines;
                                    }

                                    surfaceOperations.Add(interpretedSurface);
                                }
                            }
                        }
                    }
                }

                if(surfaceOperations.Count > 0)
                {
                    //Save operations to Database
                    var alignmentIdsWithVersion = new HashSet<Guid?>();

                    foreach(var geoAlign in geotechnicalCrossSections)
                    {
                        if(geoAlign.AlignmentPreviousDbId.HasValue)
                        {
                            alignmentIdsWithVersion.Add(geoAlign.AlignmentPreviousDbId);
                        }
                    }

                    // Calls the private overload, which splits the surfaces into inserts and
                    // updates by version.
                    InterpretedDataManager.SaveSurfaceOperations(surfaceOperations, alignmentIdsWithVersion);
                }
                
            }
        }

        /// <summary>
        /// Load surface operations and applies them on the drawing using width surface name
        /// </summary>
        /// <param name="surfaceId"></param>
        public static void LoadSurfaceOperations(ObjectId surfaceId)
        {
           // Every stored surface is fetched and the one whose Name equals the drawing surface's
           // name is used.
           var surfaceOperations = GetSurfaceOperations();
            if (surfaceOperations != null && surfaceOperations.Count > 0)
            {
                string surfaceName = null;
                using (var transaction = new NestedAcadTransaction())
                {
                    var surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                    // When the id is not a TIN surface the name stays null, no stored surface
                    // matches it, and nothing is restored.
                    surfaceName = surface?.Name;
                }

                // The site dictionary is passed by ref down to SiteManager.GetSite, so every
                // restored line shares the same dictionary.
                var sites = SiteManager.GetSites();

                // Null when there is no name match, the stored surface has no lines, or no strata
                // group has that name.
                var modelledSurface = GetStrataGroupMetadataAndSurface(surfaceOperations.FirstOrDefault(x => x.Name.Equals(surfaceName)));
                if(modelledSurface != null)
                {
                    RestoreSurfaceInterpretation(ref sites, modelledSurface.Item1, modelledSurface.Item2);
                }

                // Regenerates the editor view so the rebuilt breaklines and boundaries are drawn.
                DocumentManager.Editor.Regen();
            }
        }

        /// <summary>
        /// Load all the surface operations from the database and applies them on the drawing
        /// </summary>
        public static void LoadSurfaceOperations()
        {
            var surfaceOperations = GetSurfaceOperations();
            if (surfaceOperations != null && surfaceOperations.Count > 0)
            {                
                var sites = SiteManager.GetSites();

                // All pairs are resolved first and restored afterwards, so a stored surface with
                // no strata group or no lines is skipped without affecting the others.
                var modelledSurfaces = new List<Tuple<StrataGroupMetadata, InterpretedData.InterpretedSurface>>();
                
                foreach(InterpretedData.InterpretedSurface surface in surfaceOperations)
                {
                    var modelledSurface = GetStrataGroupMetadataAndSurface(surface);
                    if (modelledSurface != null)
                    {
                        modelledSurfaces.Add(modelledSurface);
                    }

                }

                // Each restore opens its own transaction and rebuilds the surface name and
                // alignment maps.
                foreach (var surfaceInterpretation in modelledSurfaces)
                {
                    RestoreSurfaceInterpretation(ref sites, surfaceInterpretation.Item1, surfaceInterpretation.Item2);
                }

                DocumentManager.Editor.Regen();
            }
        }

        /// <summary>
        /// Erase the interpreted feature lines of the modelled surfaces and load the surface operations again
        /// </summary>
        public static void ReloadSurfaceOperations()
        {
            using (var transaction = new NestedAcadTransaction())
            {
                // Only surfaces that XYZManager.IsHBSISurface accepts are cleared; other surfaces
                // keep their feature lines.
                foreach (ObjectId surfaceId in StrataManager.GetSurfaceIds())
                {
                    var surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                    if (surface != null && XYZManager.IsHBSISurface(surface, transaction))
                    {
                        // Ids come from the list RestoreBreakline wrote on the surface; null or
                        // already erased entries are skipped.
                        var featureLineIds = ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(surface, HBSI_INTERPRETED_FEATURELINE_IDS_XREF, transaction);
                        foreach (ObjectId featureLineId in featureLineIds)
                        {
                            if (!featureLineId.IsNull && !featureLineId.IsErased)
                            {
                                var featureLine = transaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;
                                if (featureLine != null)
                                {
                                    featureLine.Erase();
                                }
                            }
                        }

                        // The surface is opened for read, so it is upgraded just long enough to
                        // remove the list, which lets the next restore start a fresh one.
                        surface.UpgradeOpen();
                        ExtensionDictionaryManager.RemoveXRecord(HBSI_INTERPRETED_FEATURELINE_IDS_XREF, surface, transaction);
                        surface.DowngradeOpen();
                    }
                }
            }

            // Runs after the erase transaction has ended, then rebuilds every stored surface
            // through LoadSurfaceOperations.
            LoadSurfaceOperations();
        }

        /// <summary>
        /// Returns the strata group of the surface when the surface holds correlation or boundary lines
        /// </summary>
        private static Tuple<StrataGroupMetadata, InterpretedSurface> GetStrataGroupMetadataAndSurface(InterpretedSurface surface)
        {
            Tuple<StrataGroupMetadata, InterpretedSurface> modelledSurface = null;

            if (surface != null)
            {
                // A surface counts as modelled when either line collection exists and has at least
                // one entry.
                if ((surface.CorrelationLines != null && surface.CorrelationLines.Count() > 0) || (surface.BoundaryLines != null && surface.BoundaryLines.Count() > 0))
                {
                    // Settings are read again on each call, so the group comes from the current
                    // point group settings.
                    var settings = COGOPointsManager.GetPointGroupSettings();
                    if (settings.StrataSurfaces.Count > 0)
                    {
                        // The first strata group whose name equals the stored surface name is
                        // used; the pairing is returned only when one is found.
                        var groupMetadata = settings.StrataSurfaces.FirstOrDefault(x => x.Name.Equals(surface.Name));
                        if (groupMetadata != null)
                        {
                            modelledSurface = Tuple.Create(groupMetadata, surface);
                        }
                    }
                }
            }

            return modelledSurface;
        }
                
        /// <summary>
        /// Restore the interpretation of a tin surface from the database.
        /// </summary>
        private static void RestoreSurfaceInterpretation(ref Dictionary<string, ObjectId> sites, StrataGroupMetadata groupMetadata, InterpretedSurface surface)
        {
            // Both maps are built before the transaction opens. The alignment map is null when the
            // drawing has no alignments, and RestoreBreakline checks for that.
            var surfaceMap = ObjectIdToName.GetSurfaceNames();
            var alignmentsMap = GetAlignmentsKeydOnDBId();

            using (var transaction = new NestedAcadTransaction())
            {
                // The drawing surface is found by the group name, which
                // GetStrataGroupMetadataAndSurface has already matched to the stored surface name.
                ObjectId? surfaceId = surfaceMap.FirstOrDefault(x => x.Name.Equals(groupMetadata.Name))?.Id;

                if (surfaceId.HasValue && surfaceId.Value != ObjectId.Null)
                {

                    var surfaceDb = transaction.GetObject(surfaceId.Value, OpenMode.ForRead) as TinSurface;

                    if (surfaceDb != null)
                    {   
                        // Correlation lines are rebuilt before boundaries, each in the order the
                        // service returned them; the Order field is not used to sort here.
                        if (surface.CorrelationLines != null)
                        {
                            foreach (var correlationLine in surface.CorrelationLines)
                            {
                                RestoreBreakline(ref sites, groupMetadata, transaction, surfaceDb, correlationLine, alignmentsMap);
                            }
                        }

                        
                        if (surface.BoundaryLines != null)
                        {
                            foreach (var boundaryLine in surface.BoundaryLines)
                            {
                                RestoreBoundaries(ref sites, groupMetadata, transaction, surfaceDb, boundaryLine);
                            }
                        }

                        //Storing the information in the aux tables on the new surface
                        InterpretedDataManager.AddSurfaceMetadataToExtensionDictionary(surface.Id, transaction, surfaceDb);
                        
                    }

                 }
            }
        }


        /// <summary>
        /// Save Cross Sections metadata to the database
        /// </summary>
        public static List<GeotechnicalCrossSection> SaveGeotechnicalCrossSections(IEnumerable<ObjectId> alignmentIds)
        {
            // New rows, replacement rows for changed sections, and the superseded rows that are
            // deleted before the replacements are saved.
            List<InterpretedData.InterpretedCrossSection> crossSections = new List<InterpretedData.InterpretedCrossSection>();
            List<InterpretedData.InterpretedCrossSection> updatedCrossSections = new List<InterpretedData.InterpretedCrossSection>();
            List<InterpretedData.InterpretedCrossSection> previousCrossSections = new List<InterpretedData.InterpretedCrossSection>();

            //Get Cross sections
            var geotechnicalCrossSections = InterpretedDataManager.GetSectionsMetadata(alignmentIds);

            InterpretedData.InterpretedCrossSection crossSection = null;

            // A section counts as new when no database row was found for it, either because it has
            // no id XRecord or because that id has no row.
            List<GeotechnicalCrossSection> newSections = geotechnicalCrossSections.Where(x => x.Section == null).ToList();
            List<GeotechnicalCrossSection> updatedSections = geotechnicalCrossSections.Where(x => x.Section != null).ToList();

            foreach (GeotechnicalCrossSection alignment in newSections)
            {
                // Geometry is built from the plan vertices read off the alignment's polyline.
                var geometry = SqlGeometryManager.CreateGeometry(alignment.Points);
                // A new cross section gets a fresh RootId and version 1; its Id is read straight
                // after construction to update the record.
                crossSection = new InterpretedData.InterpretedCrossSection
                               {
                                    RootId = Guid.NewGuid(),
                                    Name = alignment.AlignmentName,
                                    uui_Project = ServiceLocator.Manager.Project.CurrentProjectID.Value,
                                    Geometry = geometry,
                                    Version = 1
                               };

                crossSections.Add(crossSection);

                // The record is updated in place, which lets the caller find the new ids in the
                // returned list.
                alignment.AlignmentDbId = crossSection.Id;
                alignment.AlignmentRootDbId = crossSection.RootId;
                alignment.Section = crossSection;
            }

            foreach (GeotechnicalCrossSection alignment in updatedSections)
            {
                // The old row is kept for deletion before its replacement is saved.
                previousCrossSections.Add(alignment.Section);
                var geometry = SqlGeometryManager.CreateGeometry(alignment.Points);
                // The new version reuses the RootId and adds one to the version. For example, a
                // stored version 2 row is replaced by a row with a new Id and version 3.
                crossSection = new InterpretedData.InterpretedCrossSection
                               {
                                   RootId = alignment.AlignmentRootDbId.Value,
                                   Name = alignment.AlignmentName,
                                   uui_Project = ServiceLocator.Manager.Project.CurrentProjectID.Value,
                                   Geometry = geometry,
                                   Version = alignment.Section.Version + 1
                               };

                updatedCrossSections.Add(crossSection);

                // The replaced row's Id becomes AlignmentPreviousDbId, which SaveSurfaceOperations
                // collects and passes on to UpdateInterpretedSurfaces.
                alignment.AlignmentPreviousDbId = alignment.AlignmentDbId;
                alignment.AlignmentDbId = crossSection.Id;
                alignment.AlignmentRootDbId = crossSection.RootId;
                alignment.Section = crossSection;
            }

            if (crossSections.Count > 0)
            {
                ServiceLocator.Manager.InterpretedData.SaveCrossSectionAlignments(crossSections);
            }

            if (updatedCrossSections.Count > 0)
            {
                // Old rows are deleted before their replacements are saved.
                ServiceLocator.Manager.InterpretedData.DeleteCrossSectionAlignments(previousCrossSections);
                ServiceLocator.Manager.InterpretedData.SaveCrossSectionAlignments(updatedCrossSections);
            }

            // Every processed alignment, new or updated, is opened for write and stamped with the
            // current Id, RootId, name and version. This also clears its modified flag.
            using (var transaction = new NestedAcadTransaction())
            {
                foreach(GeotechnicalCrossSection section in geotechnicalCrossSections)
                {
                    var alignment = transaction.GetObject(section.AlignmentId, OpenMode.ForWrite) as Alignment;
                    AddAlignmentMetadataToExtensionDictionary(section.Section.Id, section.Section.RootId, section.AlignmentName, section.Section.Version, transaction, alignment);
                }                          
            }

            // The caller uses the updated AlignmentId and AlignmentDbId pairs to link correlation
            // lines to cross sections.
            return geotechnicalCrossSections;
        }


        /// <summary>
        /// Load Geotechnical Cross Section
        /// </summary>
        public static void LoadGeotechnicalCrossSections()
        {
            var alignments = GetGeotechnicalCrossSections();

            // The count is logged before the null check, so a null result is logged as 0.
            Log.Debug("[Interpreted Data Manager] Cross-section Alignments count: {0}", alignments == null ? 0: alignments.Count());

            if (alignments != null && alignments.Count() > 0)
            {
                //Get names of existing alignments, in order to validate if the cross sections already exist
                var alignmentNames = ProfileManager.GetAllAlignmentNames();
                // Keyed on the cross-section Id XRecord; null when the drawing has no alignments,
                // in which case every stored section is restored.
                var alignmentTable = GetAlignmentsKeydOnDBId();

                using (var transaction = new NestedAcadTransaction())
                {
                    foreach (var alignment in alignments)
                    {
                        // A stored cross section is restored only when no drawing alignment
                        // already carries its Id, so repeated loads do not add duplicates.
                        if (alignmentTable == null || !alignmentTable.ContainsKey(alignment.Id))
                        {
                            // The name set is shared and grows inside RestoreCrossSections, so
                            // sections restored in this loop get distinct names.
                            RestoreCrossSections(transaction, alignment, alignmentNames);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Save the BGS cross sections within the boundary and load them in the drawing
        /// </summary>
        /// <param name="boundary"></param>
        /// <param name="groundSurfaceId"></param>
        public static void SaveBGSCrossSectionsAndReload(String boundary, ObjectId groundSurfaceId)
        {
            var bgs = new BGS.BGSGeotechnicalObjectManager();
            // The boundary string is in the comma-separated form produced by
            // GetBoundaryAsBGSString.
            var crossSections = bgs.GetInterpretedCrossSections(boundary);

            // The fetched sections are saved to the database first, then loaded through the
            // general loader, which creates alignments only for rows no drawing alignment
            // references yet.
            ServiceLocator.Manager.InterpretedData.SaveCrossSectionAlignments(crossSections);

            LoadGeotechnicalCrossSections();

            // Runs after the load, with the ground surface id the caller supplied.
            bgs.CreateFakeProfiles(groundSurfaceId);
        }

        /// <summary>
        /// Add feature lines on the object dictionary of the alignment
        /// </summary>
        /// <param name="alignmentId"></param>
        /// <param name="featureLineId"></param>
        public static Boolean AddFeatureLineIdsOnAlignment(ObjectId alignmentId, ObjectId featureLineId, AcadTransaction transaction)
        {
            Boolean hasAdded = false;

            // Null or erased alignment ids are skipped and the method returns false.
            if (alignmentId != ObjectId.Null && !alignmentId.IsErased)
            {
                // A non-alignment object casts to null, which also returns false.
                var alignment = transaction.GetObject(alignmentId, OpenMode.ForWrite) as Alignment;
                if (alignment != null)
                {
                    // Reads the current list, appends and writes it back in full. Duplicates are
                    // not checked, so adding the same id twice stores it twice.
                    var existingFeatureLineIds = ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(alignment, HBSI_INTERPRETED_FEATURELINE_IDS_XREF, transaction);
                    existingFeatureLineIds.Add(featureLineId);
                    ExtensionDictionaryManager.AddRelatedObjectIdsToExtensionDictionary(alignment, existingFeatureLineIds, HBSI_INTERPRETED_FEATURELINE_IDS_XREF, transaction);
                    // The alignment was opened for write inside the caller's transaction, so it is
                    // downgraded again before returning.
                    alignment.DowngradeOpen();
                    hasAdded = true;
                }
            }

            return hasAdded;
        }


        /// <summary>
        /// This function deletes Geotechnical Cross Section in the database given the Autocad ObjectId
        /// </summary>
        /// <param name="alignmentId"></param>
        public static void DeleteGeotechnicalCrossSectionAlignment(ObjectId alignmentId)
        {
            // An alignment without the id XRecord leaves the database untouched.
            Guid? alignmentDbId = GetDbIdFromAlignmentId(alignmentId);
            if(alignmentDbId.HasValue)
            {
                DeleteGeotechnicalCrossSection(alignmentDbId.Value);
            }
        }

        /// <summary>
        /// This function deletes Geotechnical Cross Section in the database given the Autocad ObjectId
        /// </summary>
        /// <param name="alignmentId"></param>
        public static void DeleteGeotechnicalCrossSectionFromDb(ObjectId alignmentId)
        {
            // Removes the database rows only; the drawing alignment and its feature lines stay.
            Guid? alignmentDbId = GetDbIdFromAlignmentId(alignmentId);
            if (alignmentDbId.HasValue)
            {
                //Delete correlation lines associated with this alignment
                var correlationLines = ServiceLocator.Manager.InterpretedData.GetInterpretedCorrelationLinesBasedOnAlignment(alignmentDbId.Value);
                ServiceLocator.Manager.InterpretedData.DeleteCorrelationLines(correlationLines);

                //Delete Cross Section
                DeleteGeotechnicalCrossSection(alignmentDbId.Value);
            }
            else
            {
                Log.Information("Selected cross section alignment does not exist in db");
            }
        }

        /// <summary>
        /// This function deletes Geotechnical Cross Section in the drawing given the Autocad ObjectId
        /// </summary>
        /// <param name="alignmentId"></param>
        public static void DeleteGeotechnicalCrossSectionFromDrawing(ObjectId alignmentId)
        {
            // The returned ids are the strip feature lines of the alignment's profile views; they
            // are erased before the alignment.
            List<ObjectId> profileStrip = ProfileManager.RemoveProfileStripsForAllProfileViews(alignmentId);
            using (var transaction = new NestedAcadTransaction())
            {
                foreach (var profileStripId in profileStrip)
                {
                    var stripProfile = transaction.GetObject(profileStripId, OpenMode.ForWrite) as FeatureLine;
                    stripProfile.Erase();
                }
                // Drawing-only counterpart of DeleteGeotechnicalCrossSectionFromDb; no database
                // row is touched.
                var alignment = transaction.GetObject(alignmentId, OpenMode.ForWrite) as Alignment;
                alignment.Erase();
            }            
        }

        /// <summary>
        /// Returns the polyline in the format for BGS
        /// Example: 446242,125.4898,230878.1193,125.3459
        /// </summary>
        /// <param name="_boundaryId"></param>
        /// <returns></returns>
        public static String GetBoundaryAsBGSString(ObjectId _boundaryId)
        {
            // Stays null, with an error logged, when the id is not a Polyline or the polyline is
            // not closed.
            String boundaryValue = null;

            var boundaryPoints = new List<String>();

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {

                Polyline twodPolyline = transaction.GetObject(_boundaryId, OpenMode.ForRead) as Polyline;
                if (twodPolyline != null)
                {
                    if(twodPolyline.Closed)
                    {
                        // Only plan X and Y of each vertex are written. Invariant culture keeps
                        // '.' as the decimal separator, so it cannot collide with the comma
                        // separators.
                        for (int i = 0; i < twodPolyline.NumberOfVertices; i++)
                        {
                            var point = twodPolyline.GetPoint2dAt(i);
                            boundaryPoints.Add(String.Format(CultureInfo.InvariantCulture, "{0},{1}", point.X, point.Y));
                        }

                        // Closes the ring by repeating the first pair when the last pair differs.
                        // For example, vertices (0,0), (10,0), (10,5) give "0,0,10,0,10,5,0,0".
                        if(!boundaryPoints.First().Equals(boundaryPoints.Last()))
                        {
                            boundaryPoints.Add(boundaryPoints.First());
                        }


                        // Pairs and the coordinates inside each pair share the comma separator,
                        // giving a flat x,y,x,y list.
                        boundaryValue = String.Join(",", boundaryPoints);                       
                    }
                    else
                    {
                        Log.Error("Boundary is not closed polygon");
                    }

                }
                else
                {
                    Log.Error("Boundary is null");
                }

            }

            return boundaryValue;
        }


        #region Private Methods

        /// <summary>
        /// Returns the Points Geometry of Cross Sections
        /// </summary>
        private static List<GeotechnicalCrossSection> GetSectionsMetadata(IEnumerable<ObjectId> alignmentIds)
        {
            // One record per input id, in input order, whether or not the alignment has ever been
            // stored.
            List<GeotechnicalCrossSection> sections = new List<GeotechnicalCrossSection>();
            using (var transaction = new NestedAcadTransaction())
            {
                GeotechnicalCrossSection section = null;

                foreach (var alignmentId in alignmentIds)
                {
                    section = new GeotechnicalCrossSection();
                    var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;

                    section.AlignmentId = alignmentId;
                    // Each of the three XRecord reads gives null when its record is absent.
                    section.AlignmentDbId = ExtensionDictionaryManager.GetXRecordAsGuid(alignment, HBSI_CROSS_SECTION_ALIGNMENT_ID_XREF, transaction);
                    section.AlignmentRootDbId = ExtensionDictionaryManager.GetXRecordAsGuid(alignment, HBSI_CROSS_SECTION_ALIGNMENT_ROOT_ID_XREF, transaction);
                    section.PreviousAlignmentName = ExtensionDictionaryManager.GetXRecordAsText(alignment, HBSI_CROSS_SECTION_ALIGNMENT_NAME_XREF, transaction);

                    section.AlignmentName = alignment.Name;

                    //Create a temporal polyline and extract the points
                    var polylineId = alignment.GetPolyline();
                    var polyline = transaction.GetObject(polylineId, OpenMode.ForWrite) as AcadDbServices.Polyline;
                    // An alignment whose polyline has fewer than two vertices is still returned,
                    // with Points left null.
                    if(polyline.NumberOfVertices > 1)
                    {
                        section.Points = new Geometry.Point3dCollection();
                        for (int i = 0; i < polyline.NumberOfVertices; i++)
                        {
                            section.Points.Add(polyline.GetPoint3dAt(i));
                        }
                    }
                    
                    sections.Add(section);
                    // The polyline is erased after its vertices are copied, so the drawing keeps
                    // only the alignment.
                    polyline.Erase();
                }
            }

            // Database lookups run after the drawing transaction has closed. Section stays null
            // when there is no id or no row, which marks the record as new for
            // SaveGeotechnicalCrossSections.
            foreach(var section in sections)
            {
                if(section.AlignmentDbId.HasValue)
                {
                    section.Section = ServiceLocator.Manager.InterpretedData.GetCrossSectionAlignment(section.AlignmentDbId.Value);
                }
            }


            return sections;
        }

        /// <summary>
        /// Creates one drawing alignment from a stored cross section and stamps it with the row's
        /// metadata, using the caller's transaction.
        /// </summary>
        private static void RestoreCrossSections(AcadTransaction transaction, InterpretedData.InterpretedCrossSection crossSection, HashSet<String> existingAlignmentNames)
        {       
            //Create temporal polyline
            Geometry.Point3dCollection pointCollection = SqlGeometryManager.GetPointsFromSingleGeometry(crossSection.Geometry);
            // A geometry that yields no point collection is skipped and no alignment is created.
            if (pointCollection != null)
            {
                // The polyline is closed when the first and last stored points are equal.
                Boolean isClosed = pointCollection[0] == pointCollection[pointCollection.Count - 1];

                var polyline = new Polyline3d(Poly3dType.SimplePoly, pointCollection, isClosed);
                // The polyline is added to the drawing through the transaction so it can serve as
                // the source for CreateAlignment.
                var polylineId = transaction.Save(polyline);

                var name = crossSection.Name;
                // A missing name, or one that is already used in the drawing, is replaced with a
                // name from Utilities.GetNewName, based on "Alignment" when the stored name is
                // null.
                if (name == null || existingAlignmentNames.Contains(name))
                {
                    name = Utilities.GetNewName(name ?? "Alignment", existingAlignmentNames);
                }
                // The chosen name is added to the set so later sections in the same load cannot
                // take it.
                existingAlignmentNames.Add(name);

                var alignmentId = ProfileManager.CreateAlignment(polylineId, name, true);
                
                Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForWrite) as Alignment;
                // Uses the final drawing name, so a renamed section stores its new name in the
                // name XRecord.
                AddAlignmentMetadataToExtensionDictionary(crossSection.Id, crossSection.RootId, name, crossSection.Version, transaction, alignment);
                
            }
            
        }

        /// <summary>
        /// Writes the four XRecords that link an alignment to one cross-section row; the caller
        /// must already have the alignment open for write.
        /// </summary>
        private static void AddAlignmentMetadataToExtensionDictionary(Guid alignmentDbId, Guid alignmentRootDbId, String name, int version, AcadTransaction transaction, Alignment alignment)
        {
            var alignmentIdXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateGuidXValue(alignmentDbId));
            ExtensionDictionaryManager.AddXRecord(HBSI_CROSS_SECTION_ALIGNMENT_ID_XREF, alignment, alignmentIdXRecord, transaction);
            
            var alignmentRootIdXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateGuidXValue(alignmentRootDbId));
            ExtensionDictionaryManager.AddXRecord(HBSI_CROSS_SECTION_ALIGNMENT_ROOT_ID_XREF, alignment, alignmentRootIdXRecord, transaction);


            var alignmentNameXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(name));
            ExtensionDictionaryManager.AddXRecord(HBSI_CROSS_SECTION_ALIGNMENT_NAME_XREF, alignment, alignmentNameXRecord, transaction);

            // Writing the version also removes the modified flag.
            SetAlignmentVersionMetadata(version, transaction, alignment);
        }

        private static void SetAlignmentVersionMetadata(int version, AcadTransaction transaction, Alignment alignment)
        {
            // Removing the flag makes GetModelledAlignments list the alignment as
            // UneffectedCrossSections until the flag is set again.
            ExtensionDictionaryManager.RemoveXRecord(HBSI_MODIFIED_INTERPRETATION_XREF, alignment, transaction);
            
            // The integer version is stored as a double XRecord value; for example, version 3 is
            // written as 3.0.
            var xRecordVersion = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(Convert.ToDouble(version)));
            ExtensionDictionaryManager.AddXRecord(HBSI_CROSS_SECTION_VERSION_XREF, alignment, xRecordVersion, transaction);
        }

        /// <summary>
        /// Gets the Metadata for Geotechnical Cross Sections
        /// </summary>
        private static IEnumerable<InterpretedData.InterpretedCrossSection> GetGeotechnicalCrossSections()
        {
            // Every cross section the service returns; LoadGeotechnicalCrossSections filters out
            // those already in the drawing.
            return ServiceLocator.Manager.InterpretedData.GetCrossSectionAlignments();
        }

        /// <summary>
        /// Delete cross-section alignment
        /// </summary>
        private static void DeleteGeotechnicalCrossSection(Guid alignmentDbId)
        {
            // The row is fetched again by Id and deleted only if it exists, so an unknown Id does
            // nothing.
            var crossSection = ServiceLocator.Manager.InterpretedData.GetCrossSectionAlignment(alignmentDbId);
            if(crossSection != null)
            {
                ServiceLocator.Manager.InterpretedData.DeleteCrossSectionAlignment(crossSection);
            }            
        }

        /// <summary>
        /// Returns the GUID of contained in XRecord within an Alignment Object
        /// </summary>
        /// <param name="alignmentId">ObjectId of an Alignment</param>
        /// <returns></returns>
        private static Guid? GetDbIdFromAlignmentId(ObjectId alignmentId)
        {
            Guid? id = null;

            using (var transaction = new NestedAcadTransaction())
            {
                var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                // Null when the alignment has no id XRecord; callers then skip any database work.
                id = ExtensionDictionaryManager.GetXRecordAsGuid(alignment, HBSI_CROSS_SECTION_ALIGNMENT_ID_XREF, transaction);
            }

            return id;
        }

        /// <summary>
        /// Current Implementation cross-sections alignment only
        /// </summary>
        /// <returns></returns>
        private static Dictionary<Guid, List<ObjectId>> GetAlignmentsLinkedToFeatureLines()
        {
            // Null when the drawing has no alignments, and an empty dictionary when none of them
            // is both stored and linked to feature lines.
            Dictionary<Guid, List<ObjectId>> alignmentDict = null;

            var alignmentIds = CivilAppServices.CivilApplication.ActiveDocument.GetAlignmentIds();
            if (alignmentIds.Count > 0)
            {
                alignmentDict = new Dictionary<Guid, List<ObjectId>>();
                using (var transaction = new NestedAcadTransaction())
                {
                    foreach (ObjectId alignmentId in alignmentIds)
                    {
                        var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                        var id = ExtensionDictionaryManager.GetXRecordAsGuid(alignment, HBSI_CROSS_SECTION_ALIGNMENT_ID_XREF, transaction);

                        if(id.HasValue)
                        {
                            var featureLineIds = ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(alignment, HBSI_INTERPRETED_FEATURELINE_IDS_XREF, transaction);
                            if(featureLineIds.Count > 0)
                            {
                                // Dictionary.Add throws ArgumentException when two alignments
                                // carry the same id XRecord.
                                alignmentDict.Add(id.Value, featureLineIds);
                            }
                        }
                    }
                }
                
            }

            return alignmentDict;
        }

        private static Dictionary<Guid, ObjectId> GetAlignmentsKeydOnDBId()
        {
            // Maps cross-section row Id to drawing alignment; null when the drawing has no
            // alignments.
            Dictionary<Guid, ObjectId> alignmentDict = null;

            var alignmentIds = CivilAppServices.CivilApplication.ActiveDocument.GetAlignmentIds();
            if (alignmentIds.Count > 0)
            {
                alignmentDict = new Dictionary<Guid, ObjectId>();
                using (var transaction = new NestedAcadTransaction())
                {
                    foreach (ObjectId alignmentId in alignmentIds)
                    {
                        var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                        var id = ExtensionDictionaryManager.GetXRecordAsGuid(alignment, HBSI_CROSS_SECTION_ALIGNMENT_ID_XREF, transaction);

                        if (id.HasValue)
                        {
                            // Dictionary.Add throws ArgumentException when two alignments carry
                            // the same id XRecord.
                            alignmentDict.Add(id.Value, alignmentId);
                        }
                    }
                }

            }

            return alignmentDict;
        }



        /// <summary>
        /// Restore Boundaries on TIN
        /// </summary>
        private static void RestoreBoundaries(ref Dictionary<string, ObjectId> sites, StrataGroupMetadata groupMetadata, AcadTransaction transaction, TinSurface tin, InterpretedBoundaryLine boundaryLine)
        {
            // The stored geometry gives the boundary vertices, which the Outer branch passes in
            // directly.
            Geometry.Point3dCollection pointCollection = SqlGeometryManager.GetPointsFromSingleGeometry(boundaryLine.Geometry);

            // Outer boundaries are added straight from the points and return early, so the switch
            // case for Outer below is never reached.
            if (boundaryLine.BoundaryType == InterpretedData.BoundaryType.Outer)
            {
                tin.BoundariesDefinition.AddBoundaries(pointCollection, Convert.ToDouble(boundaryLine.MidOrdinateDistance), Autodesk.Civil.SurfaceBoundaryType.Outer, false);
                return;
            }

            //Create polyline from collection
            var polyline = new Polyline3d(Poly3dType.SimplePoly, pointCollection, false);
            var polylineId = transaction.Save(polyline);

            var idCollection = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
            idCollection.Add(polylineId);

            Autodesk.Civil.SurfaceBoundaryType boundaryType;
            // Show and Hide map to the matching Civil 3D types; the default branch, taken by
            // DataClip among others, casts the integer 1 to the boundary type.
            switch (boundaryLine.BoundaryType)
            {
                case InterpretedData.BoundaryType.Outer:
                    boundaryType = Autodesk.Civil.SurfaceBoundaryType.Outer;
                    break;
                case InterpretedData.BoundaryType.Show:
                    boundaryType = Autodesk.Civil.SurfaceBoundaryType.Show;
                    break;
                case InterpretedData.BoundaryType.Hide:
                    boundaryType = Autodesk.Civil.SurfaceBoundaryType.Hide;
                    break;
                default:
                    boundaryType = (Autodesk.Civil.SurfaceBoundaryType)1;
                    break;
            }

            // The midOrdinate distance stored as decimal is converted back to double for the Civil
            // 3D call.
            tin.BoundariesDefinition.AddBoundaries(idCollection, Convert.ToDouble(boundaryLine.MidOrdinateDistance), boundaryType, true);
        }

        /// <summary>
        /// Restores Correlation Lines to TIN
        /// </summary>
        private static void RestoreBreakline(ref Dictionary<string, ObjectId> sites, StrataGroupMetadata groupMetadata, AcadTransaction transaction, TinSurface tin, InterpretedCorrelationLine correlationLine, Dictionary<Guid, ObjectId> alignmentsMap)
        {
            // The stored geometry gives the breakline vertices, including Z, which is applied to
            // the feature line below.
            Geometry.Point3dCollection pointCollection = SqlGeometryManager.GetPointsFromSingleGeometry(correlationLine.Geometry);
            // A line whose first and last points are equal is rebuilt as a closed polyline.
            Boolean isClosed = pointCollection[0] == pointCollection[pointCollection.Count - 1];

            //Create polyline from collection
            var polyline = new Polyline3d(Poly3dType.SimplePoly, pointCollection, isClosed);
            var polylineId = transaction.Save(polyline);

            // The site is found or created by strata group name through the shared site
            // dictionary.
            var siteId = SiteManager.GetSite(groupMetadata.Name, ref sites);
            // Names are a fixed prefix, the group name and a new Guid, so every restored line gets
            // a unique name; for example, group Clay gives the prefix followed by "Clay_" and a
            // Guid.
            var featureLineId = FeatureLine.Create(String.Format("{0}{1}_{2}", "CYTEZA_Breakline_", groupMetadata.Name, Guid.NewGuid()), polylineId, siteId);
            var featureLine = transaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;

            // The feature line is recorded on an alignment only when the line references a cross
            // section and a drawing alignment carries that row's Id.
            if(correlationLine.uui_InterpretedCrossSection != default(Guid) && alignmentsMap != null && alignmentsMap.ContainsKey(correlationLine.uui_InterpretedCrossSection))
            {
                InterpretedDataManager.AddFeatureLineIdsOnAlignment(alignmentsMap[correlationLine.uui_InterpretedCrossSection], featureLineId, transaction);
            }
            
            // The new id is appended to the surface's list, which ReloadSurfaceOperations later
            // uses to erase these lines. The surface is upgraded only for the write, because it
            // was opened for read.
            var featureLineIds = ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(tin, HBSI_INTERPRETED_FEATURELINE_IDS_XREF, transaction);
            featureLineIds.Add(featureLineId);
            tin.UpgradeOpen();
            ExtensionDictionaryManager.AddRelatedObjectIdsToExtensionDictionary(tin, featureLineIds, HBSI_INTERPRETED_FEATURELINE_IDS_XREF, transaction);
            tin.DowngradeOpen();

            //Delete the duplicated point. 
            var lengthToCut = isClosed ? pointCollection.Count - 1 : pointCollection.Count;
            for (int i = 0; i < lengthToCut; i++)
            {
                featureLine.SetPointElevation(i, pointCollection[i].Z);
            }

            //Clean garbage
            polyline.Erase(true);

            var featureLineIdCollection = new ObjectIdCollection();
            featureLineIdCollection.Add(featureLineId);

            //Apply Correlation Line
            switch (correlationLine.CorrelationLineType)
            {
                case InterpretedData.CorrelationLineType.Standard:
                    tin.BreaklinesDefinition.AddStandardBreaklines(featureLineIdCollection,
                        Convert.ToDouble(correlationLine.MidOrdinateDistance),
                        Convert.ToDouble(correlationLine.MaximumDistance),
                        Convert.ToDouble(correlationLine.WeedingDistance),
                        Convert.ToDouble(correlationLine.WeedingAngle));
                    break;
                case InterpretedData.CorrelationLineType.NonDestructive:
                    tin.BreaklinesDefinition.AddNonDestructiveBreaklines(featureLineIdCollection, Convert.ToDouble(correlationLine.MidOrdinateDistance));
                    break;
                case InterpretedData.CorrelationLineType.Destructive:
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns whether the object is an alignment
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public static Boolean IsAlignment(ObjectId objectId, AcadTransaction transaction)
        {
            // Opens the object for read and returns true when it casts to an Alignment.
            return (transaction.GetObject(objectId, OpenMode.ForRead) as Alignment) != null;
        }

        /// <summary>
        /// This method is to return Correlation Line details from an surface operation.
        /// This will assume the operation is add breakline
        /// </summary>
        private static InterpretedData.InterpretedCorrelationLine GetLineFromAddBreaklineOperation(SurfaceOperationAddBreakline surfaceOperation)
        {

            // The double-valued Civil 3D parameters are stored as decimals; RestoreBreakline
            // converts them back to double.
            var surfaceBreakline = new InterpretedData.InterpretedCorrelationLine();
            surfaceBreakline.MaximumDistance = Convert.ToDecimal(surfaceOperation.MaximumDistance);
            surfaceBreakline.MidOrdinateDistance = Convert.ToDecimal(surfaceOperation.MidOrdinateDistance);
            surfaceBreakline.WeedingAngle = Convert.ToDecimal(surfaceOperation.WeedingAngle);
            surfaceBreakline.WeedingDistance = Convert.ToDecimal(surfaceOperation.WeedingDistance);
            surfaceBreakline.Description = surfaceOperation.Description;

            //Obtain line type
            switch (surfaceOperation.BreaklineType)
            {
                // MaximumDistanceAndHighAccuracy is stored as Destructive, and RestoreBreakline
                // does not add Destructive lines back to the surface.
                case Autodesk.Civil.SurfaceBreaklineType.MaximumDistanceAndHighAccuracy:
                    surfaceBreakline.CorrelationLineType = InterpretedData.CorrelationLineType.Destructive;
                    break;

                case Autodesk.Civil.SurfaceBreaklineType.NonDest:
                    surfaceBreakline.CorrelationLineType = InterpretedData.CorrelationLineType.NonDestructive;
                    break;

                // Any other breakline type is stored as Standard.
                default:
                    surfaceBreakline.CorrelationLineType = InterpretedData.CorrelationLineType.Standard;
                    break;
            }

            //There will exist only one surfaceoperation
            foreach (SurfaceBreakline surfaceBL in surfaceOperation)
            {
                // Only the first breakline's vertices become the geometry; if the operation has no
                // breaklines, Geometry stays unset.
                surfaceBreakline.Geometry = SqlGeometryManager.CreateGeometry(surfaceBL.Vertices);
                break;
            }

            return surfaceBreakline;
        }

        /// <summary>
        /// This method is to return Boundary Line details from an surface operation
        /// </summary>
        private static InterpretedBoundaryLine GetBoundaryLineFromAddBoundaryOperation(SurfaceOperationAddBoundary surfaceOperation)
        {
            // The mid-ordinate distance is the only numeric parameter kept for boundaries.
            var boundaryLine = new InterpretedData.InterpretedBoundaryLine();
            boundaryLine.MidOrdinateDistance = Convert.ToDecimal(surfaceOperation.MidOrdinateDistance);

            //Obtain line type
            switch (surfaceOperation.BoundaryType)
            {
                case Autodesk.Civil.SurfaceBoundaryType.Outer:
                    boundaryLine.BoundaryType = InterpretedData.BoundaryType.Outer;
                    break;

                case Autodesk.Civil.SurfaceBoundaryType.Show:
                    boundaryLine.BoundaryType = InterpretedData.BoundaryType.Show;
                    break;

                case Autodesk.Civil.SurfaceBoundaryType.Hide:
                    boundaryLine.BoundaryType = InterpretedData.BoundaryType.Hide;
                    break;

                default:
                    // Any other Civil 3D boundary type is stored as DataClip, which
                    // RestoreBoundaries sends to its default branch.
                    boundaryLine.BoundaryType = InterpretedData.BoundaryType.DataClip;
                    break;
            }

            //There will exist only one surfaceoperation
            foreach (SurfaceBoundary surfaceBL in surfaceOperation)
            {
                // Only the first boundary's vertices are stored, as with breaklines.
                boundaryLine.Geometry = SqlGeometryManager.CreateGeometry(surfaceBL.Vertices);
                break;
            }

            return boundaryLine;
        }

        /// <summary>
        /// Append the information of the interpretation to allow rebuild operation if user is willing 
        /// to rebuild the molding since last time interpreted
        /// </summary>
        /// <param name="surfaceDbId"></param>
        private static void AddSurfaceMetadataToExtensionDictionary(Guid surfaceDbId, AcadTransaction transaction, TinSurface surface)
        {
            // The same key is read by SaveSurfaceOperations to find the surface's row on the next
            // save.
            var surfaceDbIdXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateGuidXValue(surfaceDbId));
            ExtensionDictionaryManager.AddXRecord(HBSI_INTERPRETED_SURFACE_ID_XREF, surface, surfaceDbIdXRecord, transaction);
        }

        private static List<InterpretedSurface> GetSurfaceOperations()
        {
            // Callers still test for null, but ToList on the returned sequence gives an empty list
            // when there is nothing stored.
            return ServiceLocator.Manager.InterpretedData.GetInterpretedSurfaces().ToList();
        }

        private static void SaveSurfaceOperations(List<InterpretedSurface> surfaceOperations, HashSet<Guid?> alignmentIds)
        {
            // Version 1 surfaces are inserted and all others updated. For example, surfaces at
            // versions 1 and 4 give one insert and one update, and only the update receives the
            // set of replaced cross-section ids.
            ServiceLocator.Manager.InterpretedData.SaveInterpretedSurfaces(surfaceOperations.Where(x => x.Version == 1));
            ServiceLocator.Manager.InterpretedData.UpdateInterpretedSurfaces(surfaceOperations.Where(x => x.Version != 1), alignmentIds);
        }

        /// <summary>
        /// This function returns the wouldbe ObjectId of the alignment that contains the points of the breakline.
        /// </summary>
        /// <param name="points"></param>
        private static ObjectId GetAlignmentId(Geometry.Point3dCollection points, IEnumerable<ObjectId> alignmentIds, AcadTransaction transaction)
        {
            // A default ObjectId equals ObjectId.Null, which callers read as "no alignment".
            var returnValue = new ObjectId();

            // Alignments are tried in list order and the first one that contains every point wins,
            // so with overlapping alignments the earlier one is chosen.
            foreach(var alignmentId in alignmentIds)
            {              
                var areAllPointsPartOfAlignment = true;

                //check if alignment is a valid alignment type from the active document 
                var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;

                // With an empty point collection no test fails, so the first alignment in the list
                // is returned.
                foreach(Geometry.Point3d point in points)
                {
                    //Check if first point belongs to this alignment
                    if (!IsPoint2dOnCurve(alignment.BaseCurve, point))
                    {
                        areAllPointsPartOfAlignment = false;
                        break;
                    }
                }

                if(areAllPointsPartOfAlignment)
                {
                    returnValue = alignmentId;
                    break;
                }
                
            }

            return returnValue;
        }

        public static Boolean IsPoint2dOnCurve(Curve curve, Geometry.Point3d point)
        {
            Boolean isPointOnCurve = false;

            try
            {
                // Z is set to 0 before the test. For example, (10, 5, 42) is tested as (10, 5, 0),
                // and the point counts as on the curve when the gap is within the global
                // equal-point tolerance.
                var pointFlatten = new Geometry.Point3d(point.X, point.Y, 0);
                isPointOnCurve = (curve.GetClosestPointTo(pointFlatten, false) - pointFlatten).Length <= Autodesk.AutoCAD.Geometry.Tolerance.Global.EqualPoint;
            }
            catch
            { 
            }
            

            return isPointOnCurve;
        }

        public static Boolean IsPointOnCurve(Curve curve, Geometry.Point3d point)
        {
            Boolean isPointOnCurve = false;

            try
            {
                // A full 3D test with a fixed 0.001 tolerance. For example, a point 0.0005 off the
                // curve counts as on it and one 0.002 off does not; any exception gives false.
                isPointOnCurve = (curve.GetClosestPointTo(point, false) - point).Length <= 0.001;
            }
            catch
            {

            }


            return isPointOnCurve;
        }
        #endregion

    }
}

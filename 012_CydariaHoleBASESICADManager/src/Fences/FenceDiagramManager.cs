/*
 * Builds 3D fence-diagram geometry for alignments from their cross-section profiles. It records
 * the ids of the resulting entities, plus an optional thickness, in xrecords on each alignment, so
 * that fences can later be found, rebuilt or erased. Public methods open a NestedAcadTransaction
 * and hand it to private overloads, so one operation shares one transaction. Creation walks the
 * alignment's cross sections, tags each section's entities with a Geology "Code" property and then
 * rewrites the alignment metadata. The geometry helpers turn profile PVIs into station-bounded top
 * and base point lists, split them at profile breaks and top/base crossings, cap them at the
 * ground surface and add matching vertices for lofting. The stick component and the layer cache
 * are loaded lazily and shared per instance.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;

namespace Cydaria.HoleBASESI_CAD.Manager.Fences
{
   public partial class FenceDiagramManager
   {
      #region "Constants"

      /// <summary>
      /// Key of the extension-dictionary xrecord that lists the fence entity ids.
      /// AddFenceMetadataToAlignment writes it and GetFenceComponentOptionsFromMetadata reads it;
      /// only its presence with at least one id makes an alignment count as having a fence.
      /// </summary>
      private const string HBSI_FENCE_DIAGRAM_IDS_XREF = "CYTEZA_Fence_Diagram_Ids";
      /// <summary>
      /// Key of the xrecord holding the fence thickness as one double. It is removed when no
      /// thickness is supplied, and it reads back as 0 when absent.
      /// </summary>
      private const string HBSI_FENCE_DIAGRAM_THICKNESS_XREF = "CYTEZA_Fence_Diagram_Thickness";

      #endregion

      #region "Private Members"

      /// <summary>
      /// Loaded with _layers by EnsureLayerNamingExist. GetLayer tolerates null here and then
      /// yields a null layer name.
      /// </summary>
      private LayerNamingSettings _layerNamingSettings;
      /// <summary>
      /// Per-strata cache of layer id/name and 3D style, so each strata's layer is ensured only
      /// once per instance. It stays null until EnsureLayerNamingExist runs, so that call must come
      /// before GetLayer, which indexes it directly.
      /// </summary>
      private Dictionary<string, Tuple<ObjectIdToName, GeologyStyle>> _layers;
      /// <summary>
      /// Fetched on first CreateLoftedSurface or Rebuild call and reused afterwards; GetLayer asks
      /// it for 3D stick styles.
      /// </summary>
      private Stick3dComponent _stick3dComponent;

      /// <summary>
      /// Backing field for Ruled; GetLoftOptions reads it each time loft options are built.
      /// </summary>
      private bool _ruled;
      #endregion

      #region "Properties"

      /// <summary>
      /// Gets/sets whether or not the lofted surface forms ruled surfaces between cross sections
      /// </summary>
      public bool Ruled
      {
         get { return _ruled; }
         set { _ruled = value; }
      }

      /// <summary>
      /// Gets/sets whether or not to remove the construction lines that are used to create the 3d component. 
      /// </summary>
      public bool DeleteConstructionLines { get; set; } = true;

      #endregion
      #region "Constructor"

      /// <summary>
      /// Does no work: settings, the layer cache and the stick component are all loaded lazily when
      /// first needed.
      /// </summary>
      public FenceDiagramManager()
      {
      }

      /// <summary>
      /// Called at the start of both creation paths so style lookups have a component; the null
      /// check keeps the first one fetched for the life of the instance.
      /// </summary>
      private void InitialiseStick3dComponent()
      {
         if (_stick3dComponent == null)
         {
            _stick3dComponent = DocumentManager.Get3dStickComponent();
         }
      }

      #endregion

      #region "Public Methods"

      /// <summary>
      /// Given a list of Alignment or Profile View ObjectIds, return a unique list of alignment ids. 
      /// </summary>
      public HashSet<ObjectId> GetAlignmentIdsFromProfiles(List<ObjectId> profileAndAlignmentIds)
      {
         // A HashSet, so several profile views on one alignment, or an alignment passed alongside
         // its own profile view, contribute the alignment id only once.
         HashSet<ObjectId> alignmentIds = new HashSet<ObjectId>();
         using (var transaction = new NestedAcadTransaction())
         {
            foreach (var profileOrAlignmentId in profileAndAlignmentIds)
            {
               // The as-cast gives null for any object that is not a ProfileView, which sends it
               // to the else branch.
               var profileView = transaction.GetObject(profileOrAlignmentId, OpenMode.ForRead) as ProfileView;
               if (profileView != null)
               {
                  alignmentIds.Add(profileView.AlignmentId);
               }
               else
               {
                  // Any id that is not a profile view is taken as an alignment id without a type
                  // check. Example: [view on A1, A1, A2] yields {A1, A2}.
                  alignmentIds.Add(profileOrAlignmentId);
               }
            }
         }
         return alignmentIds;
      }

      /// <summary>
      /// Public API for creating a lofted surface, will log any exceptions.
      /// </summary>
      public void CreateLoftedSurface(FenceDiagramOptions options, ObjectId alignmentId, FenceCreationErrors errors)
      {
         InitialiseStick3dComponent();

         // The private overload runs inside this transaction, so every section, property and
         // metadata write of one alignment shares it.
         using (var transaction = new NestedAcadTransaction())
         {
            try
            {
               CreateLoftedSurface(options, transaction, alignmentId, errors);
            }
            catch (Exception e)
            {
               // Any exception from creation is logged at Information level and not rethrown, so
               // the caller is not interrupted by a failed alignment.
               Log.Information("3D Fence Diagram could not be created", e);
            }
         }
      }

      /// <summary>
      /// Given a list of alignment ids, which may or may not have fence diagram metadata,
      /// returns the FenceComponentOptions of those alignments whose metadata still holds ids that are not erased.
      /// Returns null if there are none.
      /// </summary>
      public List<FenceComponentOptions> GetExistingFenceComponentOptionsFromMetadata(List<ObjectId> alignmentIds)
      {
         // Stays null until an alignment with surviving components is found, so "nothing found" is
         // returned as null rather than as an empty list.
         List<FenceComponentOptions> options = null;
         if (alignmentIds != null)
         {
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
               foreach (var alignmentId in alignmentIds)
               {
                  var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                  // Returns null when the alignment stores no fence ids.
                  var fenceOptions = GetFenceComponentOptionsFromMetadata(alignment, transaction);
                  if (fenceOptions != null)
                  {
                     // RemoveErasedComponents drops erased ids and can replace fenceOptions with
                     // null when none remain, hence the second null check.
                     RemoveErasedComponents(ref fenceOptions);

                     if (fenceOptions != null)
                     {
                        if(options == null)
                        {
                           options = new List<FenceComponentOptions>();
                        }
                        options.Add(fenceOptions);
                     }
                  }
               }
            }
         }

         return options;
      }

      /// <summary>
      /// Given an ObjectId which should be an alignment. Return the associated FenceComponentOptions, provided the ids all have valid ObjectIds. 
      /// If any of the ObjectIds contained within the xrecord data, are actually erased. The Erased ids would be removed. 
      /// FenceComponentOptions will be null if no metadata, or incorrect data types.
      /// </summary>
      public FenceComponentOptions GetVerifiedFenceComponentOptionsFromMetadata(ObjectId alignmentId)
      {
         // Opens its own transaction and delegates to the private overload; the result is null for
         // no metadata or when every stored id has been erased.
         FenceComponentOptions fenceOptions;
         using (AcadTransaction transaction = new NestedAcadTransaction())
         {
            var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
            fenceOptions = GetVerifiedFenceComponentOptionsFromMetadata(alignment, transaction);
         }

         return fenceOptions;
      }

      /// <summary>
      /// Erases the components of every listed fence in one shared transaction; the alignment
      /// xrecords are not touched here.
      /// </summary>
      public void DeleteFenceDiagrams(List<FenceComponentOptions> existingFences)
      {
         using (AcadTransaction transaction = new NestedAcadTransaction())
         {
            foreach (var fenceComponentOption in existingFences)
            {
               DeleteFenceDiagram(fenceComponentOption, transaction);
            }
         }
      }

      /// <summary>
      /// Single-fence form of the method above, with its own transaction.
      /// </summary>
      public void DeleteFenceDiagrams(FenceComponentOptions existingFence)
      {
         using (AcadTransaction transaction = new NestedAcadTransaction())
         {
            DeleteFenceDiagram(existingFence, transaction);
         }
      }

      /// <summary>
      /// Creates a new lofted surface before deleting the original. This ensures that should there be any issues
      /// in regenerating the 3d fence diagram, the original diagram is not lost. 
      /// </summary>
      public void Rebuild(FenceComponentOptions existingFence, FenceCreationErrors errors)
      {
         InitialiseStick3dComponent();
         // Only the thickness is stored in metadata, so Ruled and the other loft settings come
         // from this manager instance, not from the original build.
         FenceDiagramOptions options = new FenceDiagramOptions() { Thickness = existingFence.Thickness, AlignmentIds = new List<ObjectId>() { existingFence.AlignmentId } };
         using (AcadTransaction transaction = new NestedAcadTransaction())
         {
            // Creation runs first and overwrites the alignment metadata with the new ids.
            // existingFence still holds the old ids, so the following delete erases only the
            // previous entities and leaves the new ones listed on the alignment.
            CreateLoftedSurface(options, transaction, existingFence.AlignmentId, errors);
            DeleteFenceDiagram(existingFence, transaction);
         }
      }

      #endregion

      #region "Private Methods"

      /// <summary>
      /// Return ObjectId's with metadata. Validates the metadata to ensure ids are valid and it is a valid metadata data type.
      /// Erased ids are removed; null is returned if all ids have been erased. 
      /// Returns null if no/invalid metadata. 
      /// </summary>
      private FenceComponentOptions GetVerifiedFenceComponentOptionsFromMetadata(Alignment alignment, AcadTransaction transaction)
      {
         // Reads the raw ids and thickness; null means no ids xrecord or an empty one.
         var options = GetFenceComponentOptionsFromMetadata(alignment, transaction);

         if (options != null)
         {
            // Passed by ref because RemoveErasedComponents replaces options with null when every
            // id is gone.
            RemoveErasedComponents(ref options);
         }

         return options;
      }

      private void RemoveErasedComponents(ref FenceComponentOptions options)
      {
         // Walks backwards so RemoveAt does not shift entries not yet visited. Example: [a, erased
         // b, c]: i=2 keeps c, i=1 removes b, i=0 keeps a, leaving [a, c].
         for (int i = options.FenceComponentIds.Count - 1; i >= 0; i--)
         {
            if (options.FenceComponentIds[i].IsErased || options.FenceComponentIds[i].IsEffectivelyErased)
            {
               options.FenceComponentIds.RemoveAt(i);
            }
         }

         // An options object with no live ids is reported as null, the same as having no metadata.
         if (options.FenceComponentIds.Count == 0)
         {
            options = null;
         }
      }

      private void DeleteFenceDiagram(FenceComponentOptions options, AcadTransaction transaction)
      {
         foreach (ObjectId entityId in options.FenceComponentIds)
         {
            // Ids already erased are skipped because opening an erased object for write would
            // fail.
            if (!entityId.IsErased && !entityId.IsEffectivelyErased)
            {
               transaction.GetObject(entityId, OpenMode.ForWrite).Erase();
            }
         }
      }

      private void AddFenceMetadataToAlignment(Alignment alignment, List<ObjectId> fenceComponentIds, double? thickness, AcadTransaction transaction)
      {
         // The alignment arrives open for read; it is upgraded for the dictionary writes and
         // downgraded at the end, returning to the mode the caller opened it in.
         alignment.UpgradeOpen();
         // An empty list removes the ids xrecord instead of writing an empty one, so later lookups
         // find no fence on this alignment.
         if (fenceComponentIds.Count > 0)
         {
            ExtensionDictionaryManager.AddRelatedObjectIdsToExtensionDictionary(alignment,
               fenceComponentIds, HBSI_FENCE_DIAGRAM_IDS_XREF, transaction);
         }
         else
         {
            ExtensionDictionaryManager.RemoveXRecord(HBSI_FENCE_DIAGRAM_IDS_XREF, alignment, transaction);
         }
         // A null thickness removes any previously stored value, so a rebuild without thickness
         // does not leave a stale number behind.
         if (thickness.HasValue)
         {
            Autodesk.AutoCAD.DatabaseServices.Xrecord xrecord = ExtensionDictionaryManager.CreateXRecord
            (
               ExtensionDictionaryManager.CreateDoubleXValue(thickness.Value)
            );

            ExtensionDictionaryManager.AddXRecord(HBSI_FENCE_DIAGRAM_THICKNESS_XREF, alignment, xrecord, transaction);
         }
         else
         {
            ExtensionDictionaryManager.RemoveXRecord(HBSI_FENCE_DIAGRAM_THICKNESS_XREF, alignment, transaction);
         }

         alignment.DowngradeOpen();
      }

      private FenceComponentOptions GetFenceComponentOptionsFromMetadata(Alignment alignment, AcadTransaction transaction)
      {
         FenceComponentOptions options = null;
         var fenceComponentIds = ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(alignment, HBSI_FENCE_DIAGRAM_IDS_XREF, transaction);
         // Options exist only when at least one id is stored; a thickness xrecord on its own
         // produces nothing.
         if (fenceComponentIds.Count > 0)
         {
            options = new FenceComponentOptions();
            options.AlignmentId = alignment.Id;
            options.Name = alignment.Name;
            options.FenceComponentIds = fenceComponentIds;
            // The last argument is the default, so a missing thickness xrecord reads as 0.
            options.Thickness = ExtensionDictionaryManager.GetXRecordAsDouble(alignment, HBSI_FENCE_DIAGRAM_THICKNESS_XREF,
               transaction, 0);
         }
         return options;
      }

      private void CreateLoftedSurface(FenceDiagramOptions options, AcadTransaction transaction, ObjectId alignmentId, FenceCreationErrors errors)
      {
         // Gathers ids from every cross section so the alignment metadata describes the whole
         // fence, not one section.
         List<ObjectId> entityIds = new List<ObjectId>();
         var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
         if (alignment != null)
         {
            // Ensures the Geology property set definition exists before a PropertySetManager is
            // created for it below.
            PropertySetBuilder.EnsureGeologyPropertySetDefinitionExists(HostApplicationServices.WorkingDatabase);

            PropertySetManager geologyPropertySet = new PropertySetManager(HostApplicationServices.WorkingDatabase, "Geology");
            var sectionIds = alignment.GetProfileIds();
            // Only profiles that carry cross-section metadata come back here, so other profiles on
            // the alignment are not lofted.
            var crossSections = ProfileManager.GetCrossSectionsFromMetadata(sectionIds, transaction);
            foreach (var profile in crossSections)
            {
               // Per-section builder; it may return null, which is skipped here and also ignored
               // by AssignGeologyPropertySet.
               var ids = CreateLoftedSurface(alignment, profile, options, transaction, errors);
               if (ids != null)
               {
                  entityIds.AddRange(ids);
               }

               // set the Geology property...
               AssignGeologyPropertySet(geologyPropertySet, ids, profile.ShapeStyle);
            }

            // Runs even when no entity was produced; an empty list then removes the ids xrecord,
            // so the alignment no longer reports a fence.
            AddFenceMetadataToAlignment(alignment, entityIds, options.Thickness, transaction);
         }
         else
         {
            // An id that is not an Alignment is logged and nothing is created or written.
            Log.Information("[3D Fence Diagram] Alignment is not valid, alignment id: {0}", alignmentId);
         }
      }

      /// <summary>
      /// Any point in the segment that is above ground, will use the point on ground. This gives 
      /// a 3d lofted surface that is capped off by the ground surface.
      /// </summary>
      private List<Segment> GetSegmentedPointsCapedByGroundLevel(List<Segment> segments)
      {
         List<Segment> returnValue = new List<Segment>();
         // Ground TIN used to cap segment points; the as-cast gives null if the ground id is not a
         // TinSurface.
         ObjectId id = DocumentManager.GetGroundSurface();
         TinSurface ground = null;

         using (var transaction = new NestedAcadTransaction())
         {
            ground = transaction.GetObject(id, OpenMode.ForRead) as TinSurface;
         }


         foreach (Segment segment in segments)
         {
            bool isCapped = false;
            // Segments are changed in place: capped points replace the originals in TopList and
            // BaseList.
            for (int index = 0; index < segment.TopList.Count; index++)
            {
               double? topElevation = null;
               try
               {
                  // Ground elevation is multiplied by the vertical exaggeration so it compares in
                  // the same scaled Z space as the profile points. Any exception from the lookup
                  // leaves topElevation null and the point unchanged.
                  topElevation = ground.FindElevationAtXY(segment.TopList[index].X, segment.TopList[index].Y) * Settings.Settings.VerticalExaggeration;
               }
               catch
               {
               }
               if (topElevation != null)
               {
                  double? diff = segment.TopList[index].Z - topElevation;
                  // Only points more than 0.01 above the scaled ground are lowered. Example: Z 105
                  // over ground 100 with exaggeration 1 gives diff 5, so Z becomes 100; a diff of
                  // 0.005 leaves the point.
                  if (diff > 0.01)
                  {
                     segment.TopList[index] = new Point3d(segment.TopList[index].X, segment.TopList[index].Y, topElevation.Value);
                     isCapped = true;
                  }
               }
            }
            // Base points get the same treatment, so a base above ground is also pulled down to
            // it.
            for (int index = 0; index < segment.BaseList.Count; index++)
            {
               double? baseElevation = null;
               try
               {
                  baseElevation = ground.FindElevationAtXY(segment.BaseList[index].X, segment.BaseList[index].Y) * Settings.Settings.VerticalExaggeration;
               }
               catch { }
               if (baseElevation != null)
               {
                  double? diff = segment.BaseList[index].Z - baseElevation;
                  if (diff > 0.01)
                  {
                     segment.BaseList[index] = new Point3d(segment.BaseList[index].X, segment.BaseList[index].Y, baseElevation.Value);
                     isCapped = true;
                  }
               }

            }
            // A capped segment whose top and base end up identical point for point has no depth
            // left and is dropped. Uncapped segments are kept unchanged.
            if (isCapped)
            {
               if (!segment.TopList.ToList().SequenceEqual(segment.BaseList.ToList()))
               {
                  returnValue.Add(segment);
               }
            }
            else
            {
               returnValue.Add(segment);
            }
         }
         return returnValue;
      }

      private Point3dCollection GetIntersectionPoints(Segment segment)
      {
         // Temporary in-memory polylines built only for the intersection test; they are not added
         // to the database.
         Polyline3d top = new Polyline3d(Poly3dType.SimplePoly, segment.TopList, false);
         Polyline3d button = new Polyline3d(Poly3dType.SimplePoly, segment.BaseList, false);
         Point3dCollection pointCollection = new Point3dCollection();
         // ExtendArgument extends the argument polyline, the base, during the test, so crossings
         // beyond the base's ends can also be reported.
         top.IntersectWith(button, Intersect.ExtendArgument, pointCollection, IntPtr.Zero, IntPtr.Zero);

         // remove consecutive duplicated intersection points..
         if (pointCollection.Count > 1)
         {
            // Walks backwards and removes the later point of each pair closer than
            // FENCE_TOLERANCE, so a run of near-identical points collapses to its first. Example:
            // [p, p', q] with p≈p' becomes [p, q].
            for (int index = pointCollection.Count - 2; index >= 0; index--)
            {
               Point3d p1 = pointCollection[index];
               Point3d p2 = pointCollection[index + 1];
               if ((p2 - p1).Length < ModellingConstants.FENCE_TOLERANCE)
               {
                  pointCollection.RemoveAt(index + 1);
               }
            }
         }
         return pointCollection;
      }

      private static LoftProfile[] GetGuideLines(AcadTransaction transaction, Segment segment, out List<Polyline3d> guideLines)
      {
         LoftProfile[] loftProfiles = null;
         guideLines = null;
         // Without guide points, both the returned array and guideLines stay null.
         if (segment.HasGuidePoints())
         {
            guideLines = new List<Polyline3d>();
            // Indexes GuidePointsBase with the same index, so both guide lists must have at least
            // as many entries as GuidePointsTop.
            loftProfiles = new LoftProfile[segment.GuidePointsTop.Count];
            for (int index = 0; index < segment.GuidePointsTop.Count; index++)
            {
               // Each guide is a two-point line from the top guide point down to the matching base
               // guide point.
               Point3dCollection col = new Point3dCollection(new Point3d[] { segment.GuidePointsTop[index], segment.GuidePointsBase[index] });
               Polyline3d guide = new Polyline3d(Poly3dType.SimplePoly, col, false);
               // Saved through the transaction before it is wrapped in a LoftProfile; it is also
               // returned in guideLines.
               transaction.Save(guide);

               loftProfiles[index] = new LoftProfile(guide);
               guideLines.Add(guide);
            }
         }
         return loftProfiles;
      }

      private LoftOptions GetLoftOptions()
      {
         LoftOptions loftOptions = null;
         // Ruled gives straight ruled surfaces between sections; otherwise default LoftOptions are
         // used.
         if (_ruled)
         {
            LoftOptionsBuilder loftOptionsBuilder = new LoftOptionsBuilder() { Ruled = true };
            loftOptions = loftOptionsBuilder.ToLoftOptions();
         }
         else
         {
            loftOptions = new LoftOptions();
         }

         return loftOptions;
      }

      private List<Segment> MergeContinuousSegments(List<Segment> segments)
      {
         List<Segment> result = new List<Segment>();

         // Grab the first one..
         Segment currentSegment = segments.FirstOrDefault();
         // start at 1, because we are comparing 1 with 0
         for (int i = 1; i < segments.Count; i++)
         {
            // Continuity is tested between neighbours in the input, but the merge goes into
            // currentSegment, which may already hold several. Example: s0 joins s1 but s1 cannot
            // take s2, giving [s0+s1, s2]. An empty input yields a list holding one null.
            if (segments[i - 1].CanAdd(segments[i]))
            {
               currentSegment.Add(segments[i]);
            }
            else
            {
               result.Add(currentSegment);
               currentSegment = segments[i];
            }
         }
         result.Add(currentSegment);
         return result;
      }

      private static void AssignMaterialsAndColoursPerEntity(AcadTransaction transaction, List<ObjectId> fenceComponentIds, GeologyStyle layerStyle)
      {
         // Default ObjectId stands for "no material"; a material is assigned only when the
         // drawing's material dictionary has an entry with the style's material name.
         ObjectId materialId = default(ObjectId);
         DBDictionary matDictionary = (DBDictionary)transaction.GetObject(HostApplicationServices.WorkingDatabase.MaterialDictionaryId, OpenMode.ForRead);
         if (matDictionary.Contains(layerStyle.Material))
         {
            materialId = (ObjectId)matDictionary[layerStyle.Material];
         }

         // The colour is resolved once and applied to every entity in the list.
         Color color = ColourManager.GetAcadColour(layerStyle.Colour);
         foreach (ObjectId fenceComponentId in fenceComponentIds)
         {
            Autodesk.AutoCAD.DatabaseServices.Entity child = (Autodesk.AutoCAD.DatabaseServices.Entity)transaction.GetObject(fenceComponentId, OpenMode.ForWrite);
            child.Color = color;

            if (materialId != default(ObjectId))
            {
               child.MaterialId = materialId;
            }
         }
      }

      private static void AssignGeologyPropertySet(PropertySetManager propertySet, List<ObjectId> ids, string geologyCode)
      {
         // The null-conditional makes a null list compare false, so null and empty lists are both
         // skipped.
         if (ids?.Count > 0)
         {
            try
            {
               // A PropertySetException is logged and swallowed, so the entities stay in the fence
               // without a code.
               propertySet.SetProperty(ids, "Code", geologyCode);
            }
            catch (PropertySetException)
            {
               Log.Error("[Fence Manager] Failed to set Geology Code Property");
            }
         }
      }

      /// <summary>
      /// Ensures that a list of top points followed by a list of base points
      /// are prepared to create loft surfaces.
      /// 
      /// - A list of top/ base points, which has a point between them must be split into 2 segments
      /// - A group of two segments that either exceed/ end before the other must be split into 2.
      /// </summary>
      private void CreateValidGeometriesForLofting(ref List<Point3dCollection> top, ref List<Point3dCollection> bottom)
      {
         // Output pieces accumulate here; one input top/base pair can turn into several pieces.
         List<Point3dCollection> topsRedefined = new List<Point3dCollection>();
         List<Point3dCollection> basesRedefined = new List<Point3dCollection>();
         for (var segmentIndex = 0; segmentIndex < top.Count; segmentIndex++)
         {
            Point3dCollection tCollection = top[segmentIndex];
            Point3dCollection bCollection = bottom[segmentIndex];
            // Only pairs with points on both sides are split; the else branch passes the rest
            // through.
            if (tCollection.Count > 0 && bCollection.Count > 0)
            {
               // Records the piece count so the method can tell afterwards whether this pair was
               // split at all.
               int piecesBefore = topsRedefined.Count;
               Polyline3d t = new Polyline3d(Poly3dType.SimplePoly, tCollection, false);
               Polyline3d b = new Polyline3d(Poly3dType.SimplePoly, bCollection, false);
               Point3dCollection pointCollection = new Point3dCollection();
               // Same crossing search and tolerance de-duplication as GetIntersectionPoints, run
               // on the raw collections.
               t.IntersectWith(b, Intersect.ExtendArgument, pointCollection, IntPtr.Zero, IntPtr.Zero);
               if (pointCollection.Count > 1)
               {
                  for (int index = pointCollection.Count - 2; index >= 0; index--)
                  {
                     Point3d p1 = pointCollection[index + 1];
                     Point3d p2 = pointCollection[index];
                     Vector3d d = p1 - p2;
                     if (d.Length < ModellingConstants.FENCE_TOLERANCE)
                     {
                        pointCollection.RemoveAt(index + 1);
                     }
                  }
               }

               // Each crossing is inserted into both collections, so it becomes a shared vertex
               // that the IndexOf calls below find by exact equality.
               foreach (Point3d intersectionPoint in pointCollection)
               {
                  // insert the point into the collection if it isn't already contained there
                  if (!tCollection.Contains(intersectionPoint))
                  {
                     InsertIntersectionPoint(ref tCollection, intersectionPoint);
                  }

                  if (!bCollection.Contains(intersectionPoint))
                  {
                     InsertIntersectionPoint(ref bCollection, intersectionPoint);
                  }
               }

               // Now create any missing points in parallel..
               CreateMissingParallelPoints(tCollection, bCollection);
               // Run in both directions, so each side also gains vertices at the plan positions of
               // the other side's vertices.
               CreateMissingParallelPoints(bCollection, tCollection);

               // Converted to lists so IndexOf can locate each crossing vertex.
               List<Point3d> tops = tCollection.ToList();
               List<Point3d> bases = bCollection.ToList();

               // Hold the index of the last crossing used; each new piece starts there, so
               // neighbouring pieces share that vertex.
               int previousTopElementCount = 0;
               int previousBaseElementCount = 0;
               // Null before the first crossing; it is used to recognise that first crossing.
               bool? currentIsTop = null;
               // iterate through the list of intersection points (ie the list of points where the top and base profiles intersect)
               for (int index = 0; index < pointCollection.Count; index++)
               {

                  // A crossing missing from either list, for example one dropped by
                  // InsertIntersectionPoint, gives -1 and is skipped.
                  int topElementIndex = tops.IndexOf(pointCollection[index]);
                  int baseElementIndex = bases.IndexOf(pointCollection[index]);

                  if (topElementIndex > -1 && baseElementIndex > -1) // check both profiles have this point
                  {
                     // True only at the first crossing found in both lists (null == null); every
                     // later crossing sets it false.
                     currentIsTop = currentIsTop == null;

                     // Counts include both end crossings. Example: previous index 2 and crossing
                     // at 5 gives 4 points, indexes 2 to 5.
                     int topElementCount = topElementIndex - previousTopElementCount + 1;
                     int baseElementCount = baseElementIndex - previousBaseElementCount + 1;
                     // A piece is cut when both sides span more than two points, or at the first
                     // crossing when it is not at the start, so the stretch before it becomes its
                     // own piece. Example: first crossing at top 3, base 2 gives counts 4 and 3.
                     if ((topElementCount > 2 && baseElementCount > 2) || (currentIsTop.Value && (topElementIndex > 0 || baseElementIndex > 0)))
                     {
                        SegmentBasedOnIntersectingPoints(ref topsRedefined, ref basesRedefined, topElementCount, baseElementCount, tops, bases, previousTopElementCount, previousBaseElementCount);
                     }

                     // update the indexes..
                     previousTopElementCount = topElementIndex;
                     // The crossing becomes the start of the next piece even when no piece was cut
                     // here.
                     previousBaseElementCount = baseElementIndex;
                  }
               }

               // Account for any points that aren't in pointCollection
               if (previousTopElementCount > 0 || previousBaseElementCount > 0)
               {
                  // The last written point is before the last element in the list
                  if (tops.Count - 1 > previousTopElementCount && bases.Count - 1 > previousBaseElementCount)
                  {
                     // Tail after the last crossing, that crossing included. Example: 8 top points
                     // with the last crossing at 5 gives 3 points, indexes 5 to 7.
                     int topElementCount = tops.Count - previousTopElementCount;
                     int baseElementCount = bases.Count - previousBaseElementCount;

                     if (topElementCount > 1 && baseElementCount > 1) // 1 is a special case.
                     {
                        SegmentBasedOnIntersectingPoints(ref topsRedefined, ref basesRedefined, topElementCount, baseElementCount, tops, bases, previousTopElementCount, previousBaseElementCount);
                     }
                  }
               }

               // If nothing was cut, the whole pair, now with inserted vertices, is kept as a
               // single piece.
               if (topsRedefined.Count == piecesBefore)
               {
                  topsRedefined.Add(tCollection);
                  basesRedefined.Add(bCollection);
               }
            }
            else
            {
               // Pairs with an empty side are not split; the parallel-point step finds nothing to
               // add unless both sides have two or more points.
               CreateMissingParallelPoints(tCollection, bCollection);
               CreateMissingParallelPoints(bCollection, tCollection);
               topsRedefined.Add(tCollection);
               basesRedefined.Add(bCollection);
            }
         }

         // Replaces the caller's lists with the redefined pieces, which is why both parameters are
         // ref.
         top = topsRedefined;
         bottom = basesRedefined;

      }

      private void Simplify(ref Point3dCollection segment)
      {
         // With two points or fewer nothing is removed. Otherwise the second-to-last point goes
         // when it matches the last in plan, then every point matching its predecessor in plan.
         // Example: plan positions [A, B, B, C] become [A, B, C].
         if (segment.Count > 2)
         {
            // Remove the second to last item, if the bottom two points are equal in plan...
            if (segment[segment.Count - 1].EqualInPlan(segment[segment.Count - 2], ModellingConstants.FENCE_TOLERANCE))
            {
               segment.RemoveAt(segment.Count - 2);
            }

            // Next validate all. Any repeated points must be removed
            for (int i = segment.Count - 2; i >= 0; i--)
            {
               if (segment[i + 1].EqualInPlan(segment[i], ModellingConstants.FENCE_TOLERANCE))
               {
                  segment.RemoveAt(i + 1);
               }
            }
         }
      }

      private void CreateMissingParallelPoints(Point3dCollection topSegment, Point3dCollection bottomSegment)
      {
         // Projects each bottom vertex onto the top polyline along Z and inserts the projection as
         // a new top vertex, keeping distance order.
         if (topSegment.Count > 1 && bottomSegment.Count > 1)
         {
            Polyline3d ptsTopSegment = new Polyline3d(Poly3dType.SimplePoly, topSegment, false);

            int pointInheritIndex = 0;
            for (var i = 0; i < bottomSegment.Count; i++)
            {
               // Projection along the Z axis with extend false, so the result always lies on the
               // top polyline.
               Point3d closestToPt = ptsTopSegment.GetClosestPointTo(bottomSegment[i], Vector3d.ZAxis, false);

               // Accepted only when the projection sits on the bottom vertex in plan, so bottom
               // vertices outside the top's plan extent add nothing, and when the top has no
               // vertex there yet.
               if (closestToPt != default(Point3d) && closestToPt.EqualInPlan(bottomSegment[i], Tolerance.Global.EqualPoint)
                && topSegment.ContainsEqualsInPlan(closestToPt, Tolerance.Global.EqualPoint) == false)
               {
                  double distToClosestPt = ptsTopSegment.GetDistAtPoint(closestToPt);
                  // iterate through the pointsInTheSegment, find out the index at which this point should be inserted & insert this point
                  for (int insertIndex = pointInheritIndex; insertIndex < topSegment.Count; insertIndex++)
                  {
                     // The point goes before the first top vertex that lies farther along the
                     // polyline.
                     if (ptsTopSegment.GetDistAtPoint(topSegment[insertIndex]) > distToClosestPt)
                     {
                        pointInheritIndex = insertIndex;
                        topSegment.Insert(insertIndex, closestToPt);
                        // Rebuilt so later projections and distances see the inserted vertex.
                        ptsTopSegment = new Polyline3d(Poly3dType.SimplePoly, topSegment, false);
                        break;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Uses the index information provided to take a subset of the collections provided, which represents a top and base profile.
      /// </summary>
      private static void SegmentBasedOnIntersectingPoints(ref List<Point3dCollection> topsRedefined, ref List<Point3dCollection> basesRedefined, int topElementCount, int baseElementCount, List<Point3d> tops,
         List<Point3d> bases, int topIndex, int baseIndex)
      {
         // Copies count points starting at the given index. Example: topIndex 2 with count 4 takes
         // tops[2] to tops[5].
         Point3d[] topArr = new Point3d[topElementCount];
         Point3d[] baseArr = new Point3d[baseElementCount];

         tops.CopyTo(topIndex, topArr, 0, topElementCount);
         bases.CopyTo(baseIndex, baseArr, 0, baseElementCount);

         // Pass the subset into the list to complete the lofted segment.
         topsRedefined.Add(new Point3dCollection(topArr));
         basesRedefined.Add(new Point3dCollection(baseArr));
      }

      private static void InsertIntersectionPoint(ref Point3dCollection collection, Point3d intersectionPoint)
      {
         // Scans consecutive vertex pairs and stops at the first pair that already holds the point
         // or contains it.
         for (int index = 0; index < collection.Count - 1; index++)
         {
            // Test iterated points in case rounding errors, or the way a top/ base point collection is constructed means we have two identical points in the collection
            if (intersectionPoint.Equals(collection[index]) || intersectionPoint.Equals(collection[index + 1]))
            {
               break;
            }

            // Is the point on the line between the two points?
            if (InterpretedDataManager.IsPointOnCurve(new Autodesk.AutoCAD.DatabaseServices.Line(collection[index], collection[index + 1]), intersectionPoint))
            {
               var distance1 = (collection[index] - intersectionPoint).Length;
               var distance2 = (collection[index + 1] - intersectionPoint).Length;

               // Within FENCE_TOLERANCE of an existing vertex, that vertex is replaced by the
               // exact point, so both collections share identical coordinates for IndexOf;
               // otherwise the point is inserted between the pair.
               if (distance1 <= ModellingConstants.FENCE_TOLERANCE)
               {
                  collection.RemoveAt(index);
                  collection.Insert(index, intersectionPoint);
               }
               else if (distance2 <= ModellingConstants.FENCE_TOLERANCE)
               {
                  collection.RemoveAt(index + 1);
                  collection.Insert(index + 1, intersectionPoint);
               }
               else
               {
                  collection.Insert(index + 1, intersectionPoint);
               }
               break;
            }
         }
      }

      /// <summary>
      /// Loads the layer naming settings and initialises the layer cache (_layers), if this has not been done yet.
      /// </summary>
      private void EnsureLayerNamingExist()
      {
         // The null check makes repeated calls do nothing, so settings are loaded once per
         // instance.
         if (_layers == null)
         {
            _layerNamingSettings = DocumentManager.GetLayerNamingSettings();
            _layers = new Dictionary<string, Tuple<ObjectIdToName, GeologyStyle>>();
         }
      }

      /// <summary>
      /// Gets a layer for the given strata. 
      /// 
      /// If the layer for the strata is cached in _layers, it is returned together with its 3d style.
      /// Otherwise the layer is ensured using the layer naming settings and the 3d stick style of the strata,
      /// and the layer details are stored in _layers.
      /// </summary>
      private ObjectIdToName GetLayer(string strata, AcadTransaction transaction, out GeologyStyle threeDStyle)
      {
         ObjectIdToName layer = null;
         // Cached strata return their stored layer and style without touching the database.
         if (_layers.ContainsKey(strata))
         {
            layer = _layers[strata].Item1;
            threeDStyle = _layers[strata].Item2;
         }
         else
         {
            // A name is produced only when settings exist and IsSet; otherwise it is null and the
            // layer id below becomes default ObjectId.
            string layerName = _layerNamingSettings != null && _layerNamingSettings.IsSet ?
               _layerNamingSettings.GetValidFenceLayerName(strata) : null;
            GeologyStyle geologyStyle = _stick3dComponent.Get3DStickStyle(strata);

            // With strata-based layers, the layer is ensured in a separately committed transaction
            // and the cached style is null; otherwise the style's colour drives the layer and the
            // style is cached.
            if (_layerNamingSettings != null && _layerNamingSettings.IsStrataSet)
            {
               using (Transaction acTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
               {
                  Common.Layer.Ensure(layerName, strata, _stick3dComponent, acTrans);
                  acTrans.Commit();
               }
               threeDStyle = null;
            }
            else
            {
               // Preset style doesnt actually use any Layer hatch style. 
               if (!string.IsNullOrWhiteSpace(layerName))
               {
                  Common.Layer.Ensure(layerName, geologyStyle.Colour, 0);
               }
               threeDStyle = geologyStyle;
            }

            ObjectId layerId = string.IsNullOrWhiteSpace(layerName) ? default(ObjectId) : Common.Layer.GetLayerId(layerName, transaction);
            layer = new ObjectIdToName(layerId, layerName);
            // Cached under the strata, so later calls take the first branch.
            _layers.Add(strata, new Tuple<ObjectIdToName, GeologyStyle>(layer, threeDStyle));
         }
         return layer;
      }

      private List<Point3dCollection> GetPointsFromProfile(Profile profile, Alignment alignment)
      {
         List<Point3dCollection> segmentList = new List<Point3dCollection>();
         Point3dCollection segment = new Point3dCollection();
         // Each PVI becomes a point on the alignment at its station, with Z set to its elevation
         // times the vertical exaggeration.
         for (int index = 0; index < profile.PVIs.Count; index++)
         {
            Point3d point = alignment.GetPointAtDistance(profile.PVIs[index].Station);
            point = new Point3d(point.X, point.Y, profile.PVIs[index].Elevation * Settings.Settings.VerticalExaggeration);
            segment.Add(point);

            // Interior PVIs whose EntityAfter throws mark a gap: the collection so far closes, if
            // it has more than one point, and a new one begins. Example: index 2 of five throws,
            // giving [p0, p1, p2] and [p3, p4].
            if ((index > 0) && (index < profile.PVIs.Count - 1))
            {
               try
               {
                  var y = profile.PVIs[index].EntityAfter;
               }
               catch
               {
                  if (segment.Count > 1)
                  {
                     segmentList.Add(segment);
                  }
                  segment = new Point3dCollection();
               }
            }
         }

         // The final collection is added whatever its size.
         segmentList.Add(segment);

         return segmentList;
      }

      private List<double> GetProfileBreaks(Profile profile, List<double> directionChange)
      {
         List<double> profileBreaks = new List<double>();
         // Only interior PVIs are tested; a throwing EntityAfter marks a break.
         for (int index = 1; index < profile.PVIs.Count - 1; index++)
         {
            try
            {
               var y = profile.PVIs[index].EntityAfter;
            }
            catch
            {
               // Stations already present in the given interval list are not reported again.
               if (!directionChange.Contains(profile.PVIs[index].Station))
               {
                  profileBreaks.Add(profile.PVIs[index].Station);
               }
            }
         }
         return profileBreaks;
      }

      /// <summary>
      /// Given a list of double values, and two profiles. Return a list of Segment Objects, Based on the given 
      /// list of doubles and points which represent profile breaks in the given profiles. 
      /// </summary>
      private List<Segment> GetSegmentedPointsFromProfile(Profile profileTop, Profile profileBase, Alignment alignment, List<double> segmentIntervals)
      {
         // Breaks are added before the crossing search because AddIntersectionPoints walks the
         // intervals that already include them.
         AddProfileBreaks(profileTop, profileBase, ref segmentIntervals);
         AddIntersectionPoints(alignment, profileTop, profileBase, ref segmentIntervals);

         // Once we have all the segments for the top, and the base. Simply pair them up at equal intervals. 
         // if they are valid add them to the return object
         List<Segment> segments = new List<Segment>();

         // Passed by ref so each interval's PVI search resumes where the previous one stopped;
         // intervals must be in ascending order.
         int topPVICounter = 0;
         int bottomPVICounter = 0;
         for (int index = 1; index < segmentIntervals.Count; index++)
         {
 
            // Each consecutive pair of stations is one segment. Example: [0, 10, 25] gives
            // segments 0–10 and 10–25.
            Segment segment = new Segment(segmentIntervals[index - 1], segmentIntervals[index]);
            segment.TopList = GetSegmentPoints(profileTop, alignment, ref topPVICounter, segment);
            segment.BaseList = GetSegmentPoints(profileBase, alignment, ref bottomPVICounter, segment);
            // Both Segment's own check and the area check must pass.
            if (segment.IsValid() && IsSegmentValid(segment))
            {
               segments.Add(segment);
            }
         }

         return segments;
      }

      private bool IsSegmentValid(Segment segment)
      {
         bool isValid = false;
         // Identical top and base give no area and are invalid.
         if (!segment.TopList.ToList().SequenceEqual(segment.BaseList.ToList()))
         {
            Point3dCollection collection = new Point3dCollection();
            List<Point3d> list = segment.TopList.ToList();
            List<Point3d> bottomList = segment.BaseList.ToList();
            // The base is reversed so the closed outline runs along the top and back along the
            // base without crossing itself at the joins.
            bottomList.Reverse();
            list.AddRange(bottomList);
            collection = new Point3dCollection(list.ToArray());
            Polyline3d line = new Polyline3d(Poly3dType.SimplePoly, collection, true);
            try
            {
               // Valid when the enclosed area exceeds 0.001; if Area throws, the segment is
               // treated as valid.
               isValid = line.Area > 0.001;
            }
            catch
            {
               isValid = true;
            }
         }
         return isValid;
      }

      private void AddIntersectionPoints(Alignment alignment, Profile profileTop, Profile profileBase, ref List<double> segmentIntervals)
      {
         bool changeMade = false;
         // Stations are gathered separately and added after the loop, so segmentIntervals is not
         // changed while it is being walked.
         List<double> intersectionStations = new List<double>();

         int topPVICounter = 0;
         int bottomPVICounter = 0;
         for (int index = 1; index < segmentIntervals.Count; index++)
         {
            Segment segment = new Segment(segmentIntervals[index - 1], segmentIntervals[index]);
            segment.TopList = GetSegmentPoints(profileTop, alignment, ref topPVICounter, segment);
            segment.BaseList = GetSegmentPoints(profileBase, alignment, ref bottomPVICounter, segment);
            if (segment.IsValid())
            {
               Point3dCollection intersectionPoints = GetIntersectionPoints(segment);
               if (intersectionPoints?.Count > 0)
               {
                  foreach (Point3d ipt in intersectionPoints)
                  {
                     double d = 0.0;
                     try
                     {
                        // The crossing's distance along the alignment becomes a new station; if
                        // the lookup throws, that point is logged and skipped.
                        d = alignment.GetDistAtPoint(ipt);
                     }
                     catch
                     {
                        Log.Information("Failed to add intersection point for segments creation, where top profile crosses base profile");
                        continue;
                     }
                     // Exact comparison against existing stations only; repeats among the new
                     // stations are removed by Distinct below.
                     if (!segmentIntervals.Contains(d))
                     {
                        intersectionStations.Add(d);
                        changeMade = true;
                     }
                  }
               }
            }
         }
         if (changeMade)
         {
            // Re-sorted so consecutive pairs remain ascending intervals.
            segmentIntervals.AddRange(intersectionStations.Distinct());
            segmentIntervals.Sort();
         }
      }

      private void AddProfileBreaks(Profile profileTop, Profile profileBase, ref List<double> segmentIntervals)
      {
         // Breaks from both profiles are collected, each filtered against the existing intervals.
         List<double> profileBreaks = GetProfileBreaks(profileTop, segmentIntervals);
         profileBreaks.AddRange(GetProfileBreaks(profileBase, segmentIntervals));
         if (profileBreaks?.Count > 0)
         {
            segmentIntervals.AddRange(profileBreaks);
            // Sorted so the intervals stay ascending for the pairing in
            // GetSegmentedPointsFromProfile.
            segmentIntervals.Sort();
         }
      }



      private static Point3dCollection GetSegmentPoints(Profile profile, Alignment alignment, ref int pviIndex, Segment segment)
      {
         Point3dCollection points = new Point3dCollection();
         // A null profile, or one without PVIs, yields an empty collection.
         if (profile != null && profile.PVIs.Count > 0)
         {
            double fromStation = segment.From;
            // From is snapped to the current PVI station when within EqualPoint, so the start
            // point sits exactly on that PVI.
            if (Tolerance.Global.EqualPoint > Math.Abs(profile.PVIs[pviIndex].Station - segment.From))
            {
               fromStation = profile.PVIs[pviIndex].Station;
            }

            // Stations outside the profile range are skipped, and exceptions from ElevationAt are
            // swallowed.
            if (fromStation >= profile.StartingStation && fromStation <= profile.EndingStation)
            {
               try
               {
                  var e = profile.ElevationAt(fromStation);
                  Point3d point = alignment.GetPointAtDistance(fromStation);
                  point = new Point3d(point.X, point.Y, e * Settings.Settings.VerticalExaggeration);
                  points.Add(point);
               }
               catch { }
            }

            for (int index = pviIndex; index < profile.PVIs.Count; index++)
            {
               ProfilePVI pvi = profile.PVIs[index];
               // PVIs at or before the start are skipped, and the loop stops at the first one past
               // To.
               if (pvi.Station > fromStation)
               {
                  if (pvi.Station > segment.To)
                  {
                     break;
                  }
                  Point3d pM1 = alignment.GetPointAtDistance(pvi.Station);
                  pM1 = new Point3d(pM1.X, pM1.Y, pvi.Elevation * Settings.Settings.VerticalExaggeration);
                  points.Add(pM1);
                  // Remembers the last PVI used, so the next segment's search starts here.
                  pviIndex = index;
               }
            }

            double toStation = segment.To;
            // The end station is snapped the same way as the start, using the last PVI reached.
            if (Tolerance.Global.EqualPoint > Math.Abs(profile.PVIs[pviIndex].Station - segment.To))
            {
               toStation = profile.PVIs[pviIndex].Station;
            }

            if (toStation >= profile.StartingStation && toStation <= profile.EndingStation)
            {
               try
               {
                  var e = profile.ElevationAt(toStation);
                  Point3d point = alignment.GetPointAtDistance(toStation);
                  var p = new Point3d(point.X, point.Y, e * Settings.Settings.VerticalExaggeration);
                  // The end point is added only after at least one earlier point and only when it
                  // differs from the last one, so a PVI lying exactly at To is not doubled.
                  if (points?.Count > 0)
                  {
                     if (!points[points.Count - 1].Equals(p))
                     {
                        points.Add(p);
                     }
                  }
               }
               catch { }
            }
         }

         return points;
      }

      #endregion
   }
}

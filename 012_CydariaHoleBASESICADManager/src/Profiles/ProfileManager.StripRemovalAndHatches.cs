/*
 * Removes previously generated strips, meaning their COGO points, the entities and groups those
 * points list in their extension dictionaries, and their labels. It also stores and reads ordered
 * strata lists on COGO points and creates associative hatches inside boundary objects. The removal
 * methods each read a point's projected-object and projected-group xrecords, remove the point, and
 * then erase all collected entities before the collected groups. Plan strip locations keyed by
 * location id are written to the shared _previousPlanStripLocations field by both the uint[] plan
 * removal overload and GetPlanStripLocations. The hatch methods require the boundary ids to be
 * keys in the ProjectedStripIds maps, because each new hatch is added to the grouped objects found
 * through that map.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Documents = Cydaria.HoleBASESI_CAD.Manager.Document.DocumentManager;
using Cydaria.HoleBASESI_CAD.Manager.Classification;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    {
        #region Profiles


        /// <summary>
        /// Removed the existing strips and labels.
        /// </summary>
        /// <param name="profileView">The profile view.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The removed entities.</returns>
        static List<ObjectId> RemoveProfileStrips(ProfileView profileView, Transaction transaction)
        {
            // Stays null unless the view's xrecord resolves to a live point group, so callers must
            // be able to handle a null result as well as a list.
            List<ObjectId> removedEntities = null;
            //Get the strip labels group from the profile view extension dictionary.
            var stripLabelsGroupId = HoleBASESI_CAD.Manager.ExtensionDictionary.
                                     ExtensionDictionaryManager.
                                     GetXRecordAsObjectId(profileView,
                                                          ProfileManager.HBSI_STRIP_LABELS_GROUP_ID_XREF,
                                                          transaction);
            // The xrecord can still hold the id of a group that has since been erased, so the id
            // is checked before it is opened.
            if (stripLabelsGroupId.IsValid && !stripLabelsGroupId.IsErased)
            {
                // The cast yields null if the stored id belongs to some other kind of object, and
                // in that case nothing is removed.
                var stripLabelsGroup = transaction.GetObject(stripLabelsGroupId, OpenMode.ForRead) as PointGroup;
                if (stripLabelsGroup != null)
                {
                    // Refreshes the group so that GetPointNumbers reflects the points the group
                    // currently matches, not a stale membership list.
                    stripLabelsGroup.Update();
                    // The profile view id is passed through so strips whose location is locked for
                    // this view are left in place.
                    removedEntities = RemoveExistingProfileStripsAndLabels(stripLabelsGroup.GetPointNumbers(),
                                                                           transaction,
                                                                           profileView.Id);
                }
            }
            return removedEntities;
        }


        /// <summary>
        /// Gets the feature lines associated with profiles.
        /// </summary>
        /// <param name="profileView">The profile view.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns>A list of object ids.</returns>
        static List<ObjectId> GetFeatureLinesAssociatedWithProfiles(ProfileView profileView, Transaction transaction)
        {
            // Returns an empty list, never null, when the view has no overrides or no profile
            // carries a live feature line id.
            var featureLineIds = new List<ObjectId>();
            //Get the linked profiles.
            foreach (ProfileOverride profileOverride in profileView.GraphOverrides)
            {
                if (profileOverride.ProfileId.IsValid)
                {
                    if (!profileOverride.ProfileId.IsErased)
                    {
                        // The cast returns null when the id does not refer to a Profile, and that
                        // override is skipped.
                        var profile = transaction.GetObject(profileOverride.ProfileId, OpenMode.ForRead) as Profile;
                        if (profile != null)
                        {
                            // Profiles that lack this xrecord produce an invalid id, which the
                            // check below filters out.
                            var featureLineId = HoleBASESI_CAD.Manager.ExtensionDictionary.
                                                ExtensionDictionaryManager.
                                                GetXRecordAsObjectId(profile,
                                                                     "HBSI_Geotechnical_Feature_Line1_Id",
                                                                     transaction);
                            if (featureLineId.IsValid && !featureLineId.IsErased)
                            {
                                featureLineIds.Add(featureLineId);
                            }
                        }                        
                    }
                }  
            }
            return featureLineIds;
        }


        /// <summary>
        /// Adds the ordered strata to extension dictionary.
        /// </summary>
        /// <param name="cogoPoint">The cogo point.</param>
        /// <param name="orderedStrata">The ordered strata.</param>
        /// <param name="transaction">The transaction.</param>
        static void AddOrderedStrataToExtensionDictionary(CogoPoint cogoPoint, 
                                                          List<OrderedStrata> orderedStrata,
                                                          Transaction transaction)
        {
            //First remove any existing xrecords for this point.
            ExtensionDictionaryManager.RemoveXRecord(HBSI_PROJECTED_ORDERED_STRATA_XREF,
                                                     cogoPoint,
                                                     transaction);
            // All entries go into one flat list in the form entity, property, strata count, then
            // the strata names. For example, (E, P, [A, B]) and (E, Q, [C]) become
            // E,P,2,A,B,E,Q,1,C, which is nine values.
            var xRecords = new List<TypedValue>();
            foreach (var ordered in orderedStrata)
            {
                //3 is for the entity, property and strata count.
                var args = new TypedValue[ordered.Strata.Count + 3];
                args[0] = ExtensionDictionary.ExtensionDictionaryManager.CreateTextXValue(ordered.Entity);
                args[1] = ExtensionDictionary.ExtensionDictionaryManager.CreateTextXValue(ordered.Property);
                // The count is stored so that GetOrderedStrataFromExtensionDictionary knows where
                // one entry ends and the next begins.
                args[2] = ExtensionDictionary.ExtensionDictionaryManager.CreateIntXValue(ordered.Strata.Count);
                for (int i = 0; i < ordered.Strata.Count; i++)
                {
                    args[i + 3] = ExtensionDictionary.ExtensionDictionaryManager.CreateTextXValue(ordered.Strata[i]);
                }
                // Entries are appended in list order, so the order of orderedStrata and of each
                // Strata list survives the round trip.
                xRecords.AddRange(args);
            }
            // A lone entry with no strata gives exactly three values and is not written. Because
            // the old record was already removed above, the point then ends up with no ordered
            // strata record.
            if (xRecords.Count > 3)
            {
                Xrecord xRecord = ExtensionDictionary.ExtensionDictionaryManager.CreateXRecord(xRecords.ToArray());
                ExtensionDictionary.ExtensionDictionaryManager.AddXRecord(HBSI_PROJECTED_ORDERED_STRATA_XREF,
                                                                          cogoPoint,
                                                                          xRecord,
                                                                          transaction);
            }
        }

        /// <summary>
        /// Gets the ordered strata from extension dictionary.
        /// </summary>
        /// <param name="cogoPoint">The cogo point.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The ordered strata.</returns>
        static List<OrderedStrata> GetOrderedStrataFromExtensionDictionary(CogoPoint cogoPoint,
                                                                           AcadTransaction transaction)
        {
            // Returns an empty list, never null, when the point has no record or the record holds
            // three values or fewer.
            var orderedStrata = new List<OrderedStrata>();
            var values = ExtensionDictionaryManager.GetXRecord(cogoPoint,
                                                               HBSI_PROJECTED_ORDERED_STRATA_XREF,
                                                               transaction);
            if (values != null && values.Length > 3)
            {
                var current = 0;
                //Add 3 is for the name, property and strata count.
                while (values?.Length > current + 3)
                {
                    //Get the entity.
                    var entity = values[current].Value.ToString();
                    var property = values[current + 1].Value.ToString();
                    // The cast requires the third value of each header to be a boxed int, which is
                    // how the count is written through CreateIntXValue.
                    var count = (int)values[current + 2].Value;                    
                    current += 3;

                    OrderedStrata ordered;
                    //Add the names of the strata.
                    if (count > 0)
                    {
                        ordered = new OrderedStrata { Entity = entity, Property = property };
                        // The strata names are read from index current up to but not including
                        // current + count, and then current moves past them to the next header.
                        for (int i = current; i < count + current; i++)
                        {
                            ordered.Strata.Add(values[i].Value.ToString());
                        }
                        current += count;
                        orderedStrata.Add(ordered);
                    }
                }
            }
            return orderedStrata;
        }

        /// <summary>
        /// Gets the ordered strata.
        /// </summary>
        /// <param name="cogoPointId">The cogo point id.</param>
        /// <returns>The ordered strata.</returns>
        public static List<OrderedStrata> GetOrderedStrata(ObjectId cogoPointId)
        {
            // Stays null when the id does not open as a CogoPoint, which differs from an empty
            // list, meaning a point with no stored strata.
            List<OrderedStrata> orderedStrata = null;

            // The read runs in its own wrapper transaction, which is disposed at the end of the
            // using block, so callers need no transaction of their own.
            using (AcadTransaction wrapper = new NestedAcadTransaction())
            {
                var point = wrapper.GetObject(cogoPointId, OpenMode.ForRead) as CogoPoint;
                if (point != null)
                {
                    orderedStrata = GetOrderedStrataFromExtensionDictionary(point, wrapper);  
                }
            }
            return orderedStrata;
        }


        /// <summary>
        /// Removes the existing plan strips and labels within the context of the supplied transaction.
        /// </summary>
        /// <param name="existingPoints">The existing points.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The removed entities.</returns>
        static List<ObjectId> RemoveExistingPlanStripsAndLabels(uint[] existingPoints, Transaction transaction)
        {
            // Collects the location of every point in the list, keyed by its LocationId
            // user-defined property, so the locations can be kept after the points are removed.
            var previousPlanStripLocations = new Dictionary<string, Point3d>();
            var classification = ClassificationManager.CreatePlanStripClassification();
            List<ObjectId> removedEntities = null;
            // With a null or empty array, no database change happens and removedEntities stays
            // null. The field is still replaced with an empty dictionary below.
            if (existingPoints != null && existingPoints.Length != 0)
            {
                var groupIds = new List<ObjectId>();
                var existingStripEntities = new List<ObjectId>();
                for (int i = 0; i < existingPoints.Length; i++)
                {
                    // Point numbers are resolved to object ids through the active Civil document's
                    // COGO point collection.
                    var point = CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(existingPoints[i]);
                    var cogoPoint = transaction.GetObject(point, OpenMode.ForRead) as CogoPoint;
                    var entityIds = ExtensionDictionaryManager.GetXRecordAsObjectIds(cogoPoint, HBSI_PROJECTED_OBJECTS_XREF, transaction);
                    //Store the previous plan strip location for later clipping.
                    var locationId = cogoPoint.GetUDPValue(classification.LocationId);
                    // Assigning through the indexer means a later point with the same location id
                    // overwrites an earlier one instead of throwing.
                    previousPlanStripLocations[locationId] = cogoPoint.Location;
                    if (entityIds != null && entityIds.Count > 0)
                    {
                        existingStripEntities.AddRange(entityIds);
                    }
                    // The group xrecord is read before the point is removed below, because the
                    // point's extension dictionary is the only link to its strip entities and
                    // groups.
                    var groupId = ExtensionDictionaryManager.GetXRecordAsObjectId(cogoPoint,
                                                                                  HBSI_PROJECTED_GROUPS_XREF,
                                                                                  transaction);
                    if (groupId != ObjectId.Null)
                    {
                        groupIds.Add(groupId);
                    }
                    // Every point in the array is removed here. Unlike the profile overload, there
                    // is no lock check, so locked strips are not protected.
                    COGOPointsManager.Points.Remove(existingPoints[i]);

                }

                // Entities are removed before groups, and the returned list joins whatever ids
                // RemoveEntities and RemoveGroups report.
                removedEntities = new List<ObjectId>();
                removedEntities.AddRange(Documents.RemoveEntities(existingStripEntities, transaction));
                removedEntities.AddRange(Documents.RemoveGroups(groupIds, transaction));
            }
            // Runs even for empty input, so this call always replaces the previous locations,
            // possibly with an empty dictionary.
            _previousPlanStripLocations = previousPlanStripLocations;
            return removedEntities;
        }

        /// <summary>
        /// Resolves each master point to its strip header point through the master's extension
        /// dictionary. It then removes those header points with their strip entities and groups,
        /// and returns the removed ids.
        /// </summary>
        public static List<ObjectId> DeleteStrips(IEnumerable<ObjectId> masterPointIds, Transaction transaction)
        {
            List<ObjectId> removedIds = new List<ObjectId>();
            List<ObjectId> stripHeaderIds = new List<ObjectId>();
            foreach (var masterPointId in masterPointIds)
            {
                var masterPoint= transaction.GetObject(masterPointId, OpenMode.ForRead) as CogoPoint;
                var headerPointId = COGOPointsManager.GetStripHeaderIdFromExtensionDictionary(masterPoint, transaction);
                // Masters with no stored header id give the default id and are skipped.
                if (headerPointId != default(ObjectId))
                {
                    stripHeaderIds.Add(headerPointId);
                }
            }
            if (stripHeaderIds?.Count > 0)
            {
                // The list is non-empty here, so the overload returns a list rather than null. The
                // method as a whole returns an empty list, not null, when nothing is found.
                removedIds = RemoveExistingPlanStripsAndLabels(stripHeaderIds, transaction);
            }
            return removedIds;
        }

        /// <summary>
        /// Removes the existing plan strips and labels within the context of the supplied transaction.
        /// </summary>
        /// <param name="existingPoints">The existing points.</param>
        /// <param name="transaction">The transaction.</param>
        static List<ObjectId> RemoveExistingPlanStripsAndLabels(IEnumerable<ObjectId> existingPoints, Transaction transaction)
        {
            // This overload works on object ids and does not record plan strip locations, so it
            // leaves _previousPlanStripLocations unchanged.
            List<ObjectId> removedEntities = null;
            // Count() enumerates the sequence once and the foreach enumerates it again, so a
            // lazily built sequence is evaluated twice.
            if (existingPoints != null && existingPoints.Count() > 0)
            {
                var groupIds = new List<ObjectId>();
                var existingStripEntities = new List<ObjectId>();
                foreach (var existingPoint in existingPoints)
                {
                    // Default, erased and effectively erased ids are skipped without error.
                    // IsEffectivelyErased also catches objects whose owner has been erased.
                    if (existingPoint != default(ObjectId) && !existingPoint.IsErased && !existingPoint.IsEffectivelyErased)
                    {
                        var cogoPoint = transaction.GetObject(existingPoint, OpenMode.ForRead) as CogoPoint;
                        var entityIds = ExtensionDictionaryManager.GetXRecordAsObjectIds(cogoPoint, HBSI_PROJECTED_OBJECTS_XREF, transaction);
                        if (entityIds?.Count > 0)
                        {
                            existingStripEntities.AddRange(entityIds);
                        }
                        var groupId = ExtensionDictionaryManager.GetXRecordAsObjectId(cogoPoint,
                                                                                      HBSI_PROJECTED_GROUPS_XREF,
                                                                                      transaction);
                        if (groupId != default(ObjectId))
                        {
                            groupIds.Add(groupId);
                        }
                        // The point is removed only after its projected-object and group xrecords
                        // have been read above.
                        COGOPointsManager.Points.Remove(existingPoint);

                    }
                }

                // As in the other overloads, entities are removed before the groups that may
                // contain them.
                removedEntities = new List<ObjectId>();
                removedEntities.AddRange(Documents.RemoveEntities(existingStripEntities, transaction));
                removedEntities.AddRange(Documents.RemoveGroups(groupIds, transaction));

            }

            return removedEntities;
        }

        /// <summary>
        /// Removes the existing profile strips and labels that are not locked within the context of the supplied transaction.
        /// </summary>
        /// <param name="existingPoints">The existing points.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="profileViewId">The profile view id.</param>
        static List<ObjectId> RemoveExistingProfileStripsAndLabels(uint[] existingPoints, 
                                                                   Transaction transaction, 
                                                                   ObjectId profileViewId)
        {
            // The LocationId property read from each point is compared against the lock set
            // fetched for this profile view.
            ProfileStripClassificationProperties classification = ClassificationManager.CreateProfileStripClassification();
            // Locks are held per profile view, so a strip locked in one view can still be removed
            // from another.
            var locks = StripLockManager.GetLockedStripLocationIds(profileViewId);
            List<ObjectId> removedEntities = null;
            if (existingPoints != null && existingPoints.Length != 0)
            {
                var groupIds = new List<ObjectId>();
                var existingStripEntities = new List<ObjectId>();
                for (int i = 0; i < existingPoints.Length; i++)
                {
                    var point = CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(existingPoints[i]);
                    var cogoPoint = transaction.GetObject(point, OpenMode.ForRead) as CogoPoint;
                    var entityIds = ExtensionDictionaryManager.GetXRecordAsObjectIds(cogoPoint, HBSI_PROJECTED_OBJECTS_XREF, transaction);
                    var locationId = cogoPoint.GetUDPValue(classification.LocationId);
                    // Points whose location id is in the lock set are kept, and so are their
                    // projected entities and groups. Only unlocked points contribute ids and are
                    // removed.
                    if (!locks.Contains(locationId))
                    {
                        if (entityIds?.Count > 0)
                        {
                            existingStripEntities.AddRange(entityIds);
                        }
                        var groupId = ExtensionDictionaryManager.GetXRecordAsObjectId(cogoPoint,
                                                                                      HBSI_PROJECTED_GROUPS_XREF,
                                                                                      transaction);
                        // ObjectId.Null means the point has no stored group, so nothing is added
                        // for it.
                        if (groupId != ObjectId.Null)
                        {
                            groupIds.Add(groupId);
                        }
                        COGOPointsManager.Points.Remove(existingPoints[i]);
                    }
                }
                removedEntities = new List<ObjectId>();
                removedEntities.AddRange(Documents.RemoveEntities(existingStripEntities, transaction));
                removedEntities.AddRange(Documents.RemoveGroups(groupIds, transaction));

            }

            return removedEntities;
        }

        /// <summary>
        /// Gets the plan strip locations.
        /// </summary>
        /// <returns>The plan strip locations keyed by their location ids.</returns>
        static Dictionary<string, Point3d> GetPlanStripLocations()
        {
            // Locks the document and runs in its own transaction, independent of any transaction
            // the caller holds, and returns the map of location ids to plan strip points.
            var planStripLocations = new Dictionary<string, Point3d>();
            //Perform the operations in a separate transaction.
            using (var documentLock = Documents.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
            {
                using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    //Get the plan strips group.
                    var planStripsGroupId = Documents.GetPlanStripsGroupId(tr);
                    // When no plan strips group exists, the result is an empty dictionary, which
                    // still replaces _previousPlanStripLocations below.
                    if (!planStripsGroupId.IsNull)
                    {
                        var planStripsGroup = tr.GetObject(planStripsGroupId, OpenMode.ForRead) as PointGroup;
                        // Refreshed before GetPointNumbers so the group's current membership is
                        // read.
                        planStripsGroup.Update();
                        var planStripsGroupPointIds = planStripsGroup.GetPointNumbers();
                        PlanStripClassificationProperties classification = ClassificationManager.CreatePlanStripClassification();
                        if (planStripsGroupPointIds != null && planStripsGroupPointIds.Length != 0)
                        {
                            //Go through each of the points in the group.
                            foreach (var pointId in planStripsGroupPointIds)
                            {
                                var cogoPointId = CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(pointId);
                                var cogoPoint = tr.GetObject(cogoPointId, OpenMode.ForRead) as CogoPoint;
                                //Get the location id from the user defined property.
                                var locationId = cogoPoint.GetUDPValue(classification.LocationId);
                                // Add throws ArgumentException if two points in the group share a
                                // location id. This differs from the indexer used during plan
                                // strip removal.
                                planStripLocations.Add(locationId, cogoPoint.Location);
                            }
                        }
                    }
                    // Only reads take place here, and committing ends the transaction normally
                    // instead of rolling it back.
                    tr.Commit();
                }
            }
            //Refresh the member.
            _previousPlanStripLocations = planStripLocations;
            // Both the returned dictionary and _previousPlanStripLocations refer to the same
            // instance, so changing one changes what the other sees.
            return planStripLocations;
        }

        #endregion

        #region Geotechnical
        /// <summary>
        /// Creates one associative hatch per boundary id from the given style, records it under the
        /// boundary's strata group in projectedObjects, and returns the new hatch ids. Each id must
        /// be a key in HatchedObjectsByStyle.
        /// </summary>
        static List<ObjectId> AddHatches(ObjectId styleId, ObjectIdCollection ids, ref ProjectedStripIds projectedObjects, Transaction transaction)
        {
            var hatchIds = new List<ObjectId>();
            foreach (ObjectId id in ids)
            {
                //Get the hatch from the style.
                var hatch = ShapeStyleManager.GetHatchFromStyle(styleId, transaction);
                // Set before the loop is appended, so the hatch stays tied to the boundary object
                // and follows later edits to it.
                hatch.Associative = true;
                var geomObjectIds = new ObjectIdCollection();
                geomObjectIds.Add(id);
                // The loop is built from the boundary's object id rather than from copied
                // geometry, which is what lets the hatch stay associative.
                hatch.AppendLoop(HatchLoopTypes.Default, geomObjectIds);
                hatch.EvaluateHatch(true);
                hatchIds.Add(hatch.Id);
                //Find the group object to keep the ordered strata.
                var strataHatchGuid = projectedObjects.HatchedObjectsByStyle[id];
                projectedObjects.ProjectedObjects[strataHatchGuid].GroupedObjects.Add(hatch.Id);
            }
            return hatchIds;
        }

        /// <summary>
        /// Adds the hatches by style.
        /// </summary>
        /// <param name="layers">The hatch layers.</param>
        /// <param name="ids">The ids.</param>
        /// <param name="stratumName">The stratum name.</param>
        /// <param name="hatchNames">The layer names by hatch name.</param>
        /// <param name="projectedObjects">The projected objects.</param>
        /// <param name="transaction">The transaction.</param>
        static void AddHatchesByStyle(List<GeotechnicalHatchLayer> layers,
                                      ObjectIdCollection ids, 
                                      string stratumName, 
                                      Dictionary<string, string> hatchNames,
                                      ref ProjectedStripIds projectedObjects,
                                      Transaction transaction)
        {
            var hatchIds = new List<ObjectId>();
            // Pattern names are upper-cased before the lookup, so the set returned by
            // GetAllHatches is expected to hold upper-case names.
            var allHatches = GetAllHatches();
            // Colour index 256 with ByLayer makes each hatch take its colour from the layer it is
            // placed on.
            var byLayerColour = Color.FromColorIndex(ColorMethod.ByLayer, 256);
            foreach (var id in ids)
            {
                // Each boundary gets one hatch for every layer whose pattern exists, so several
                // hatches can be stacked on the same boundary. Layers whose pattern is not found
                // are skipped without error.
                foreach (var layer in layers)
                {
                    //If the hatch pattern exists in AutoCAD, create the hatch.
                    if (allHatches.Contains(layer.HatchName.ToUpper()))
                    {
                        // Builds the layer lookup key from the stratum name and the hatch pattern
                        // name through the document's layer naming settings.
                        var name = HoleBASESI_CAD.Manager.Document.DocumentManager.GetLayerNamingSettings().GetStratumWithPattern(stratumName, layer.HatchName);
                        // hatchNames is indexed by the upper-cased combined name. A combination
                        // that is missing from it throws KeyNotFoundException.
                        AddHatchByStyle(hatchNames[name.ToUpper()], projectedObjects, transaction, hatchIds, id, layer, byLayerColour);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as the stratum overload, but puts every hatch on the single given layer
        /// name and uses each hatch layer's own colour instead of ByLayer.
        /// </summary>
        static void AddHatchesByStyle(List<GeotechnicalHatchLayer> layers,
                                      ObjectIdCollection ids, 
                                      string geotechnicalLayerName,
                                      ref ProjectedStripIds projectedObjects,
                                      Transaction transaction)
        {
            var hatchIds = new List<ObjectId>();
            var allHatches = GetAllHatches();
            foreach (ObjectId id in ids)
            {
                foreach (var layer in layers)
                {
                    //If the hatch pattern exists in AutoCAD, create the hatch.
                    if (allHatches.Contains(layer.HatchName.ToUpper()))
                    {
                        // The colour passed in is the one on the hatch layer, so the hatches do
                        // not follow the colour of the drawing layer.
                        AddHatchByStyle(geotechnicalLayerName, projectedObjects, transaction, hatchIds, id, layer, layer.Colour);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one hatch for a single boundary from a hatch layer definition. It applies any
        /// origin stored for the boundary's strata group, attaches the boundary as an associative
        /// loop, and records the hatch in the group's members, in the flat Hatches list, and in
        /// hatchIds.
        /// </summary>
        static void AddHatchByStyle(string geotechnicalLayerName, ProjectedStripIds projectedObjects, Transaction transaction, List<ObjectId> hatchIds, ObjectId id, GeotechnicalHatchLayer layer, Color colour)
        {
            // Throws KeyNotFoundException if the boundary id has no entry in
            // HatchedObjectsByStyle.
            var strataHatchGuid = projectedObjects.HatchedObjectsByStyle[id];
            // Origins are stored per strata group guid, so every boundary mapped to the same guid
            // is hatched from the same origin. Without a stored origin, null is passed on.
            Point2d? origin = null;
            if (projectedObjects.HatchedObjectsOrigins.ContainsKey(strataHatchGuid))
            {
                origin = projectedObjects.HatchedObjectsOrigins[strataHatchGuid];
            }

            var hatch = GeotechnicalHatchManager2.GetHatchFromLayer(layer, colour, origin, transaction);
            hatch.Associative = true;
            // A null name leaves the hatch on whatever layer GetHatchFromLayer assigned to it.
            if (geotechnicalLayerName != null)
            {
                hatch.Layer = geotechnicalLayerName;
            }
            var geomObjectIds = new ObjectIdCollection();
            geomObjectIds.Add(id);
            hatch.AppendLoop(HatchLoopTypes.Default, geomObjectIds);
            hatch.EvaluateHatch(true);
            hatchIds.Add(hatch.Id);
            //Find the group object to keep the ordered strata.
            projectedObjects.ProjectedObjects[strataHatchGuid].GroupedObjects.Add(hatch.Id);
            projectedObjects.Hatches.Add(hatch.Id);
        }

        /// <summary>
        /// Fills each boundary with a solid hatch of the given colour and records it like the
        /// pattern hatches. Each id must be a key in HatchedObjectsByColour.
        /// </summary>
        static void AddHatchesByColour(Color colour, ObjectIdCollection ids, ref ProjectedStripIds projectedObjects, Transaction transaction)
        {
            foreach (ObjectId id in ids)
            {
                // The boundary id is also passed to GetSolidHatch, and the boundary is appended as
                // the hatch's associative loop below.
                var hatch = GeotechnicalHatchManager2.GetSolidHatch(id, colour, transaction);
                hatch.Associative = true;
                var geomObjectIds = new ObjectIdCollection();
                geomObjectIds.Add(id);
                hatch.AppendLoop(HatchLoopTypes.Default, geomObjectIds);
                hatch.EvaluateHatch(true);
                // This uses the by-colour map instead of the by-style map, so a boundary only
                // needs an entry in the map for the kind of hatch it receives.
                var strataHatchGuid = projectedObjects.HatchedObjectsByColour[id];
                projectedObjects.ProjectedObjects[strataHatchGuid].GroupedObjects.Add(hatch.Id);
                // Unlike AddHatches, this method also adds each hatch to the flat Hatches list and
                // returns no ids.
                projectedObjects.Hatches.Add(hatch.Id);
            }
        }
        #endregion
    }
}

/*
 * Builds and maintains the geological strips drawn on Civil 3D profile views, and finds which
 * location points fall inside a buffer around an alignment. RebuildStrips projects strip geometry
 * through ProjectObjects, which fills dictionaries of objects to hatch, keyed by style name or by
 * colour. It then widens the view's elevation range when the strips need it, creates and applies
 * hatches by style or colour, projects the labels, and groups everything through the shared
 * ProjectedStripIds map. After any rescale it repositions the strips so they match the new range.
 * Other helpers flag profile views through an xrecord, hide newly created profiles in the
 * alignment's other profile views, and store a ground profile id in the named objects dictionary.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HoleBASESI_CAD.Manager;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
	public static partial class ProfileManager
	{
		/// <summary>
		/// Turns off drawing of newly created surface, strata and ground surface profiles in every
		/// profile view of the alignment except the selected one, so they only show where they were
		/// requested.
		/// </summary>
		private static void HideNewProfilesInOtherProfileViews(ProfileViewOptions profileViewOptions,
			ObjectId selectedProfileViewId)
		{
			using (var transaction = new NestedAcadTransaction())
			{
				// find other existing profile views that use this alignment
				var alignment = transaction.GetObject(profileViewOptions.Alignment.Id, OpenMode.ForRead) as Alignment;
				// The count includes the selected view, so the hiding below runs only when at
				// least one other view exists.
				var allProfileViewForThisAlignment = alignment.GetProfileViewIds();

				// only hide other profiles in the other views when there are existing profile views
				if (allProfileViewForThisAlignment.Count > 1)
				{
					// hide matched profiles in other profile views
					foreach (ObjectId otherProfileViewId in allProfileViewForThisAlignment)
					{
						// dont go into the profile that we selected
						if (otherProfileViewId.IsValid && otherProfileViewId != selectedProfileViewId)
						{
							var otherProfileView = transaction.GetObject(otherProfileViewId, OpenMode.ForWrite) as ProfileView;

							foreach (var graph in otherProfileView.GraphOverrides)
							{
								// Null-conditional lookups let NewProfiles or any of its lists be
								// null; a null list simply matches nothing.
								var surfaceProfile = profileViewOptions.NewProfiles?.SurfaceProfiles?.FirstOrDefault(x => x.ProfileId == graph.ProfileId);
								// A stratum is matched by either its top or its base profile, so
								// both edges of a new stratum are hidden.
								var stratumProfile = profileViewOptions.NewProfiles?.StrataProfiles?.FirstOrDefault(x => x.TopProfileId == graph.ProfileId || x.BaseProfileId == graph.ProfileId);

								bool isSurfaceOrStrataThatWasJustCreated = stratumProfile is not null
									|| surfaceProfile is not null
									|| profileViewOptions.NewProfiles?.GroundSurface?.ProfileId == graph.ProfileId;


								// Graph overrides that do not belong to a just-created profile
								// keep their current Draw setting.
								if (isSurfaceOrStrataThatWasJustCreated)
									graph.Draw = false;
							}
						}
					}
				}

			}
		}



		/// <summary>
		/// Draws the buffer polygon around the alignment into model space. When GetBufferedArea
		/// returns null, the transaction is aborted and nothing is added.
		/// </summary>
		public static void ShowBuffer(ObjectId alignmentId, double offset)
		{
			using (var acadTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				var alignment = acadTransaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
				var polyline = GetBufferedArea(alignment, offset);

				if (polyline != null)
				{
					var blockTable = acadTransaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
					var btr = acadTransaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

					// add it to the AutoCAD database
					btr.AppendEntity(polyline);
					// The polyline must be registered with the transaction after AppendEntity so
					// that Commit writes it to the drawing.
					acadTransaction.AddNewlyCreatedDBObject(polyline, true);

					acadTransaction.Commit();
				}
				else
				{
					//Rollback transaction
					acadTransaction.Abort();
				}
			}
		}

		/// <summary>
		/// Returns each location COGO point that lies inside the buffer around the alignment, as a
		/// pair of its drawing ObjectId and its database id. A zero or negative offset yields an
		/// empty list. Exceptions are logged and whatever was collected before the failure is
		/// returned.
		/// </summary>
		public static List<ObjectIdToDbId> GetLocationIdsByBuffer(ObjectId alignmentId, double offset)
		{
			var locationIdsFromDBOpenStyle = new List<ObjectIdToDbId>();

			try
			{
				using (var acadTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
				{
					var alignment = acadTransaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;

					// With no positive offset no buffer is built, and the transaction is committed
					// without adding anything.
					if (offset > 0)
					{
						// Create a polygon with buffer offset
						var polyline = GetBufferedArea(alignment, offset);

						if (polyline.Bounds.HasValue)
						{

							// check for any locations that are within the seach boundary
							var ext = polyline.Bounds.Value;
							// Only points in the Locations master group are checked; each point
							// number is resolved back to its CogoPoint.
							var pointNumbers = COGOPointsManager.GetMasterPointNumbers(MasterGroupType.Locations, acadTransaction);

							// get the database ids of location cogo point
							string measuredErrors = null;

							foreach (var pointNumber in pointNumbers)
							{
								var locationCogoPointId =
									CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(pointNumber);
								var locationCogoPoint = acadTransaction.GetObject(locationCogoPointId, OpenMode.ForRead) as CogoPoint;

								var id = COGOPointsManager.GetLocationsIds(locationCogoPoint, acadTransaction, out measuredErrors);

								// Points without a database id are skipped, and so are points
								// hidden in the location manager through their extension
								// dictionary flag.
								if (id.HasValue)
								{
									var visibleInLocationManagerGUI = COGOPointsManager.GetLocationsVisibilityInExtensionDictionary(locationCogoPoint, acadTransaction);

									if (visibleInLocationManagerGUI)
									{
										// The polygon's bounds and the alignment's start and end
										// points are passed along with the polygon for the inside
										// test.
										var pointInsidePolylineFromAlignmentOffset = IsPointInsidePolygon(polyline, locationCogoPoint, ext, alignment.StartPoint, alignment.EndPoint);

										if (pointInsidePolylineFromAlignmentOffset)
											locationIdsFromDBOpenStyle.Add(new ObjectIdToDbId(locationCogoPointId, id.Value));
									}
								}
							}
						}
						else
						{
							Log.Error("Could not get extents of the buffer. Alignment used: {0} - {1}", alignment.Name, alignment.Id);
						}
					}

					acadTransaction.Commit();
				}
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				Log.Error("Buffer creation failed", ex);
			}
			catch (Exception ex)
			{
				Log.Error("Buffer creation failed", ex);
			}

			return locationIdsFromDBOpenStyle;
		}

		/// <summary>
		/// Keeps only the buffered drawing locations whose database ids are also returned by the
		/// search definition. The HashSet makes each membership check constant time.
		/// </summary>
		public static List<ObjectId> GetFilteredLocationsIds(SearchDefinition searchDefinitionWithBuffer, List<ObjectIdToDbId> bufferedLocationsFromDrawing)
		{
			var bufferedLocationIdsByFilterSet = new HashSet<Guid>(GetLocationIdsBySearchDefinition(searchDefinitionWithBuffer));

			return GetLocationIds(bufferedLocationIdsByFilterSet, bufferedLocationsFromDrawing);
		}

		/// <summary>
		/// Reports false for a null, erased or effectively erased id, or when the object is not a
		/// ProfileView. Otherwise it reads the view's flag.
		/// </summary>
		public static bool IsHBSIProfileView(ObjectId profileViewId)
		{
			var isHBSIProfileView = false;

			using (var acadTransaction = new NestedAcadTransaction())
			{
				if (profileViewId != ObjectId.Null
					&& !profileViewId.IsErased
					&& !profileViewId.IsEffectivelyErased)
				{
					if (acadTransaction.GetObject(profileViewId, OpenMode.ForRead) is ProfileView profileView)
					{
						isHBSIProfileView = IsHBSIProfileView(profileView, acadTransaction);
					}
				}
			}

			return isHBSIProfileView;
		}

		public static bool IsHBSIProfileView(ProfileView profileView, AcadTransaction transaction)
		{
			// A missing xrecord gives null, which the next line treats as false, so only views
			// explicitly flagged true count.
			var isHBSIProfileView = ExtensionDictionaryManager.GetXRecordAsBool(profileView, HBSI_PROFILE_VIEW_XREF, transaction);

			return isHBSIProfileView.HasValue && isHBSIProfileView.Value;
		}

		/// <summary>
		/// Forces a requery and rebuild of each listed profile view, working from the last entry
		/// back to the first.
		/// </summary>
		public static void ForceRebuildStrips(List<ObjectId> modifiedProfileViewIds)
		{

			for (int i = modifiedProfileViewIds.Count - 1; i >= 0; i--)
			{
				ForceRebuildStrips(modifiedProfileViewIds[i]);
			}
		}

		/// <summary>
		/// Rebuilds only the views that still exist in this drawing's database and whose metadata
		/// asks for a reposition or requery. Returns true if any of those rebuilds reports true.
		/// </summary>
		public static bool RebuildStrips(List<ObjectId> profileViewIds)
		{
			var rebuildStrip = false;
			for (int i = profileViewIds.Count - 1; i >= 0; i--)
			{
				if (profileViewIds[i].Exist() && DocumentManager.IsObjectFromThisDatabase(profileViewIds[i]))
				{
					// Metadata is read from the entry at the same index in _modifiedProfileViews.
					var metadata = GetProfileMetadata(_modifiedProfileViews[i]);


					if (metadata is not null)
					{
						if ((metadata.Reposition || metadata.Requery) && RebuildStrips(profileViewIds[i], metadata))
							rebuildStrip = true;
					}
				}
			}

			return rebuildStrip;
		}

		/// <summary>
		/// Marks the view's metadata for a requery before rebuilding, so the strips are rebuilt
		/// even when nothing was flagged as changed. Views that no longer exist or have no metadata
		/// are left alone.
		/// </summary>
		public static bool ForceRebuildStrips(ObjectId profileViewId)
		{
			var success = false;


			if (profileViewId.Exist())
			{
				var metadata = GetProfileMetadata(profileViewId);

				if (metadata != null)
				{
					metadata.ForceRequery();
					RebuildStrips(profileViewId, metadata);
				}
			}


			return success;
		}

		/// <summary>
		/// Runs the full strip pipeline for one view, in order: project, rescale, create missing
		/// hatches, hatch by style, hatch by colour, project labels, group, then refresh. Each
		/// hatching stage has its own transaction, so a failure is logged and aborted without
		/// undoing the projection. Returns the flag produced by ProjectObjects.
		/// </summary>
		private static bool RebuildStrips(ObjectId profileViewId, ProfileMetadata metadata)
		{
			var rebuildStrip = false;
			var scalingHasBeenDone = false;
			var hatchedObjectsByStyle = new Dictionary<string, ObjectIdCollection>();
			var hatchedObjectsByColour = new Dictionary<Color, ObjectIdCollection>();
			ProjectedStripIds projectedObjectsMap = null;
			// Create root strip layer
			ObjectId stripLayerId;
			stripLayerId = default;
			// The strip layer name comes from the layer naming settings. PROFILE_STRIPS_LAYER_NAME
			// is used when the settings, their strip names or the Undefined name are null or
			// empty.
			var layerNames = DocumentManager.GetLayerNamingSettings()?.GetStripLayerNames(CivilObject.ProfileStrips)?.Undefined;

			if (string.IsNullOrEmpty(layerNames))
				stripLayerId = GetLayerId(PROFILE_STRIPS_LAYER_NAME);
			else
				stripLayerId = GetLayerId(layerNames);

			// Making the strip layer current puts every entity created inside this scope on it;
			// the previous layer is expected back when the scope ends.
			using (new CurrentLayer(stripLayerId))
			{
				var profileStripHeader = ProjectObjects(profileViewId, metadata, ref hatchedObjectsByStyle,
					ref hatchedObjectsByColour, ref projectedObjectsMap, out rebuildStrip);

				if (profileStripHeader != null)
				{
					// Rescaling needs both the maximum ground height and the maximum depth; if
					// either is missing, the view range is left unchanged and this is logged.
					if (profileStripHeader.ScaleMaxHeight != null && profileStripHeader.ScaleMaxDepth != null)
					{
						using (var offsetTransaction = new NestedAcadTransaction())
						{
							scalingHasBeenDone = ProfileViewStripOffset(profileStripHeader.ScaleMaxHeight.Value, profileStripHeader.ScaleMaxDepth.Value, profileViewId, offsetTransaction);
						}
					}
					else
						Log.Information(
							"Profile View height not adjusted. No values found for max ground height or final depth");
				}
				if (projectedObjectsMap != null)
				{
					if (hatchedObjectsByStyle.Count > 0)
					{
						// Create any missing hatches so we can use hatch layer references in the next step
						var styleNames = StripLayerPrefixesForMissingHatches(
							hatchedObjectsByStyle.Keys);

						var names = styleNames.Keys.ToList();
						using (var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction()
						   )
						{
							try
							{
								GeotechnicalHatchManager2.CreateMissingHatches(styleNames
									, transaction);
								transaction.Commit();
							}
							catch (Exception ex)
							{
								Log.Error("Failed to Create Missing Hatches for Strips on Plan: ", ex);
								transaction.Abort();
							}
						}

						// A null setting counts as false below, which selects the unrefined
						// hatching overload.
						var isRefinedByHatch = DocumentManager.GetLayerNamingSettings()?.IsRefinedByHatch;
						Dictionary<string, GeotechnicalHatchGroup> refinedByGeotechnicalHatch = null;

						// Builds the strata layer list from the style names. When refinement by
						// hatch is on, this also fills refinedByGeotechnicalHatch, which the
						// refined overload needs as its hatch map.
						var geotechnicalByMaterialLayers = GetStrataLayers(names, isRefinedByHatch, ref refinedByGeotechnicalHatch);
						DocumentManager.GetLayerNamingSettings()?.GetProfileStripHatchLayers(ref geotechnicalByMaterialLayers);

						var geotechnicalByMaterialLayerMap = geotechnicalByMaterialLayers.GetStrataToLayerMap();

						// Hatch Strips with the crosshatch layers
						using (var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction()
						   )
						{
							try
							{
								if (isRefinedByHatch.HasValue && isRefinedByHatch.Value)
								{

									HatchStrips(hatchedObjectsByStyle, geotechnicalByMaterialLayerMap,
													refinedByGeotechnicalHatch,
													ref projectedObjectsMap, transaction);
								}
								else
								{
									HatchStrips(names, hatchedObjectsByStyle, geotechnicalByMaterialLayerMap, ref projectedObjectsMap, transaction);
								}


								transaction.Commit();
							}
							catch (Autodesk.AutoCAD.Runtime.Exception ex)
							{
								Log.Error("Failed to Hatch Strips on Profile View. ACAD Exception: ", ex);
								transaction.Abort();
							}
							catch (Exception ex)
							{
								Log.Error("Failed to Hatch Strips on Profile View: ", ex);
								transaction.Abort();
							}
						}
					}

					// Colour-keyed strips, such as bar charts, are hatched separately and need no
					// hatch definitions or layer lookups.
					if (hatchedObjectsByColour.Count > 0)
					{
						// Hatch Strips with the crosshatch layers
						using (var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction()
						   )
						{
							try
							{
								HatchStrips(hatchedObjectsByColour, ref projectedObjectsMap, transaction);
								transaction.Commit();
							}
							catch (Autodesk.AutoCAD.Runtime.Exception ex)
							{
								Log.Error("Failed to Hatch BarChart Strips on Profile View. ACAD Exception: ",
									ex);
								transaction.Abort();
							}
							catch (Exception ex)
							{
								Log.Error("Failed to Hatch BarChart Strips on Profile View: ", ex);
								transaction.Abort();
							}
						}
					}
				}


				// Move the labels into the view and into the cluster
				if (profileStripHeader != null)
				{
					// Labels are projected whenever a header exists, even when no strip objects
					// were mapped; grouping and hatch ordering still need the map.
					ProjectProfileStripLabels(profileViewId, profileStripHeader, ref projectedObjectsMap);



					if (projectedObjectsMap != null)
					{
						// Take all the strip sections, labels, hatches blocks, bars and move them into a group for faster processing (moving / scaling the plan)
						using (
							var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction()
						   )
						{
							// Grouping the sections, labels, hatches, blocks and bars lets later
							// moves or scaling of the view handle them as one unit.
							GroupStrip(ref projectedObjectsMap, transaction);
							transaction.Commit();
						}

						if (projectedObjectsMap.Hatches != null && projectedObjectsMap.Hatches.Count > 0)
						{
							using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
							{
								MoveHatchesToTheBottom(projectedObjectsMap, transaction);

								transaction.Commit();
							}
						}
					}
				}
			}



			// If we have scaled the profile view the view needs to be rebuilt so
			// all objects such as labels are positioned properly
			if (scalingHasBeenDone)
				RefreshProfileStrips(profileViewId);

			return rebuildStrip;
		}

		#region Global ProfileView Settings
		/// <summary>
		/// Loads the profile view and its alignment in a short transaction, then repositions the
		/// strips outside that transaction. If either object cannot be read, nothing is
		/// repositioned.
		/// </summary>
		private static void RefreshProfileStrips(ObjectId id)
		{
			ProfileView profileView = null;
			Alignment alignment = null;
			// Reposition all labels along an alignment
			using (var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction())
			{
				try
				{
					profileView =
							transaction.GetObject(id, OpenMode.ForRead) as ProfileView;
					alignment =
						transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;

					transaction.Commit();
				}
				catch (Autodesk.AutoCAD.Runtime.Exception ex)
				{
					Log.Error("Failed to Project Strips on Profile View. ACAD Exception: ", ex);
					transaction.Abort();
				}
			}
			if (profileView is not null && alignment is not null)
			{
				RepositionStrips(profileView, alignment);
			}
		}

		/// <summary>
		/// Only ever widens the view's elevation range to cover the strips, rounding outward to the
		/// left axis major tick interval. A view whose maximum and minimum are both zero is treated
		/// as never set, and both limits are overwritten. Example with interval 5: a max ground of
		/// 23.4 gives ceil(4.68) times 5, which is 25, and a max depth of -12.3 gives floor(-2.46)
		/// times 5, which is -15.
		/// </summary>
		private static bool ProfileViewStripOffset(double scaleMaxGround, double scaleMaxDepth, ObjectId profileViewId, AcadTransaction transaction)
		{
			bool scalingHasBeenDone = false;
			var profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
			var profileViewStyle = transaction.GetObject(profileView.StyleId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.ProfileViewStyle;

			var bDefaultHeight = false;
			if (profileView.ElevationMax == 0 && profileView.ElevationMin == 0)
			{
				bDefaultHeight = true;
			}

			// Check and adjust Profile View upwards
			var majorElevationInterval = profileViewStyle.LeftAxis.MajorTickStyle.Interval;
			var scaleMaxGroundMajorRounded = Math.Ceiling(scaleMaxGround / majorElevationInterval) * majorElevationInterval;
			// Raised only when the current top lies below the highest strip point; a higher top is
			// kept as it is.
			if (profileView.ElevationMax - scaleMaxGround < 0 || bDefaultHeight)
			{
				// The view is opened for write just long enough to switch to a user-specified
				// range and set the limit, then returned to read mode.
				profileView.UpgradeOpen();
				profileView.ElevationRangeMode = Autodesk.Civil.DatabaseServices.ElevationRangeType.UserSpecified;
				profileView.ElevationMax = scaleMaxGroundMajorRounded;
				profileView.DowngradeOpen();
				scalingHasBeenDone = true;
			}

			// Check and adjust Profile View downwards
			var scaleMaxDepthMajorRounded = Math.Floor(scaleMaxDepth / majorElevationInterval) * majorElevationInterval;
			// Lowered only when the current bottom lies above the deepest strip point.
			if (profileView.ElevationMin - scaleMaxDepth > 0 || bDefaultHeight)
			{
				profileView.UpgradeOpen();
				profileView.ElevationRangeMode = Autodesk.Civil.DatabaseServices.ElevationRangeType.UserSpecified;
				profileView.ElevationMin = scaleMaxDepthMajorRounded;
				profileView.DowngradeOpen();
				scalingHasBeenDone = true;
			}

			return scalingHasBeenDone;
		}

		#endregion

		#region Strips
		private static void MoveHatchesToTheBottom(ProjectedStripIds projectedObjectsMap, Transaction transaction)
		{
		}

		/// <summary>
		/// Hatches style-keyed strips using definitions looked up by upper-case, unprefixed style
		/// name. If no definition matches any name, nothing is hatched.
		/// </summary>
		private static void HatchStrips(List<string> hatchNames,
			Dictionary<string, ObjectIdCollection> hatchedObjectsByStyle,
			Dictionary<string, string> geotechnicalLayerNames, ref ProjectedStripIds projectedObjectsMap,
			Transaction transaction)
		{
			// Add the hatches
			var hatchesToFetch = GeotechnicalHatchManager2.GetGeotechnicalHatchMap(hatchNames);

			if (hatchesToFetch.Count > 0)
			{
				// The document's hatch scaling factor is copied onto the shared hatch manager
				// before any hatch is added, so every hatch uses the current scale.
				GeotechnicalHatchManager2.HatchScalingFactor = DocumentManager.HatchScalingFactor;

				foreach (var kvp in hatchedObjectsByStyle)
				{
					// The key (we always store against the unprefixed style name)
					var styleName =
						Settings.Settings
							.GetNameWithoutPrefix(kvp.Key)
							.ToUpper();

					if (hatchesToFetch.ContainsKey(styleName))
					{
						if (hatchesToFetch[styleName].Layers != null)
						{
							string geologyLayer = null;
							if (geotechnicalLayerNames != null)
								geologyLayer = geotechnicalLayerNames[styleName];
							AddHatchesByStyle(hatchesToFetch[styleName].Layers, kvp.Value,
												geologyLayer, ref projectedObjectsMap, transaction);
						}
					}
				}
			}
		}

		/// <summary>
		/// Refined variant of the style hatching: the hatch map is already built, and the layer map
		/// is handed on so that AddHatchesByStyle can choose the layer for each hatch.
		/// </summary>
		private static void HatchStrips(Dictionary<string, ObjectIdCollection> hatchedObjectsByStyle,
			Dictionary<string, string> geotechnicalLayerNames,
			Dictionary<string, GeotechnicalHatchGroup> geotechnicalHatchMap, ref ProjectedStripIds projectedObjectsMap,
			Transaction transaction)
		{
			if (geotechnicalHatchMap.Count > 0)
			{
				GeotechnicalHatchManager2.HatchScalingFactor = DocumentManager.HatchScalingFactor;

				foreach (var kvp in hatchedObjectsByStyle)
				{
					// The key (we always store against the unprefixed style name)
					var styleName = Settings.Settings.GetNameWithoutPrefix(kvp.Key);
					// Only the lookup key is upper-cased; the original-case unprefixed name is
					// what gets passed on to AddHatchesByStyle.
					var key = styleName.ToUpper();

					if (geotechnicalHatchMap.ContainsKey(key))
					{
						if (geotechnicalHatchMap[key].Layers != null)
						{
							AddHatchesByStyle(geotechnicalHatchMap[key].Layers, kvp.Value,
								styleName, geotechnicalLayerNames, ref projectedObjectsMap, transaction);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one hatch set for each colour, covering all strip objects drawn in that colour.
		/// </summary>
		private static void HatchStrips(Dictionary<Color, ObjectIdCollection> hatchedObjectsByColour,
			ref ProjectedStripIds projectedObjectsMap, Transaction transaction)
		{
			foreach (var kvp in hatchedObjectsByColour)
			{
				AddHatchesByColour(kvp.Key, kvp.Value, ref projectedObjectsMap, transaction);
			}
		}
		#endregion


		/// <summary>
		/// Wraps every profile style in the active Civil document as an ObjectId and name pair.
		/// </summary>
		public static ObjectIdToName[] GetAllProfileStyleNames()
		{
			return ObjectIdToName.GetStyles<ProfileStyle>(CivilApplication.ActiveDocument.Styles.ProfileStyles);
		}

		/// <summary>
		/// Saves the given id as an ObjectId xrecord under GROUND_SURFACE_PROFILE_STYLE_ID in the
		/// drawing's named objects dictionary, which GetGroundSurfaceProfileStyle later reads.
		/// </summary>
		public static void SaveGroundSurfaceProfileStyle(ObjectId groundProfileId)
		{
			var xrecord = ExtensionDictionaryManager.CreateXRecord
				(
					ExtensionDictionaryManager.CreateObjectIdXValue(groundProfileId)
				);

			using (var acadTransaction = new OpenCloseAcadTransaction())
			{
				var namedObjectsDict =
					acadTransaction.GetObject(HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId,
						OpenMode.ForWrite) as DBDictionary;

				ExtensionDictionaryManager.AddXRecord(GROUND_SURFACE_PROFILE_STYLE_ID, namedObjectsDict, xrecord,
					acadTransaction);
			}
		}

		/// <summary>
		/// Reads back the id stored by SaveGroundSurfaceProfileStyle from the working database's
		/// named objects dictionary.
		/// </summary>
		public static ObjectId GetGroundSurfaceProfileStyle()
		{
			ObjectId groundSurfaceStyleId;
			groundSurfaceStyleId = default;
			using (var acadTransaction = new OpenCloseAcadTransaction())
			{
				var namedObjectsDict =
					acadTransaction.GetObject(HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId,
						OpenMode.ForRead) as DBDictionary;

				groundSurfaceStyleId = ExtensionDictionaryManager.GetXRecordAsObjectId(namedObjectsDict,
					GROUND_SURFACE_PROFILE_STYLE_ID, acadTransaction);
			}

			return groundSurfaceStyleId;
		}
	}
}

/*
 * Handles the editor's next idle moment after profile views were modified. It treats the current
 * view as plan or non-plan and, when that state flipped or was never stored, switches profile
 * strip layer visibility to match. Otherwise, in plan view, it rebuilds the strips for the queued
 * views. The shared _modifiedProfileViews queue is emptied on every run, and
 * DocumentManager.ProfileStripsViewDirection carries the plan state from one run to the next. When
 * a rebuild reports an update, a pending exit-edit-mode action is run.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.Settings;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    {
        private static void Editor_EnteringQuiescentState(object sender, EventArgs e)
        {
            // The handler detaches itself first, so it fires once per subscription; modifications
            // queued later need a new subscription to be handled.
            DocumentManager.Editor.EnteringQuiescentState -= Editor_EnteringQuiescentState;

            if (DocumentManager.HasConnection())
            {
                bool rebuildStripsHasUpdated = false;

                if (_modifiedProfileViews.Count > 0)
                {
                    var viewDir = DocumentManager.Editor.GetCurrentView().ViewDirection;
                    // A view counts as plan when the X and Y of its direction round to zero at six
                    // decimals: (0, 0, 1) and (0.0000001, 0, 1) are plan, while (-1, -1, 1) is
                    // not, so tiny floating noise does not flip the state.
                    bool isPlan = (Math.Round(viewDir.X, 6) == 0 && Math.Round(viewDir.Y, 6) == 0);
                    bool triggerStripsRebuild = false;
                    
                    if (DocumentManager.ProfileStripsViewDirection.HasValue)
                    {
                        var storedViewDir = DocumentManager.ProfileStripsViewDirection.Value;
                        bool storedViewDirIsPlan = (Math.Round(storedViewDir.X, 6) == 0 &&
                                                    Math.Round(storedViewDir.Y, 6) == 0);

                        // Only a change between plan and non-plan matters; going from one 3D view
                        // to another, or staying in plan, sets nothing here.
                        if (isPlan != storedViewDirIsPlan)
                        {
                            triggerStripsRebuild = true;
                        }
                    }
                        
                    // Visibility is switched when the plan state flipped or when no direction has
                    // been stored yet, as on the first run; the layer changes are made with the
                    // document locked.
                    if (triggerStripsRebuild || !DocumentManager.ProfileStripsViewDirection.HasValue)
                    {
                        using (DocumentManager.Document.LockDocument())
                        {
                            using (OpenCloseAcadTransaction db = new OpenCloseAcadTransaction())
                            {
                                Layer.ToggleLayerGroupVisibility(isPlan, Settings.Settings.ProfileStripLayerGroupName);
                                // A legacy layer turned back on also counts as a switch, so the
                                // rebuild below is skipped in that case too.
                                if (ToggleLegacyLayers(isPlan, db))
                                {
                                    triggerStripsRebuild = true;
                                }
                            }
                        }
                        
                        // The direction is stored only when visibility was switched here, so later
                        // runs compare against the plan state of the last switch.
                        DocumentManager.ProfileStripsViewDirection = viewDir;
                    }

                    // Ensure that proper view direction is in store before rebuilding strips.
                    if (isPlan && !triggerStripsRebuild)
                    {
                        // Strips are rebuilt only in plan view and only when this run did not
                        // switch visibility; RebuildStrips' result decides whether the exit action
                        // below runs.
                        using (DocumentManager.Document.LockDocument())
                        {
                            rebuildStripsHasUpdated = RebuildStrips(_modifiedProfileViews);
                        }
                    }
                }

                // The action is cleared only after it succeeds; if it throws an AutoCAD runtime
                // exception, that is logged and the action is kept, so a later run with an update
                // calls it again.
                if (rebuildStripsHasUpdated && _exitEditModeAction != null)
                {
                    try
                    {
                        _exitEditModeAction();
                        _exitEditModeAction = null;
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        Log.Error("Failed to invoke Exit Edit Mode Action: ", ex);
                    }
                }
            }

            // The queue is emptied even without a connection or when nothing was rebuilt, so those
            // modifications are not carried into the next run.
            _modifiedProfileViews.Clear();
        }

        /// <summary>
        /// Turns legacy profile strip layers on for top view and off otherwise, skipping names with
        /// no layer and any locked layer. Each layer is opened for read and upgraded to write only
        /// when its state must change. Returns true only when some layer was turned on; turning
        /// layers off is not reported, so the caller treats only a switch into plan as a change.
        /// </summary>
        private static bool ToggleLegacyLayers(bool isTopView, AcadTransaction transaction)
        {
            bool profileStripLayerVisibilityChanged = false;

            foreach (var layerName in _profileStripsLegacyLayerNames)
            {
                var layerId = Layer.GetLayerId(layerName, transaction);
                if (layerId != ObjectId.Null)
                {
                    var legacyProfileStripLayer = transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                    if (legacyProfileStripLayer != null && !legacyProfileStripLayer.IsLocked)
                    {
                        if (isTopView && legacyProfileStripLayer.IsOff)
                        {
                            legacyProfileStripLayer.UpgradeOpen();
                            legacyProfileStripLayer.IsOff = false;
                            profileStripLayerVisibilityChanged = true;
                        }
                        else if (!isTopView && !legacyProfileStripLayer.IsOff)
                        {
                            legacyProfileStripLayer.UpgradeOpen();
                            legacyProfileStripLayer.IsOff = true;
                        }
                    }
                }
            }

            return profileStripLayerVisibilityChanged;
        }
    }
}

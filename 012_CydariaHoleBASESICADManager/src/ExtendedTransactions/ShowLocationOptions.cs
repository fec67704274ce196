/*
 * Gathers what must be done when a batch of locations is shown, then applies it under one document
 * lock when the instance is disposed. It collects the location ids to add back to the XYZ points
 * and the locations whose plan strips must be drawn. The constructor captures settings,
 * components, layer naming and the database once, so every location in the batch reads the same
 * values through the read-only properties. Strips are drawn only if at least one location id was
 * also added, because the strip step sits inside the location-id check.
 */
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public sealed class ShowLocationOptions : IDisposable
    {
        /// <summary>
        /// A set, so a location id added twice is passed to IncludePoints once.
        /// </summary>
        private HashSet<string> _locationIds;

        /// <summary>
        /// A list with no duplicate check, so adding the same location twice sends it to
        /// PreparePlanStrips twice.
        /// </summary>
        private List<ACADLocation> _strips;

        private double _verticalExaggeration;

        public double VerticalExaggeration => _verticalExaggeration;

        private Stick3dComponent _stick3dComponent;

        public Stick3dComponent Stick3dComponent => _stick3dComponent;

        private double _planStripsVerticalExaggeration;

        public double PlanStripsVerticalExaggeration => _planStripsVerticalExaggeration;

        private PlanStrip2dComponent _planStrip2dComponent;

        public PlanStrip2dComponent PlanStrip2dComponent => _planStrip2dComponent;

        private LayerNamingSettings _layerNamingSettings;

        public LayerNamingSettings LayerNamingSettings => _layerNamingSettings;

        private Database _database;

        public Database Database => _database;

        public ShowLocationOptions()
        {
            // Read at construction, so a settings change made while the batch is open does not
            // reach it.
            _verticalExaggeration = Settings.Settings.VerticalExaggeration;
            _planStripsVerticalExaggeration = Settings.Settings.PlanStripsVerticalExaggeration;
            _stick3dComponent = DocumentManager.Get3dStickComponent();
            _planStrip2dComponent = DocumentManager.Get2dPlanStripComponent();
            _layerNamingSettings = DocumentManager.GetLayerNamingSettings();
            _database = DocumentManager.Database;

            _locationIds = new HashSet<string>();
            _strips = new List<ACADLocation>();
        }

        public void AddLocation(string locationId)
        {
            if (!_locationIds.Contains(locationId))
            {
                _locationIds.Add(locationId);
            }
        }

        public void AddStrip(ACADLocation location)
        {
            _strips.Add(location);
        }

        public void Dispose()
        {
            if (_locationIds.Count > 0)
            {
                using (DocumentManager.Document.LockDocument())
                {
                    // Passes a new set copied from the field, so the callee never holds this
                    // instance's own set.
                    XYZManager.IncludePoints(new HashSet<string>(_locationIds));

                    // The strips are prepared and shown inside the same lock, after the points are
                    // included.
                    if (_strips.Count > 0)
                    {
                        //Actually show the plan strips
                        ProfileManager.ShowPlanStrips(ProfileManager.PreparePlanStrips(_strips));
                    }
                }
            }
        }
    }
}

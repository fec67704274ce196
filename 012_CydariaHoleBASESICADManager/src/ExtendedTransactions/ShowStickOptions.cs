/*
 * Accumulates location property-set maps and the strata property sets behind them while sticks are
 * drawn. It then writes them all with one LocationManager.AddPropertySets call on dispose. The
 * constructor captures vertical exaggeration, the 3d stick component, layer naming and the
 * database for callers to read while the batch is open. Unlike the other option classes here,
 * dispose makes its call even when nothing was added.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public class ShowStickOptions : IDisposable
    {
        private List<PropertySetMap> _locationPropertySets;
        private List<ObjectIdToName> _geologyPropertySets;

        private double _verticalExaggeration;

        public double VerticalExaggeration { get => _verticalExaggeration; }

        private Stick3dComponent _stick3dComponent;

        public Stick3dComponent Stick3dComponent => _stick3dComponent;

        private LayerNamingSettings _layerNamingSettings;

        public LayerNamingSettings LayerNamingSettings => _layerNamingSettings;

        private Database _database;

        public Database Database { get => _database; }

        public ShowStickOptions()
        {
            _verticalExaggeration = Settings.Settings.VerticalExaggeration;
            _stick3dComponent = DocumentManager.Get3dStickComponent();
            _layerNamingSettings = DocumentManager.GetLayerNamingSettings();
            _database = DocumentManager.Database;

            _locationPropertySets = new List<PropertySetMap>();
            _geologyPropertySets = new List<ObjectIdToName>();
        }

        /// <summary>
        /// GetLocationPropertySet runs on every call, whatever the strata list holds. The strata
        /// list itself is appended only when it has items: for a null list, ?.Count gives null, and
        /// null &gt; 0 is false.
        /// </summary>
        public void AddStrataProperySet(List<ObjectIdToName> strataPropertySet, Location location)
        {
            _locationPropertySets.AddRange(LocationManager.GetLocationPropertySet(location, strataPropertySet));

            if (strataPropertySet?.Count > 0)
            {
                _geologyPropertySets.AddRange(strataPropertySet);
            }
        }

        public void Dispose()
        {
            // Both lists go in together, so a location map and its strata sets are written in the
            // same call.
            LocationManager.AddPropertySets(_locationPropertySets, _geologyPropertySets);
        }
    }
}

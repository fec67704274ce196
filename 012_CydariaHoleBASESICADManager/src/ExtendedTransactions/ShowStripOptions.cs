/*
 * Gathers locations whose plan strips are to be drawn and, on dispose, prepares and shows them all
 * in one call under a document lock. The constructor captures vertical exaggeration, the 2d
 * plan-strip component and the database for callers to read while strips are added. Locations are
 * kept in a plain list, so a location added twice is prepared twice, and the order of the adds is
 * the order handed to PreparePlanStrips.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public class ShowStripOptions : IDisposable
    {
        private List<ACADLocation> _locations;
        private List<KeyValuePair<StripBuilder, List<Guid>>> _stripStyleToLocation;

        private double _verticalExaggeration;

        public double VerticalExaggeration { get => _verticalExaggeration; }

        private PlanStrip2dComponent _planStrip2dComponent;

        public PlanStrip2dComponent PlanStrip2dComponent { get => _planStrip2dComponent; }

        private Database _database;

        public Database Database { get => _database; }

        public ShowStripOptions()
        {
            _verticalExaggeration = Settings.Settings.VerticalExaggeration;
            _planStrip2dComponent = DocumentManager.Get2dPlanStripComponent();
            _database = DocumentManager.Database;
            _locations = new List<ACADLocation>();
        }

        public void Dispose()
        {
            // A null or empty list skips the document lock entirely, so disposing an instance that
            // had no strips added has no effect on the drawing.
            if (_locations != null && _locations.Count > 0)
            {
                using (DocumentManager.Document.LockDocument())
                {
                    if (_locations.Count > 0)
                    {
                        //Actually show the plan strips
                        ProfileManager.ShowPlanStrips(ProfileManager.PreparePlanStrips(_locations));
                    }
                }
            }
        }

        /// <summary>
        /// Strips are only collected here; nothing is drawn until Dispose runs.
        /// </summary>
        public void AddStrip(ACADLocation location)
        {
            _locations.Add(location);
        }
    }
}

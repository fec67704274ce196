/*
 * Holds ObjectId pairs of point and label styles per type. On construction it also looks up the
 * prefixed plan-view location blocks layer in the current drawing, which requires an open document
 * database. GetStyle falls back to DefaultStyle for an unknown type. GetSetStyle instead returns a
 * pair of ObjectId.Null, so callers can tell that no type-specific style was set.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class PlanPointStyle
    {
        /// <summary>
        /// A pair of null ids returned by GetSetStyle for types with no entry.
        /// </summary>
        PlanPointStyleIds _nullStyle;

        string _blocksLayer;
        public string BlocksLayer { get { return _blocksLayer; } }

        ObjectId _blocksLayerId;
        public ObjectId BlocksLayerId { get { return _blocksLayerId; } }

        PlanPointStyleIds _defaultStyle;
        public PlanPointStyleIds DefaultStyle { get { return _defaultStyle; } }

        Dictionary<string, PlanPointStyleIds> _styles;
        public Dictionary<string, PlanPointStyleIds> Styles { get { return _styles; } }


        public PlanPointStyle(PlanPointStyleIds defaultStyle)
        {
            _defaultStyle = defaultStyle;

            _styles = new Dictionary<string, PlanPointStyleIds>();

            _nullStyle = new PlanPointStyleIds(ObjectId.Null, ObjectId.Null);

            // The layer name is built from the prefix settings, so it changes with the configured
            // prefix.
            _blocksLayer = Settings.Settings.GetNameWithPrefix("Plan_View_Location_Blocks");


            using (NestedAcadTransaction transaction = new NestedAcadTransaction())
            {
                LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;

                // If the layer does not exist, BlocksLayerId keeps its default value of
                // ObjectId.Null.
                if (layerTable.Has(_blocksLayer))
                {
                    _blocksLayerId = layerTable[_blocksLayer];
                }
            }
        }

        public PlanPointStyleIds GetStyle(string type)
        {
            if (_styles.ContainsKey(type))
            {
                return _styles[type];
            }
            else
            {
                return _defaultStyle;
            }
        }

        /// <summary>
        /// Unlike GetStyle, it never falls back to the default: a missing type gives both ids as
        /// ObjectId.Null.
        /// </summary>
        public PlanPointStyleIds GetSetStyle(string type)
        {
            if (_styles.ContainsKey(type))
            {
                return _styles[type];
            }
            else
            {
                return _nullStyle;
            }
        }
    }

    /// <summary>
    /// Immutable pair of style ids; default(PlanPointStyleIds) also holds two null ids.
    /// </summary>
    public struct PlanPointStyleIds
    {
        ObjectId _pointStyle;
        public ObjectId PointStyle { get { return _pointStyle; } }

        ObjectId _labelStyle;
        public ObjectId LabelStyle { get { return _labelStyle; } }

        public PlanPointStyleIds(ObjectId pointStyle, ObjectId labelStyle)
        {
            _pointStyle = pointStyle;
            _labelStyle = labelStyle;
        }
    }
}

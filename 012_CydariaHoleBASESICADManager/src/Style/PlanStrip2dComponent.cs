/*
 * Maps a type name to a plan strip style from the configuration pack, falling back to
 * DefaultPlanStripStyle for types not in PlanStripStyles.
 */
using KXModels = Cydaria.HolebaseSI.Model;

using Cydaria.HolebaseSI.Manager.IOC;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class PlanStrip2dComponent
    {
        /// <summary>
        /// Null until assigned, in which case unknown types return null.
        /// </summary>
        KXModels.ConfigurationPack.CivilStyle.GeotechnicalPlanStripStyle _defaultPlanStripStyle;
        public KXModels.ConfigurationPack.CivilStyle.GeotechnicalPlanStripStyle DefaultPlanStripStyle { get { return _defaultPlanStripStyle; } set { _defaultPlanStripStyle = value; } }

        Dictionary<string, KXModels.ConfigurationPack.CivilStyle.GeotechnicalPlanStripStyle> _planStripStyles = new Dictionary<string, KXModels.ConfigurationPack.CivilStyle.GeotechnicalPlanStripStyle>();
        public Dictionary<string, KXModels.ConfigurationPack.CivilStyle.GeotechnicalPlanStripStyle> PlanStripStyles { get { return _planStripStyles; } set { _planStripStyles = value; } }

        /// <summary>
        /// Matching is exact with the dictionary's default comparer; a null type throws. The setter
        /// on PlanStripStyles can replace the whole dictionary this method reads.
        /// </summary>
        public KXModels.ConfigurationPack.CivilStyle.GeotechnicalPlanStripStyle GetPlanStripStyle(string type)
        {
            if (_planStripStyles.ContainsKey(type))
            {
                return _planStripStyles[type];
            }
            else
            {
                return _defaultPlanStripStyle;
            }
        }
    }
}

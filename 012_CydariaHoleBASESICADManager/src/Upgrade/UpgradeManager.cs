using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;

namespace Cydaria.HoleBASESI_CAD.Manager.Upgrade
{
    /// <summary>
    /// Upgrades the data of drawings made by older releases.
    /// </summary>
    public class UpgradeManager
    {
        /// <summary>
        /// Releases before 2.13.0.2 kept the geotechnical styles as system entities, in the SYS_
        /// tables. Each style not yet in the configuration pack is saved there through the style
        /// manager under its own id, so the style group the drawing names and the stick, strip and
        /// hatch ids the styles hold stay valid; stick and strip styles go first, as the styles
        /// point at them.
        /// </summary>
        public void UpgradeStyles()
        {
            var civilStyles = ServiceLocator.CPM.CivilStyles;

            foreach (var stickStyle in ReadSystemStyles<GeotechnicalStickStyle>())
            {
                civilStyles.SaveStickStyle(stickStyle);
            }
            foreach (var stripStyle in ReadSystemStyles<GeotechnicalStripStyle>())
            {
                civilStyles.SaveStripStyle(stripStyle);
            }
            foreach (var planStripStyle in ReadSystemStyles<GeotechnicalPlanStripStyle>())
            {
                civilStyles.SaveStripStyle(planStripStyle);
            }

            var components = ReadSystemStyles<GeotechnicalHatchComponent>();
            foreach (var hatch in ReadSystemStyles<GeotechnicalHatch>())
            {
                civilStyles.SaveHatch(hatch, components.Where(c => c.uui_GeotechnicalHatch == hatch.Id).OrderBy(c => c.Order).ToList(), hatch.uui_CreatedBy);
            }

            var styles = ReadSystemStyles<GeotechnicalStyle>();
            foreach (var styleGroup in ReadSystemStyles<GeotechnicalStyleGroup>())
            {
                civilStyles.SaveStyleGroup(styleGroup, styles.Where(s => s.uui_GeotechnicalStyleGroup == styleGroup.Id).ToList());
                Log.Information("[Upgrade] Style group {0} moved to the configuration pack", styleGroup.Name);
            }

            // The drawing's cached style components are read again from the moved styles.
            DocumentManager.ResetStyleComponents();
        }

        /// <summary>
        /// Reads the rows of SYS_[type name] that are not deleted and whose id the configuration
        /// pack table does not hold yet; none when the database has no such table. A system table
        /// holds the entity's columns without those a configuration pack entity adds.
        /// </summary>
        private static List<T> ReadSystemStyles<T>() where T : CPMEntity
        {
            var tableName = "SYS_" + typeof(T).Name;
            if (!ServiceLocator.DirectSQLManager.DoesExistInDatabase(tableName))
            {
                return new List<T>();
            }

            var criteria = SQLCriteria.For<T>("s");
            criteria.Projections.AddRange(ServiceLocator.DirectSQLManager.BuildProjectionsFromObject(typeof(T), criteria)
                .Where(p => typeof(CPMEntity).GetProperty(p.Alias.Trim('[', ']'), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null));
            criteria.Sql = "FROM [" + tableName + "] s WHERE s.sysAction IS NULL OR s.sysAction <> " + criteria.AddParameter(SysAction.delete.ToString());

            return ServiceLocator.DirectSQLManager.List<T>(criteria)
                .Where(e => ServiceLocator.Persistance.Load<T>(typeof(T).Name, e.Id) == null)
                .ToList();
        }
    }
}

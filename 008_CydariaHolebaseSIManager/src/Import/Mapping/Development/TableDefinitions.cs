/*
 * Builds empty DataSet schemas for mapping development. GetEmptyAgs4DataSet returns a fixed
 * two-table AGS layout. GetModelDataSet derives one table per entity from the configuration pack
 * model. WalkModel groups the hierarchy below each root into levels, then ExploreModel adds a
 * table for each definition, level by level, with an OBJECT_ID Guid column followed by one column
 * per property. A table is created only the first time its entity name is met.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;

namespace Cydaria.HolebaseSI.Manager.Import.Mapping.Development
{
    public class TableDefinitions
    {
        /// <summary>
        /// Name of the Guid column that every table built here starts with.
        /// </summary>
        public const string OBJECT_ID = "OBJECT_ID";

        public static DataSet GetEmptyAgs4DataSet()
        {
            var agsDataSet = new DataSet();

            // LOCA
            var locationTable = agsDataSet.Tables.Add("LOCA");
            // Columns given no explicit DataType default to string. Only OBJECT_ID and uui_LOCA
            // are Guid here.
            locationTable.Columns.Add(OBJECT_ID).DataType = typeof(Guid);
            locationTable.Columns.Add("LOCA_ID");
            locationTable.Columns.Add("LOCA_TYPE");
            locationTable.Columns.Add("LOCA_STAR");
            locationTable.Columns.Add("LOCA_GREF");

            // Geology
            var geologyTable = agsDataSet.Tables.Add("GEOL");
            geologyTable.Columns.Add(OBJECT_ID).DataType = typeof(Guid);
            geologyTable.Columns.Add("uui_LOCA").DataType = typeof(Guid);
            geologyTable.Columns.Add("LOCA_ID");
            geologyTable.Columns.Add("GEOL_TOP");
            geologyTable.Columns.Add("GEOL_BASE");
            geologyTable.Columns.Add("GEOL_DESC");
            geologyTable.Columns.Add("GEOL_TEST");
            geologyTable.Columns.Add("GEOL_DESC2");

            return agsDataSet;
        }

        /// <summary>
        /// When typed is false, every property column stays a string. When it is true, each column
        /// takes the property's CLR type.
        /// </summary>
        public static DataSet GetModelDataSet(Guid projectId, bool typed = false)
        {
            var dataSet = new DataSet();

            // There may be more than 1 root entity
            // e.g. Holebase has holes and non-holes
            List<EntityDefinition> rootEntities = ServiceLocator.CPM.Model.GetRootEntities();

            var modelWithLevel = new Dictionary<int, List<HierarchyEntityDefinition>>();
            // Roots are filed under key 1 before the walk starts.
            modelWithLevel.Add(1, new List<HierarchyEntityDefinition>());

            //Group entities by level
            foreach (EntityDefinition root in rootEntities)
            {
                HierarchyEntityDefinition rootHierarchy = ServiceLocator.CPM.Model.GetHierarchy(root);
                modelWithLevel[1].Add(rootHierarchy);

                // Passing 2 files this root's children under key 3, their children under 4, and so
                // on.
                WalkModel(modelWithLevel, rootHierarchy, 2);
            }

            //build dataset for each level so drilldown works
            foreach (int level in modelWithLevel.Keys)
            {
                foreach (HierarchyEntityDefinition definition in modelWithLevel[level])
                {
                    ExploreModel(dataSet, definition, typed);
                }
            }

            return dataSet;
        }

        /// <summary>
        /// The list for level + 1 is created even when the definition has no children, so an empty
        /// list can remain under that key.
        /// </summary>
        private static void WalkModel(Dictionary<int, List<HierarchyEntityDefinition>> model, HierarchyEntityDefinition definition, int level)
        {
            int childLevel = level + 1;
            if (!model.ContainsKey(childLevel))
            {
                model.Add(childLevel, new List<HierarchyEntityDefinition>());
            }
            foreach (HierarchyEntityDefinition entity in definition.ChildrenEntities)
            {
                //Add entity where parent is null or parent is the current definition
                if (entity.ParentEntity == null || (entity.ParentEntity.EntityName == definition.EntityName))
                {
                    model[childLevel].Add(entity);
                    WalkModel(model, entity, childLevel);
                }
            }
        }

        private static void ExploreModel(DataSet ags4DataSet, HierarchyEntityDefinition definition, bool typed)
        {
            if (ags4DataSet == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "agsDataSet");
            }

            if (definition == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "definition");
            }

            DataTable table = null;
            DataColumn column = null;

            Log.Debug("Definition {0}", definition.EntityName);

            Log.Debug("Exploring {0}", definition.EntityName);

            // An entity reached more than once keeps the table from its first visit unchanged.
            if (ags4DataSet.Tables.Contains(definition.EntityName))
            {
                return;
            }

            table = ags4DataSet.Tables.Add(definition.EntityName);
            table.Columns.Add(OBJECT_ID).DataType = typeof(Guid);

            foreach (PropertyDefinition prop in definition.Properties)
            {
                // A property whose name is already a column, such as a repeated name, adds no
                // second column.
                if (!table.Columns.Contains(prop.PropertyName))
                {
                    Log.Debug("Adding property {0}", prop.PropertyName);
                    column = table.Columns.Add(prop.PropertyName);

                    if (typed)
                        column.DataType = ((prop.CLRType == typeof(PickList)) || (prop.CLRType == typeof(DynamicModel))) ? typeof(System.Guid) : prop.CLRType;
                }
            }
        }
    }
}

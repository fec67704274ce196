/*
 * Creates AEC property set definitions named "Geology" and "Location Details" in a drawing
 * database when they are absent, and turns borehole Location records into PropertySetMap objects
 * whose keys match the Location Details property names. Each Ensure method first checks the
 * definitions dictionary in one transaction, then builds a definition in memory and adds it in a
 * second transaction. Both definitions get text properties from one shared helper and an
 * applies-to filter holding "Geotechnical Object". The public name constants are the keys a
 * PropertySetManager later looks up, so renaming one changes which stored property is matched.
 */
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using System.Collections.Generic;
using Cydaria.HoleBASESI_CAD.Resources.UI.PropertySet;

namespace Cydaria.HoleBASESI_CAD.Manager.PropertySets
{
    public static class PropertySetBuilder
    {

        /// <summary>
        /// Set and property names are stored in the drawing and used as lookup keys, so they are
        /// constants; descriptions come from localized resources and are read when the class is
        /// initialised.
        /// </summary>
        public const string PROPERTY_SET_LOCATION_DETAILS_NAME = "Location Details";
        private static readonly string PROPERTY_SET_LOCATION_DETAILS_DESCRIPTION = Resources.UI.PropertySet.PropertySet.PropertySetLocationDetailsDescription;

        public const string LOCATION_ID = "Location Id";
        private static readonly string LOCATION_ID_DESCRIPTION = Resources.UI.PropertySet.PropertySet.LocationIdDescription;

        public const string LOCATION_TYPE = "Type";
        private static readonly string LOCATION_TYPE_DESCRIPTION = Resources.UI.PropertySet.PropertySet.LocationTypeDescription;

        public const string LOCATION_GROUND_LEVEL = "Ground Level";
        private static readonly string LOCATION_GROUND_LEVEL_DESCRIPTION = Resources.UI.PropertySet.PropertySet.LocationGroundLevelDescription;

        public const string LOCATION_FINAL_DEPTH = "Final Depth";
        private static readonly string LOCATION_FINAL_DEPTH_DESCRIPTION = Resources.UI.PropertySet.PropertySet.LocationFinalDepthDescription;

        public const string PROPERTY_SET_GEOLOGY_NAME = "Geology";
        private static readonly string PROPERTY_SET_GEOLOGY_DESCRIPTION = Resources.UI.PropertySet.PropertySet.PropertySetGeologyDescription;

        public const string GEOLOGY_CODE = "Code";
        private static readonly string GEOLOGY_CODE_DESCRIPTION = Resources.UI.PropertySet.PropertySet.GeologyCodeDescription;
        private static readonly string NOT_SET = Resources.UI.PropertySet.PropertySet.NotSet;
        public static void EnsureGeologyPropertySetDefinitionExists(Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            var propertySetDefName = PROPERTY_SET_GEOLOGY_NAME;
            // If a definition named "Geology" already exists, nothing is built or changed,
            // whatever properties that existing definition has.
            if (PropertySetExist(database, propertySetDefName))
            {
                return;
            }

            // The definition is built in memory only; it becomes part of the database in
            // AddPropertySetDefinition.
            var geologyPropertySetDefinition = BuildGeologyPropertySetDefinition(database);
            AddPropertySetDefinition(database, propertySetDefName, geologyPropertySetDefinition);
        }

        public static void EnsureLocationDetailsPropertySetDefinitionExists(Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            var propertySetDefName = PROPERTY_SET_LOCATION_DETAILS_NAME;
            // As for Geology, an existing definition with this name is left as it is, even if its
            // properties differ from the ones built below.
            if (PropertySetExist(database, propertySetDefName))
            {
                return;
            }

            var boreholeLocationDetailsPropertySetDefinition = BuildLocationDetailsPropertySetDefinition(database);
            AddPropertySetDefinition(database, propertySetDefName, boreholeLocationDetailsPropertySetDefinition);
        }

        /// <summary>
        /// Returns a new list on each call, in the same order as the Location Details definition,
        /// for use as the properties argument that PropertySetManager.SetProperties validates.
        /// </summary>
        public static List<string> GetLocationProperties()
        {
            return new List<string>()
            {
                LOCATION_ID,
                LOCATION_TYPE,
                LOCATION_GROUND_LEVEL,
                LOCATION_FINAL_DEPTH
            };
        }

        /// <summary>
        /// Keeps input order and returns one map per pair; an empty input gives an empty list. Each
        /// key is the drawing object that will receive the values.
        /// </summary>
        public static List<PropertySetMap> GetLocationPropertySets(List<KeyValuePair<ObjectId, Location>> locations)
        {
            var propertySetMaps = new List<PropertySetMap>();
            foreach (var boreholeLocation in locations)
            {
                var propertySetMap = GetLocationPropertySet(boreholeLocation.Key, boreholeLocation.Value);
                propertySetMaps.Add(propertySetMap);
            }

            return propertySetMaps;
        }

        public static PropertySetMap GetLocationPropertySet(ObjectId objectId, Location location)
        {
            var propertySetMap = new PropertySetMap(objectId);
            propertySetMap.AddProperty(LOCATION_ID, location.LocationId);
            propertySetMap.AddProperty(LOCATION_TYPE, location.LocationType);
            // Levels are formatted fixed-point with two decimals in the current culture, so a
            // ground level of 12.3 becomes "12.30" and 4.567 becomes "4.57"; Location Id and Type
            // pass through unchanged, and a null there later clears the field.
            propertySetMap.AddProperty(LOCATION_GROUND_LEVEL, location.GroundLevel.ToString("F2"));
            propertySetMap.AddProperty(LOCATION_FINAL_DEPTH, location.FinalDepth.ToString("F2"));
            return propertySetMap;
        }

        private static void AddPropertySetDefinition(Autodesk.AutoCAD.DatabaseServices.Database database,
            string propertySetDefName, PropertySetDefinition boreholeStrataPropertySetDefinition)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var propertySetDefinitions = new DictionaryPropertySetDefinitions(database);
                // The name is checked again inside this transaction; if it is already present,
                // Commit is skipped and disposing the transaction discards the work, so no second
                // definition with the same name is added.
                if (!propertySetDefinitions.Has(propertySetDefName, transaction))
                {
                    propertySetDefinitions.AddNewRecord(propertySetDefName, boreholeStrataPropertySetDefinition);
                    // AddNewRecord places the definition in the dictionary; the transaction must
                    // also register it as newly created so it is written to the database on
                    // commit.
                    transaction.AddNewlyCreatedDBObject(boreholeStrataPropertySetDefinition, true);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Opens and commits its own short transaction only to read the dictionary, so the caller
        /// needs no transaction of its own.
        /// </summary>
        private static bool PropertySetExist(Autodesk.AutoCAD.DatabaseServices.Database database, string propertySetDefName)
        {
            bool result;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var dictionaryPropertySetDefinitions = new DictionaryPropertySetDefinitions(database);
                result = dictionaryPropertySetDefinitions.Has(propertySetDefName, transaction);
                transaction.Commit();
            }

            return result;
        }

        private static PropertySetDefinition BuildLocationDetailsPropertySetDefinition(Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            var propertyNames = new List<KeyValuePair<string, string>>();
            propertyNames.Add(new KeyValuePair<string, string>(LOCATION_ID, LOCATION_ID_DESCRIPTION));
            propertyNames.Add(new KeyValuePair<string, string>(LOCATION_TYPE, LOCATION_TYPE_DESCRIPTION));
            propertyNames.Add(new KeyValuePair<string, string>(LOCATION_GROUND_LEVEL, LOCATION_GROUND_LEVEL_DESCRIPTION));
            propertyNames.Add(new KeyValuePair<string, string>(LOCATION_FINAL_DEPTH, LOCATION_FINAL_DEPTH_DESCRIPTION));

            var boreholeLocationDetailsPropertySetDefinition = new PropertySetDefinition();
            // SetToStandard and SubSetDatabaseDefaults run before any other setting, so the new
            // object starts from the database defaults and the assignments below override them.
            boreholeLocationDetailsPropertySetDefinition.SetToStandard(database);
            boreholeLocationDetailsPropertySetDefinition.SubSetDatabaseDefaults(database);
            boreholeLocationDetailsPropertySetDefinition.Description = PROPERTY_SET_LOCATION_DETAILS_DESCRIPTION;
            bool bFilterOutExistingPropSet = false;
            // The applies-to filter lists the single class name "Geotechnical Object".
            var stringColAxSec = new System.Collections.Specialized.StringCollection();
            stringColAxSec.Add("Geotechnical Object");
            boreholeLocationDetailsPropertySetDefinition.SetAppliesToFilter(stringColAxSec, bFilterOutExistingPropSet);
            // Display order starts at 1 and follows the list order, so Location Id is 1, Type 2,
            // Ground Level 3 and Final Depth 4.
            int displayOrder = 1;

            foreach (var pair in propertyNames)
            {
                var propertyDefinition = BuildTextPropertyDefinition(database, pair.Key, pair.Value);
                boreholeLocationDetailsPropertySetDefinition.Definitions.Add(propertyDefinition);

                boreholeLocationDetailsPropertySetDefinition.SetDisplayOrder(propertyDefinition, displayOrder);
                displayOrder++;

            }
            return boreholeLocationDetailsPropertySetDefinition;
        }

        private static PropertySetDefinition BuildGeologyPropertySetDefinition(Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            var propertySetDefinition = new PropertySetDefinition();
            propertySetDefinition.SetToStandard(database);
            propertySetDefinition.SubSetDatabaseDefaults(database);
            propertySetDefinition.Description = PROPERTY_SET_GEOLOGY_DESCRIPTION;

            bool bFilterOutExistingPropSet = false;
            var stringColAxSec = new System.Collections.Specialized.StringCollection();
            stringColAxSec.Add("Geotechnical Object");
            propertySetDefinition.SetAppliesToFilter(stringColAxSec, bFilterOutExistingPropSet);
            // Geology has a single text property, Code, and no display order is set for it.
            var propertyDefinition = BuildTextPropertyDefinition(database, GEOLOGY_CODE, GEOLOGY_CODE_DESCRIPTION);
            propertySetDefinition.Definitions.Add(propertyDefinition);

            return propertySetDefinition;
        }

        /// <summary>
        /// Both builders create every property as Text, so numeric values such as ground level are
        /// stored as the strings formatted in GetLocationPropertySet.
        /// </summary>
        private static PropertyDefinition BuildTextPropertyDefinition(
            Autodesk.AutoCAD.DatabaseServices.Database database,
            string name, string description)
        {
            var code = new PropertyDefinition();
            code.SetToStandard(database);
            code.SubSetDatabaseDefaults(database);
            code.Name = name;
            code.Description = description;
            code.DataType = Autodesk.Aec.PropertyData.DataType.Text;
            return code;
        }
    }
}

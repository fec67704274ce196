/*
 * Writes string values into an AEC property set on drawing objects, attaching the set to an object
 * first when it is not there yet. The constructor resolves the named set definition once and
 * caches its id and a name-to-property-id dictionary; every public method calls Validate against
 * that cache before starting its own transaction. Values arrive as one value for one or many
 * objects, as per-object names, or as PropertySetMap lists, and all paths end in
 * EnsurePropertySetAttachedToObject and SetPropertyData. Objects from another database are logged
 * and skipped, and each public call commits once at the end.
 */
using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using System;
using System.Collections.Generic;
using System.Linq;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Cydaria.HoleBASESI_CAD.Manager.PropertySets
{

    public class PropertySetManager
    {
        private const string AEC_PROPERTY_SETS = "AEC_PROPERTY_SETS";

        private readonly Database _database;
        private ObjectId _propertySetId;
        /// <summary>
        /// Maps each property name of the definition to its property definition Id, which is the
        /// value passed to GetPropertySetDataAt; stays null when the definition was not found.
        /// </summary>
        private Dictionary<string, int> _propertiesDictionary;

        public PropertySetManager(Database db, string propertySetName)
        {
            _database = db;

            // An open-close transaction is enough here because the definition is only read.
            using (var transaction = db.TransactionManager.StartOpenCloseTransaction())
            {
                var PropSetDico = new DictionaryPropertySetDefinitions(db);
                // When no definition has this name, the id stays ObjectId.Null and the dictionary
                // stays null, and every later call fails in Validate with
                // PropertySetDefinitionNotSet rather than here.
                if (PropSetDico.Has(propertySetName, transaction))
                {
                    _propertySetId = PropSetDico.GetAt(propertySetName);
                    var propSetDef = transaction.GetObject(_propertySetId, OpenMode.ForRead) as PropertySetDefinition;
                    // ToDictionary throws ArgumentException if two property definitions share a
                    // name.
                    _propertiesDictionary = propSetDef.Definitions.Cast<PropertyDefinition>().ToDictionary(
                        propDef => propDef.Name, propDef => propDef.Id);
                }
                transaction.Commit();
            }
        }

        public void SetProperty(ObjectId id, string propertyName, string value)
        {
            // Validation runs before any transaction, so an invalid name throws without touching
            // the drawing.
            Validate(propertyName);
            using (var transaction = _database.TransactionManager.StartTransaction())
            {
                // Objects are opened ForRead; the entity and its property set are upgraded to
                // write only when a set is attached or data is written.
                DBObject entity = transaction.GetObject(id, OpenMode.ForRead);
                if (entity.Database == _database)
                {
                    SetPropertyValue(entity, value, propertyName, transaction);
                }
                else
                {
                    Log.Error("[Property Set Manager] Object not from this database. Property Set cannot be applied: {0} = {1}", propertyName, value);
                }
                // The commit also runs when the object was skipped, which just ends an unchanged
                // transaction.
                transaction.Commit();
            }
        }

        public void SetProperty(List<ObjectId> ids, string propertyName, string value)
        {
            Validate(propertyName);
            // All objects share one transaction, so the values are committed together; an
            // exception on any object disposes the transaction uncommitted and none of the list is
            // written.
            using (var transaction = _database.TransactionManager.StartTransaction())
            {
                foreach (var id in ids)
                {
                    // Null ids are skipped without logging.
                    if (id != ObjectId.Null)
                    {
                        DBObject entity = transaction.GetObject(id, OpenMode.ForRead);
                        if (entity.Database == _database)
                        {
                            SetPropertyValue(entity, value, propertyName, transaction);
                        }
                        else
                        {
                            Log.Error("[Property Set Manager] Object not from this database. Property Set cannot be applied: {0} = {1}", propertyName, value);
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Each entry pairs an object with its own value, taken from Name, so different objects get
        /// different values for the same property.
        /// </summary>
        public void SetProperty(List<ObjectIdToName> ids, string propertyName)
        {
            Validate(propertyName);
          
            // The property id is looked up once before the loop; Validate has already ensured the
            // key exists.
            var propertyIndex = _propertiesDictionary[propertyName];
            using (var transaction = _database.TransactionManager.StartTransaction())
            {
                foreach (var id in ids)
                {
                    DBObject entity = transaction.GetObject(id.Id, OpenMode.ForRead);
                    if (entity.Database == _database)
                    {
                        SetPropertyValue(entity, id.Name, propertyIndex, transaction);
                    }
                    else
                    {
                        Log.Error("[Property Set Manager] Object not from this database. Property Set cannot be applied: {0} = {1}", propertyName, id.Name);
                    }

                }
                transaction.Commit();
            }
        }
        
        /// <summary>
        /// Only the names in properties are validated; the keys inside each map are looked up later
        /// in SetPropertyData, where a name absent from the definition raises KeyNotFoundException
        /// from the dictionary indexer and the whole transaction is left uncommitted.
        /// </summary>
        public void SetProperties(List<string> properties, List<PropertySetMap> mappedValues)
        {
            Validate(properties);
            using (var transaction = _database.TransactionManager.StartTransaction())
            {
                foreach (var propertySetMap in mappedValues)
                {
                    SetPropertyValues(transaction, propertySetMap);
                }
                transaction.Commit();
            }
        }

        public void SetProperties(List<string> properties, PropertySetMap mappedValues)
        {
            Validate(properties);
            using (var transaction = _database.TransactionManager.StartTransaction())
            {
                SetPropertyValues(transaction, mappedValues);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Attaches the set if needed, upgrades it to write once, then writes the map's pairs in
        /// list order, so for a repeated key the last value wins.
        /// </summary>
        private void SetPropertyValues(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, PropertySetMap propertySetMap)
        {
            DBObject entity = transaction.GetObject(propertySetMap.Id, OpenMode.ForRead);
            if (entity.Database == _database)
            {
                var propertySet = EnsurePropertySetAttachedToObject(entity, transaction);
                if (propertySet != null)
                {
                    propertySet.UpgradeOpen();
                    foreach (var propertyValuePair in propertySetMap.PropertyToValueMap)
                    {
                        SetPropertyData(propertySet, propertyValuePair.Key, propertyValuePair.Value);
                    }
                }
            }
            else
            {
                Log.Error("[Property Set Manager] Object not from this database. Property Set cannot be applied");
            }
        }

        private void SetPropertyData(PropertySet propertySet, string propertyName, string value)
        {
            // The dictionary turns the name into the property definition Id expected by
            // GetPropertySetDataAt.
            PropertySetData propertySetData = propertySet.GetPropertySetDataAt(_propertiesDictionary[propertyName]);
            if (propertySetData != null)
            {
                // A null value clears the field instead of storing text; a null PropertySetData
                // leaves the property untouched.
                if (value == null)
                {
                    propertySetData.ClearFieldData();
                    return;
                }
                propertySetData.SetData(value);
            }
        }

        /// <summary>
        /// Same as the name overload but takes an already resolved property id, used by the
        /// per-object SetProperty path.
        /// </summary>
        private void SetPropertyData(PropertySet propertySet, int propertyIndex, string value)
        {
            PropertySetData propertySetData = propertySet.GetPropertySetDataAt(propertyIndex);
            if (propertySetData != null)
            {
                if (value == null)
                {
                    propertySetData.ClearFieldData();
                    return;
                }
                propertySetData.SetData(value);
            }
        }

        private void SetPropertyValue(DBObject entity, string value, int index, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
          
            var propertySet = EnsurePropertySetAttachedToObject(entity, transaction);
            if (propertySet != null)
            {
                // The set comes back open for read, so it is upgraded before SetPropertyData
                // writes to it.
                propertySet.UpgradeOpen();
                SetPropertyData(propertySet, index, value);
            }
        }

        private void SetPropertyValue(DBObject entity, string value, string propertyName,
            Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            var propertySet = EnsurePropertySetAttachedToObject(entity, transaction);
            if (propertySet != null)
            {
                propertySet.UpgradeOpen();
                SetPropertyData(propertySet, propertyName, value);
            }
        }
        
        /// <summary>
        /// AddPropertySet is called only when the set is not already attached.
        /// GetPropertySet then returns the id of the attached set.
        /// </summary>
        private PropertySet EnsurePropertySetAttachedToObject(DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            // Starting from Null lets a failed lookup fall through to attaching the set.
            ObjectId propertySetId = ObjectId.Null;
            try
            {
                propertySetId = PropertyDataServices.GetPropertySet(entity, _propertySetId);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
            }
            if (propertySetId.IsNull)
            {
                // Attaching a set modifies the entity, so it must be open for write first.
                entity.UpgradeOpen();
                PropertyDataServices.AddPropertySet(entity, _propertySetId);
                propertySetId = PropertyDataServices.GetPropertySet(entity, _propertySetId);
            }
            var propertySet = transaction.GetObject(propertySetId, OpenMode.ForRead) as PropertySet;
            // If the id does not open as a PropertySet, the set is attached once more and the same
            // id is opened again; if that is still not a PropertySet, null is returned and callers
            // skip the object without logging.
            if (propertySet == null)
            {
                entity.UpgradeOpen();
                PropertyDataServices.AddPropertySet(entity, _propertySetId);
                propertySet = transaction.GetObject(propertySetId, OpenMode.ForRead) as PropertySet;
            }
            return propertySet;
        }

        private void Validate(string propertyName)
        {
            // Checks run in this order, so a manager whose definition was not found reports
            // PropertySetDefinitionNotSet even when the name is also empty.
            if (_propertySetId == ObjectId.Null)
            {
                throw new PropertySetException(PropertySetException.ErrorType.PropertySetDefinitionNotSet,
                    "Property set definition has not been set by Constructor");
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                throw new PropertySetException(PropertySetException.ErrorType.PropertyNameNotSet,
                    "Property name has to be set");
            }

            if (_propertiesDictionary == null)
            {
                throw new PropertySetException(PropertySetException.ErrorType.PropertySetDefinitionNotSet,
                    "Properties dictionary not set by Constructor");
            }

            // A name is valid only if it matches a property of the definition exactly, since the
            // dictionary uses default case-sensitive string comparison.
            if (!_propertiesDictionary.ContainsKey(propertyName))
            {
                throw new PropertySetException(PropertySetException.ErrorType.PropertyiesDictionaryDoesNotContainProperty,
                    string.Format("Properties dictionary does not contain '{0}' property", propertyName));
            }
        }

        /// <summary>
        /// An empty list passes once the definition checks succeed; the first empty or unknown name
        /// stops the loop and throws.
        /// </summary>
        private void Validate(List<string> properties)
        {
            if (_propertySetId == ObjectId.Null)
            {
                throw new PropertySetException(PropertySetException.ErrorType.PropertySetDefinitionNotSet,
                    "Property set definition has not been set by Constructor");
            }
 
            if (_propertiesDictionary == null)
            {
                throw new PropertySetException(PropertySetException.ErrorType.PropertySetDefinitionNotSet,
                    "Properties dictionary not set by Constructor");
            }

            foreach (var propertyName in properties)
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    throw new PropertySetException(PropertySetException.ErrorType.PropertyNameNotSet,
                        "Property name has to be set");
                }

                if (!_propertiesDictionary.ContainsKey(propertyName))
                {
                    throw new PropertySetException(PropertySetException.ErrorType.PropertyiesDictionaryDoesNotContainProperty,
                        string.Format("Properties dictionary does not contain '{0}' property", propertyName));
                }
            }
        }
    }
}

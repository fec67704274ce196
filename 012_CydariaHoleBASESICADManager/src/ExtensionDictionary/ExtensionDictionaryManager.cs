/*
 * Stores and reads typed values in the extension dictionaries of AutoCAD database objects, with
 * each key holding one Xrecord whose values follow a fixed layout. The Create*XValue helpers turn
 * scalars, ids and profile lists into TypedValue groups, CreateXRecord wraps them into a new
 * Xrecord, and AddXRecord stores it under a key and registers it with the transaction. Reading
 * runs the other way: GetXRecord opens the dictionary and the Xrecord for read and returns the
 * values as an array, and the GetXRecordAs* helpers convert one slot or decode a whole layout. A
 * missing key, slot or type gives null, ObjectId.Null or a default rather than an exception. Many
 * operations have one overload for an AutoCAD Transaction and one for AcadTransaction, with
 * identical bodies.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Globalization;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Autodesk.AutoCAD.Colors;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary
{
    /// <summary>
    /// Has no fields and every member is static, so all state lives in the drawing's dictionaries
    /// and in the transaction passed to each call.
    /// </summary>
    public static class ExtensionDictionaryManager
    {
        #region "XRecord Data Creation"

        /// <summary>
        /// Stores the enum by its member name as text rather than its number, so
        /// TryGetXRecordAsEnum can read it back with Enum.TryParse. Renaming a member makes records
        /// already written with the old name unreadable as that member.
        /// </summary>
        public static TypedValue CreateEnumXValue<T>(T val) where T : struct
        {
            return new TypedValue((int)DxfCode.Text, val.ToString());
        }

        /// <summary>
        /// Uses the Bool group code; GetXRecordAsBool reads it back through Convert.ToBoolean.
        /// </summary>
        public static TypedValue CreateBoolXValue(bool val)
        {
            return new TypedValue((int)DxfCode.Bool, val);
        }

        public static TypedValue CreateTextXValue(string text)
        {
            return new TypedValue((int)DxfCode.Text, text);
        }

        /// <summary>
        /// Produces one text value per input string, in input order, so the result can be read slot
        /// by slot with GetXRecordAsText or all at once with GetXRecordAsTextList.
        /// </summary>
        public static IEnumerable<TypedValue> CreateTextXValues(IEnumerable<string> text)
        {
            var typedVals = new List<TypedValue>();
            foreach (var val in text)
            {
                typedVals.Add(new TypedValue((int)DxfCode.Text, val));
            }

            return typedVals;
        }

        /// <summary>
        /// Guids are kept as text; GetXRecordAsGuid turns them back with Guid.TryParse, so a slot
        /// holding anything else reads as null.
        /// </summary>
        public static TypedValue CreateGuidXValue(Guid id)
        {
            return new TypedValue((int)DxfCode.Text, id.ToString());
        }

        /// <summary>
        /// Formatted with the invariant culture and parsed back by GetXRecordAsDate with the same
        /// culture, so the text does not depend on the regional settings of the machine that wrote
        /// or reads it.
        /// </summary>
        public static TypedValue CreateDateXValue(DateTime dateTime)
        {
            return new TypedValue((int)DxfCode.Text, dateTime.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// GetXRecordAsDouble accepts only values whose boxed type is double, which this Real value
        /// provides.
        /// </summary>
        public static TypedValue CreateDoubleXValue(double number)
        {
            return new TypedValue((int)DxfCode.Real, number);
        }

        /// <summary>
        /// Takes a double but stores an int: the cast truncates toward zero, so 2.9 is stored as 2
        /// and -2.9 as -2. Read it back with GetXRecordAsInt; GetXRecordAsDouble returns null for
        /// this slot because the stored value is not a double.
        /// </summary>
        public static TypedValue CreateIntXValue(double number)
        {
            return new TypedValue((int)DxfCode.ExtendedDataInteger32, (int)number);
        }

        /// <summary>
        /// Stores the ObjectId itself under an object-id group code; GetXRecordAsObjectId and the
        /// ObjectId casts in the readers depend on the value coming back as an ObjectId.
        /// </summary>
        public static TypedValue CreateObjectIdXValue(ObjectId objectId)
        {
            return new TypedValue((int)DxfCode.FirstEntityId, objectId);
        }

        /// <summary>
        /// Writes X, Y and Z as three consecutive reals; GetXRecordAsPoint3d decodes only records
        /// of exactly these three values.
        /// </summary>
        public static TypedValue[] CreatePoint3dXValue(Point3d point)
        {
            return new TypedValue[] { CreateDoubleXValue(point.X), CreateDoubleXValue(point.Y), CreateDoubleXValue(point.Z) };
        }

        /// <summary>
        /// Flattens the list so point i fills slots 3i, 3i+1 and 3i+2: two points give six values,
        /// and the second point's Y sits at slot 4. GetXRecordAsPoint3dList relies on this layout
        /// and on the length being a multiple of three. An empty list gives no values.
        /// </summary>
        public static TypedValue[] CreatePoint3dXValues(List<Point3d> points)
        {
            var typedVals = new TypedValue[points.Count * 3];
            for(int i=0; i < points.Count; i++)
            {
                typedVals[i * 3] = CreateDoubleXValue(points[i].X);
                typedVals[i * 3 + 1] = CreateDoubleXValue(points[i].Y);
                typedVals[i * 3 + 2] = CreateDoubleXValue(points[i].Z);
            }

            return typedVals;
        }

        /// <summary>
        /// Each profile takes four slots in a fixed order: stratum Guid as text, top profile id,
        /// base profile id, hatched flag. Three profiles give twelve values, with the third
        /// profile's flag at slot 11. GetXRecordAsStrataProfilesList decodes with the same stride,
        /// so the order here and there must stay in step.
        /// </summary>
        public static TypedValue[] CreateStrataProfileXValues(List<StratumProfile> profiles)
        {
            var typedVals = new TypedValue[profiles.Count * 4];

            for (int i = 0; i < profiles.Count; i++)
            {
                // A missing StratumId is written as the default Guid, so the profile still fills
                // its four slots and the stride stays intact.
                typedVals[i * 4] = CreateGuidXValue(profiles[i].StratumId ?? new Guid());
                typedVals[i * 4 + 1] = CreateObjectIdXValue(profiles[i].TopProfileId);
                typedVals[i * 4 + 2] = CreateObjectIdXValue(profiles[i].BaseProfileId);
                typedVals[i * 4 + 3] = CreateBoolXValue(profiles[i].Hatched);
            }

            return typedVals;
        }

        /// <summary>
        /// Two slots per profile, surface id then profile id; the reader drops any pair in which
        /// either id is Null.
        /// </summary>
        public static TypedValue[] CreateSurfaceProfileXValues(List<SurfaceProfile> profiles)
        {
            var typedVals = new TypedValue[profiles.Count * 2];

            for (int i = 0; i < profiles.Count; i++)
            {
                typedVals[i * 2] = CreateObjectIdXValue(profiles[i].SurfaceId);
                typedVals[i * 2 + 1] = CreateObjectIdXValue(profiles[i].ProfileId);
            }

            return typedVals;
        }

        /// <summary>
        /// Stores the dictionary's ObjectId under the extension-dictionary group code; a dictionary
        /// not yet in a database would contribute ObjectId.Null.
        /// </summary>
        public static TypedValue CreateDictionaryXValue(DBDictionary dictionary)
        {
            return new TypedValue((int)DxfCode.XDictionary, dictionary.ObjectId);
        }

        /// <summary>
        /// Only ColorIndex is written, and GetXRecordAsColor rebuilds a colour from that index
        /// alone, so no other colour information of the input is kept.
        /// </summary>
        public static TypedValue CreateColourXValue(Color colour)
        {
            return new TypedValue((int)DxfCode.Color, colour.ColorIndex);
        }

        /// <summary>
        /// Splits the pairs into two arrays of equal length, where slot i of each belongs to pair
        /// i. AddObjectAndDbIdsToExtensionDictionary stores them under separate keys, and
        /// GetObjectAndDbIdsFromExtensionDictionary pairs them up again by index.
        /// </summary>
        private static Tuple<TypedValue[], TypedValue[]> CreateObjectIdToDbIdXValue(List<ObjectIdToDbId> ids)
        {
            var objectIdXVal = new TypedValue[ids.Count];
            var dbIdXVal = new TypedValue[ids.Count];

            for (int i = 0; i < ids.Count; i++)
            {
                objectIdXVal[i] = CreateObjectIdXValue(ids[i].ObjectId);
                dbIdXVal[i] = CreateGuidXValue(ids[i].DbId);
            }

            return new Tuple<TypedValue[], TypedValue[]>(objectIdXVal, dbIdXVal);
        }

        /// <summary>
        /// Stops at the first key found; an empty key list returns false.
        /// </summary>
        public static bool ContainsAnyKey(DBDictionary extensionDictionary, List<string> keys)
        {
            bool result = false;
            foreach (var key in keys)
            {
                if (extensionDictionary.Contains(key))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
        #endregion

        #region "Data Creation"
        /// <summary>
        /// The returned Xrecord is new and not in any database yet; an AddXRecord overload stores
        /// it under a key and registers it with the transaction.
        /// </summary>
        public static Xrecord CreateXRecord(TypedValue typedValue)
        {
            var rec = new Xrecord();
            var buffer = new ResultBuffer(new TypedValue[] { typedValue });
            rec.Data = buffer;
            return rec;
        }

        /// <summary>
        /// Keeps the values in the order given, and readers address them by that index. A call with
        /// a single TypedValue binds to the overload above.
        /// </summary>
        public static Xrecord CreateXRecord(params TypedValue[] typedValues)
        {
            var rec = new Xrecord();
            var buffer = new ResultBuffer(typedValues);
            rec.Data = buffer;
            return rec;
        }

        /// <summary>
        /// Materialises the sequence once, so a lazy query is evaluated here, before the record is
        /// stored.
        /// </summary>
        public static Xrecord CreateXRecord(IEnumerable<TypedValue> typedValues)
        {
            var rec = new Xrecord();
            var buffer = new ResultBuffer(typedValues.ToArray());
            rec.Data = buffer;
            return rec;
        }

        /// <summary>
        /// Builds a record holding one text value per string, in input order.
        /// </summary>
        public static Xrecord CreateXRecordFromText(IEnumerable<string> text)
        {
            return CreateXRecord(CreateTextXValues(text));
        }

        #endregion

        #region "Data Adding"
        /// <summary>
        /// If the entity has no extension dictionary, one is created first; that modifies the
        /// entity, so it must be open for write in that case. The dictionary is opened for write to
        /// store the record and downgraded back to read once the record is in place.
        /// </summary>
        public static void AddXRecord(string key, DBObject entity, Xrecord xRecord, AcadTransaction transaction)
        {
            if (entity.ExtensionDictionary.IsNull)
            {
                entity.CreateExtensionDictionary();
            }

            var ex = transaction.GetObject(entity.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary;
            AddXRecord(key, ex, xRecord, transaction);
            ex.DowngradeOpen();
        }

        /// <summary>
        /// Same steps as the AcadTransaction overload above, through an AutoCAD Transaction.
        /// </summary>
        public static void AddXRecord(string key, DBObject entity, Xrecord xRecord, Transaction transaction)
        {
            if (entity.ExtensionDictionary.IsNull)
            {
                entity.CreateExtensionDictionary();
            }

            var ex = transaction.GetObject(entity.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary;
            AddXRecord(key, ex, xRecord, transaction);
            ex.DowngradeOpen();
        }

        /// <summary>
        /// Replaces any record already under key: the old entry is removed, then the new record is
        /// stored and handed to the transaction. The dictionary must be open for write. SetAt gives
        /// the record its place in the database, and AddNewlyCreatedDBObject then lets the
        /// transaction commit or abort it together with its other changes.
        /// </summary>
        public static void AddXRecord(string key, DBDictionary extensionDictionary, Xrecord xRecord, Transaction transaction)
        {
            if (extensionDictionary.Contains(key))
            {
                extensionDictionary.Remove(key);
            }
            extensionDictionary.SetAt(key, xRecord as DBObject);
            transaction.AddNewlyCreatedDBObject(xRecord, true);
        }

        /// <summary>
        /// Identical to the overload above, for AcadTransaction.
        /// </summary>
        public static void AddXRecord(string key, DBDictionary extensionDictionary, Xrecord xRecord, AcadTransaction transaction)
        {
            if (extensionDictionary.Contains(key))
            {
                extensionDictionary.Remove(key);
            }
            extensionDictionary.SetAt(key, xRecord as DBObject);
            transaction.AddNewlyCreatedDBObject(xRecord, true);
        }

        /// <summary>
        /// Null ids are dropped before writing, so ids [A, Null, B] give a record holding A and B.
        /// When nothing remains, nothing is written and any record already under key stays as it
        /// was, so an all-Null list does not clear an earlier list.
        /// </summary>
        public static void AddRelatedObjectIdsToExtensionDictionary(DBObject entity, List<ObjectId> ids, string key, AcadTransaction transaction)
        {
            var filteredIds = ids.Where(x => x != ObjectId.Null);
            if (filteredIds.Count() > 0)
            {
                var xRec = CreateObjectIdsXRecord(filteredIds);
                AddXRecord(key, entity, xRec, transaction);
            }
        }

        /// <summary>
        /// Same as above, for an AutoCAD Transaction.
        /// </summary>
        public static void AddRelatedObjectIdsToExtensionDictionary(DBObject entity, List<ObjectId> ids, string key, Transaction transaction)
        {
            var filteredIds = ids.Where(x => x != ObjectId.Null);
            if (filteredIds.Count() > 0)
            {
                var xRec = CreateObjectIdsXRecord(filteredIds);
                AddXRecord(key, entity, xRec, transaction);
            }
        }

        /// <summary>
        /// Writes each id with the same group code as CreateObjectIdXValue, so the record can be
        /// read by GetRelatedObjectIdsFromExtensionDictionary or GetXRecordAsObjectIds.
        /// </summary>
        private static Xrecord CreateObjectIdsXRecord(IEnumerable<ObjectId> ids)
        {
            var typedVals = new List<TypedValue>();
            foreach (var id in ids)
            {
                typedVals.Add(new TypedValue((int)DxfCode.FirstEntityId, id));
            }

            return CreateXRecord(typedVals);
        }

        /// <summary>
        /// Returns an empty list rather than null when there is no extension dictionary, no record
        /// under key, or no data. Every value is cast to ObjectId, so a record under this key must
        /// hold only object ids or the cast throws. Unlike GetXRecordAsObjectIds, Null and erased
        /// ids are returned as stored.
        /// </summary>
        public static List<ObjectId> GetRelatedObjectIdsFromExtensionDictionary(DBObject entity, string key, AcadTransaction transaction)
        {
            List<ObjectId> ids = new List<ObjectId>();

            var xRec = GetXRecord(entity, key, transaction);
            if (xRec != null && xRec.Length > 0)
            {
                for (int i = 0; i < xRec.Length; i++)
                {
                    ids.Add((ObjectId)xRec[i].Value);
                }
            }

            return ids;
        }

        /// <summary>
        /// Same as above, for an AutoCAD Transaction.
        /// </summary>
        public static List<ObjectId> GetRelatedObjectIdsFromExtensionDictionary(DBObject entity, string key, Transaction transaction)
        {
            List<ObjectId> ids = new List<ObjectId>();

            var xRec = GetXRecord(entity, key, transaction);
            if (xRec != null && xRec.Length > 0)
            {
                for (int i = 0; i < xRec.Length; i++)
                {
                    ids.Add((ObjectId)xRec[i].Value);
                }
            }

            return ids;
        }

        /// <summary>
        /// Writes nothing for an empty list. Otherwise the ObjectIds go under objectIdKey and the
        /// database ids, as Guid text, under dbIdKey, each replacing any earlier record there;
        /// three pairs give two records of three values each. Both records go through the same
        /// transaction, so aborting it undoes both.
        /// </summary>
        public static void AddObjectAndDbIdsToExtensionDictionary(this DBObject entity, List<ObjectIdToDbId> ids, string objectIdKey, string dbIdKey, Transaction transaction)
        {
            if (ids.Count > 0)
            {
                var vals = CreateObjectIdToDbIdXValue(ids);
                var xRecForObjectId = CreateXRecord(vals.Item1);
                var xRecForDbid = CreateXRecord(vals.Item2);

                AddXRecord(objectIdKey, entity, xRecForObjectId, transaction);
                AddXRecord(dbIdKey, entity, xRecForDbid, transaction);
            }
        }

        /// <summary>
        /// Returns null unless both records exist, are non-empty and have the same length; three
        /// object ids against two db ids give null, not a partial list. Pairs are rebuilt by index.
        /// Each object-id slot must hold an ObjectId and each db-id slot a parsable Guid, since the
        /// cast and the .Value on the parsed Guid throw otherwise.
        /// </summary>
        public static List<ObjectIdToDbId> GetObjectAndDbIdsFromExtensionDictionary(this DBObject entity, string objectIdKey, string dbIdKey, Transaction transaction)
        {
            List<ObjectIdToDbId> ids = null;
            var objectIds = GetXRecord(entity, objectIdKey, transaction);
            var dbIds = GetXRecord(entity, dbIdKey, transaction);

            if (objectIds != null && objectIds.Length > 0 && dbIds != null && dbIds.Length > 0 && objectIds.Length == dbIds.Length)
            {
                ids = new List<ObjectIdToDbId>();
                for (int i = 0; i < objectIds.Length; i++)
                {
                    ids.Add(new ObjectIdToDbId((ObjectId)objectIds[i].Value, GetXRecordAsGuid(dbIds[i]).Value));
                }
            }
            return ids;
        }
        #endregion

        #region "Data Retrieval"
        /// <summary>
        /// Returns false, with val left at default(T), when there is no record under key, when
        /// index is past its end, or when the slot cannot be parsed; it returns true only when
        /// Enum.TryParse succeeds.
        /// </summary>
        public static bool TryGetXRecordAsEnum<T>(DBObject entity, string key, Transaction transaction, out T val, int index = 0) where T : struct
        {
            val = default(T);
            bool result = false;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                result = TryGetXRecordAsEnum(xRec[index], out val);
            }

            return result;
        }

        /// <summary>
        /// Only text values are parsed. Enum.TryParse matches member names case-sensitively and
        /// also accepts numeric text, so "2" parses even if no member has that value. T must be an
        /// enum type at runtime or Enum.TryParse throws, whatever the struct constraint lets
        /// through.
        /// </summary>
        public static bool TryGetXRecordAsEnum<T>(TypedValue typedValue, out T val) where T : struct
        {
            val = default(T);
            bool result = false;

            if (typedValue.Value is string stringVal)
            {
                result = Enum.TryParse(stringVal, out val);
            }

            return result;
        }

        /// <summary>
        /// Always reads slot 0; the Transaction overload below takes an index. Returns null when
        /// the entity has no extension dictionary, when no record is stored under key, or when the
        /// record is empty.
        /// </summary>
        public static bool? GetXRecordAsBool(DBObject entity, string key, AcadTransaction transaction)
        {
            bool? val = null;
            int index = 0;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsBool(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Same as above, but looks key up directly in the given dictionary.
        /// </summary>
        public static bool? GetXRecordAsBool(DBDictionary entity, string key, AcadTransaction transaction)
        {
            bool? val = null;
            int index = 0;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsBool(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Returns null when index is past the end of the record, as well as when the record is
        /// missing.
        /// </summary>
        public static bool? GetXRecordAsBool(DBObject entity, string key, Transaction transaction, int index = 0)
        {
            bool? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsBool(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Convert.ToBoolean turns a zero number into false and any other number into true, and
        /// parses "True"/"False" text; other text throws FormatException. A null value gives null.
        /// </summary>
        public static bool? GetXRecordAsBool(TypedValue typedValue)
        {
            bool? returnVal = null;
            var val = typedValue.Value;
            if (val != null)
            {
                returnVal = Convert.ToBoolean(val);
            }

            return returnVal;
        }

        /// <summary>
        /// Extension method on DBObject; returns null when the record is missing, too short for
        /// index, or the slot holds non-text.
        /// </summary>
        public static string GetXRecordAsText(this DBObject entity, string key, AcadTransaction transaction, int index = 0)
        {
            string val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsText(xRec[index]);
            }

            return val;
        }

        public static string GetXRecordAsText(this DBObject entity, string key, Transaction transaction, int index = 0)
        {
            string val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsText(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Looks key up directly in a dictionary the caller has already opened.
        /// </summary>
        public static string GetXRecordAsText(DBDictionary entity, string key, Transaction transaction, int index = 0)
        {
            string val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsText(xRec[index]);
            }

            return val;
        }

        public static string GetXRecordAsText(DBDictionary entity, string key, AcadTransaction transaction, int index = 0)
        {
            string val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsText(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Gives one entry per value, in order. A non-text slot becomes null in the list rather
        /// than being skipped, so positions match slots. No record gives an empty list.
        /// </summary>
        public static List<string> GetXRecordAsTextList(DBObject entity, string key, AcadTransaction transaction)
        {
            List<string> values = new List<string>();

            var xRec = GetXRecord(entity, key, transaction);
            if (xRec != null)
            {
                foreach (var vals in xRec)
                {
                    values.Add(GetXRecordAsText(vals));
                }
            }

            return values;
        }

        /// <summary>
        /// Returns null for anything that is not a string; numbers are not converted to text.
        /// </summary>
        public static string GetXRecordAsText(TypedValue typedValue)
        {
            return typedValue.Value as string;
        }

        /// <summary>
        /// Returns null when the record or slot is missing, when the slot is not text, or when the
        /// text does not parse under the invariant culture.
        /// </summary>
        public static DateTime? GetXRecordAsDate(DBObject entity, string key, Transaction transaction, int index = 0)
        {
            DateTime? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsDate(xRec[index]);
            }

            return val;
        }

        public static DateTime? GetXRecordAsDate(DBObject entity, string key, AcadTransaction transaction, int index = 0)
        {
            DateTime? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsDate(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// DateTimeStyles.None leaves the parsed value with an unspecified Kind, so any Kind the
        /// value had before writing is not restored.
        /// </summary>
        public static DateTime? GetXRecordAsDate(TypedValue typedValue)
        {
            DateTime? val = null;
            var date = typedValue.Value as string;

            if (date != null)
            {
                DateTime temp;
                if (DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out temp))
                {
                    val = temp;
                }
            }

            return val;
        }

        /// <summary>
        /// The Guid getters differ only in where the record is looked up and which transaction
        /// opens it; each returns null for a missing record, a short record or an unparsable slot.
        /// </summary>
        public static Guid? GetXRecordAsGuid(DBDictionary entity, string key, AcadTransaction transaction, int index = 0)
        {
            Guid? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsGuid(xRec[index]);
            }

            return val;
        }

        public static Guid? GetXRecordAsGuid(DBObject entity, string key, AcadTransaction transaction, int index = 0)
        {
            Guid? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsGuid(xRec[index]);
            }

            return val;
        }

        public static Guid? GetXRecordAsGuid(DBObject entity, string key, Transaction transaction, int index = 0)
        {
            Guid? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsGuid(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Guid.TryParse accepts the usual Guid text forms, including the default form written by
        /// CreateGuidXValue; anything else gives null.
        /// </summary>
        public static Guid? GetXRecordAsGuid(TypedValue typedValue)
        {
            Guid? val = null;
            var guid = typedValue.Value as string;

            if (guid != null)
            {
                Guid temp;
                if (Guid.TryParse(guid, out temp))
                {
                    val = temp;
                }
            }

            return val;
        }

        /// <summary>
        /// Returns ObjectId.Null rather than null when the record, the slot or an ObjectId value is
        /// missing, so callers test against ObjectId.Null.
        /// </summary>
        public static ObjectId GetXRecordAsObjectId(DBDictionary entity, string key, AcadTransaction transaction, int index = 0)
        {
            var val = ObjectId.Null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsObjectId(xRec[index]);
            }

            return val;
        }

        public static ObjectId GetXRecordAsObjectId(this DBObject entity, string key, AcadTransaction transaction, int index = 0)
        {
            var val = ObjectId.Null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsObjectId(xRec[index]);
            }

            return val;
        }

        public static ObjectId GetXRecordAsObjectId(this DBObject entity, string key, Transaction transaction, int index = 0)
        {
            var val = ObjectId.Null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsObjectId(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Returns null, not an empty list, when there is no record or the record is empty. Once
        /// the record has values, the result is a list that may still be empty after filtering.
        /// </summary>
        internal static List<ObjectId> GetXRecordAsObjectIds(this DBObject entity, string key, Transaction transaction)
        {
            List<ObjectId> val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > 0)
            {
                val = GetXRecordAsObjectIds(xRec);
            }

            return val;
        }

        internal static List<ObjectId> GetXRecordAsObjectIds(DBDictionary dictionary, string key, Transaction transaction)
        {
            List<ObjectId> val = null;
            var xRec = GetXRecord(dictionary, key, transaction);

            if (xRec != null && xRec.Length > 0)
            {
                val = GetXRecordAsObjectIds(xRec);
            }

            return val;
        }

        internal static List<ObjectId> GetXRecordAsObjectIds(this DBObject entity, string key, AcadTransaction transaction)
        {
            List<ObjectId> val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > 0)
            {
                val = GetXRecordAsObjectIds(xRec);
            }

            return val;
        }

        internal static List<ObjectId> GetXRecordAsObjectIds(DBDictionary dictionary, string key, AcadTransaction transaction)
        {
            List<ObjectId> val = null;
            var xRec = GetXRecord(dictionary, key, transaction);

            if (xRec != null && xRec.Length > 0)
            {
                val = GetXRecordAsObjectIds(xRec);
            }

            return val;
        }

        /// <summary>
        /// Any value that is not an ObjectId, such as text or a number, gives ObjectId.Null.
        /// </summary>
        public static ObjectId GetXRecordAsObjectId(TypedValue typedValue)
        {
            var val = ObjectId.Null;
            var id = typedValue.Value;

            if (id is ObjectId)
            {
                val = (ObjectId)id;
            }

            return val;
        }

        /// <summary>
        /// Drops slots that are not ObjectIds, are Null, or point at erased objects, so slots [A,
        /// erased B, text] give [A]. Positions are not kept, so an index in the result need not
        /// match a slot index.
        /// </summary>
        internal static List<ObjectId> GetXRecordAsObjectIds(TypedValue[] typedValues)
        {
            List<ObjectId> objIds = new List<ObjectId>();

            for (int i = 0; i < typedValues.Length; i++)
            {
                ObjectId objId = GetXRecordAsObjectId(typedValues[i]);
                if (objId != ObjectId.Null && !objId.IsErased)
                {
                    objIds.Add(objId);
                }
            }

            return objIds;
        }

        /// <summary>
        /// Like the other getters, returns null when the record is missing, when it is shorter than
        /// index plus one, or when the slot is not a double.
        /// </summary>
        public static double? GetXRecordAsDouble(DBObject entity, string key, AcadTransaction transaction, int index = 0)
        {
            double? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsDouble(xRec[index]);
            }

            return val;
        }

        public static double? GetXRecordAsDouble(DBDictionary dictionary, string key, AcadTransaction transaction, int index = 0)
        {
            double? val = null;
            var xRec = GetXRecord(dictionary, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsDouble(xRec[index]);
            }

            return val;
        }

        public static double? GetXRecordAsDouble(DBObject entity, string key, Transaction transaction, int index = 0)
        {
            double? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsDouble(xRec[index]);
            }

            return val;
        }

        public static double? GetXRecordAsDouble(DBDictionary dictionary, string key, Transaction transaction, int index = 0)
        {
            double? val = null;
            var xRec = GetXRecord(dictionary, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsDouble(xRec[index]);
            }

            return val;
        }


        /// <summary>
        /// Accepts only a boxed double; an int slot written by CreateIntXValue, or a text slot,
        /// gives null without conversion.
        /// </summary>
        public static double? GetXRecordAsDouble(TypedValue typedValue)
        {
            double? val = null;
            var d = typedValue.Value;

            if (d is double)
            {
                val = (double)d;
            }

            return val;
        }

        /// <summary>
        /// Falls back to defaultValue, which is 0 unless given, whenever GetXRecordAsDouble returns
        /// null, so a missing value or a non-double slot looks the same as a stored default.
        /// </summary>
        public static double GetXRecordAsDoubleOrDefault(TypedValue typedValue, double defaultValue = 0)
        {
            double? val = GetXRecordAsDouble(typedValue);

            return val ?? defaultValue;
        }

        /// <summary>
        /// defaultValue comes before index, so a call that passes one extra number sets the
        /// default, not the slot.
        /// </summary>
        public static double GetXRecordAsDoubleOrDefault(DBDictionary dictionary, string key, AcadTransaction transaction, double defaultValue = 0, int index = 0)
        {
            double? val = GetXRecordAsDouble(dictionary, key, transaction, index);

            return val ?? defaultValue;
        }

        public static int? GetXRecordAsInt(DBObject entity, string key, AcadTransaction transaction, int index = 0)
        {
            int? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsInt(xRec[index]);
            }

            return val;
        }

        public static int? GetXRecordAsInt(DBDictionary dictionary, string key, AcadTransaction transaction, int index = 0)
        {
            int? val = null;
            var xRec = GetXRecord(dictionary, key, transaction);

            if (xRec != null && xRec.Length > index)
            {
                val = GetXRecordAsInt(xRec[index]);
            }

            return val;
        }

        /// <summary>
        /// Accepts only a boxed int, the type CreateIntXValue writes; a double slot such as 3.0
        /// gives null.
        /// </summary>
        private static int? GetXRecordAsInt(TypedValue typedValue)
        {
            int? val = null;
            var i = typedValue.Value;

            if(i is int)
            {
                val = (int)i;
            }

            return val;
        }

        /// <summary>
        /// defaultValue is required here and is returned whenever the slot is missing or does not
        /// hold an int.
        /// </summary>
        public static int GetXRecordAsIntOrDefault(DBDictionary dictionary, string key, AcadTransaction transaction, int defaultValue, int index = 0)
        {
            int? val = GetXRecordAsInt(dictionary, key, transaction, index);

            return val ?? defaultValue;
        }

        /// <summary>
        /// The record must hold exactly three values; a six-value point list under the same key
        /// gives null, not its first point.
        /// </summary>
        public static Point3d? GetXRecordAsPoint3d(DBObject entity, string key, Transaction transaction)
        {
            Point3d? val = null;
            var xRec = GetXRecord(entity, key, transaction);

            if (xRec != null && xRec.Length == 3)
            {
                val = GetXRecordAsPoint3d(xRec);
            }

            return val;
        }

        /// <summary>
        /// typedValues must not be null. Returns null unless all three slots are doubles.
        /// </summary>
        public static Point3d? GetXRecordAsPoint3d(TypedValue[] typedValues)
        {
            Point3d? val = null;

            if (typedValues.Length == 3)
            {
                var x = GetXRecordAsDouble(typedValues[0]);
                var y = GetXRecordAsDouble(typedValues[1]);
                var z = GetXRecordAsDouble(typedValues[2]);

                if (x != null && y != null && z != null)
                {
                    val = new Point3d(x.Value, y.Value, z.Value);
                }
            }

            return val;
        }

        /// <summary>
        /// Returns null for a null array, for fewer than three values, or for a length not
        /// divisible by three, so seven values give null. Inside a valid record, any triplet with a
        /// non-double slot is skipped: six values with text as the second point's Y give a
        /// one-point list.
        /// </summary>
        public static List<Point3d> GetXRecordAsPoint3dList(TypedValue[] typedValues)
        {
            List<Point3d> points = null;
            if (typedValues != null && typedValues.Length > 2 && typedValues.Length % 3 == 0)
            {
                points = new List<Point3d>();
                for (int i = 0; i < typedValues.Length; i += 3)
                {
                    double? xVal = GetXRecordAsDouble(typedValues[i]);
                    double? yVal = GetXRecordAsDouble(typedValues[i + 1]);
                    double? zVal = GetXRecordAsDouble(typedValues[i + 2]);

                    if (xVal != null && yVal != null && zVal != null)
                    {
                        points.Add(new Point3d(xVal.Value, yVal.Value, zVal.Value));
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// GetXRecord returns null when there is no dictionary or record, and the decoder turns
        /// that into a null list.
        /// </summary>
        public static List<Point3d> GetXRecordAsPoint3dList(DBObject entity, string key, Transaction transaction)
        {
            return GetXRecordAsPoint3dList(GetXRecord(entity, key, transaction));
        }

        public static List<StratumProfile> GetXRecordAsStrataProfilesList(DBObject entity, string key, AcadTransaction transaction)
        {
            return GetXRecordAsStrataProfilesList(GetXRecord(entity, key, transaction));
        }

        /// <summary>
        /// Decodes the four-slot layout written by CreateStrataProfileXValues. A length that is not
        /// a positive multiple of four gives null. An entry whose first slot does not parse as a
        /// Guid is dropped; an unreadable flag becomes false and an unreadable id becomes
        /// ObjectId.Null, and those entries are kept.
        /// </summary>
        private static List<StratumProfile> GetXRecordAsStrataProfilesList(TypedValue[] typedValues)
        {
            List<StratumProfile> strata = null;

            if (typedValues != null && typedValues.Length > 3 && typedValues.Length % 4 == 0)
            {
                strata = new List<StratumProfile>();
                for (int i = 0; i < typedValues.Length; i += 4)
                {
                    var stratumId = GetXRecordAsGuid(typedValues[i]);
                    var topProfId = GetXRecordAsObjectId(typedValues[i + 1]);
                    var baseProfId = GetXRecordAsObjectId(typedValues[i + 2]);
                    var hatched = GetXRecordAsBool(typedValues[i + 3]);

                    if (stratumId != null)
                    {
                        strata.Add(new StratumProfile() { StratumId = stratumId.Value, TopProfileId = topProfId, BaseProfileId = baseProfId, Hatched = hatched ?? false });
                    }
                }
            }

            return strata;
        }

        public static List<SurfaceProfile> GetXRecordAsSurfaceProfilesList(DBObject entity, string key, AcadTransaction transaction)
        {
            return GetXRecordAsSurfaceProfilesList(GetXRecord(entity, key, transaction));
        }

        /// <summary>
        /// Decodes the pair layout of CreateSurfaceProfileXValues. Returns null for a null record
        /// or for an odd or zero length, and drops any pair in which either id is Null.
        /// </summary>
        private static List<SurfaceProfile> GetXRecordAsSurfaceProfilesList(TypedValue[] typedValues)
        {
            List<SurfaceProfile> surfaceProfs = null;

            if (typedValues != null && typedValues.Length > 1 && typedValues.Length % 2 == 0)
            {
                surfaceProfs = new List<SurfaceProfile>();

                for (int i = 0; i < typedValues.Length; i+=2)
                {
                    var surfaceId = GetXRecordAsObjectId(typedValues[i]);
                    var profileId = GetXRecordAsObjectId(typedValues[i + 1]);

                    if (surfaceId != ObjectId.Null && profileId != ObjectId.Null)
                    {
                        surfaceProfs.Add(new SurfaceProfile() { SurfaceId = surfaceId, ProfileId = profileId });
                    }
                }
            }

            return surfaceProfs;
        }

        /// <summary>
        /// Any failure in converting to a short, such as non-numeric text or a number outside the
        /// short range, is caught and gives null.
        /// </summary>
        public static Color GetXRecordAsColor(TypedValue typedValue)
        {
            Color colour = null;

            try
            {
                short colInt = Convert.ToInt16(typedValue.Value);
                colour = Color.FromColorIndex(ColorMethod.None, colInt);
            }
            catch { }

            return colour;
        }

        /// <summary>
        /// Central lookup behind the entity-based getters: returns null when the entity has no
        /// extension dictionary; otherwise it opens the dictionary for read and passes it to the
        /// dictionary overload.
        /// </summary>
        public static TypedValue[] GetXRecord(DBObject entity, string key, AcadTransaction transaction)
        {
            TypedValue[] val = null;
            if (!entity.ExtensionDictionary.IsNull)
            {
                val = GetXRecord(transaction.GetObject(entity.ExtensionDictionary, OpenMode.ForRead) as DBDictionary, key, transaction);
            }

            return val;
        }

        public static TypedValue[] GetXRecord(DBObject entity, string key, Transaction transaction)
        {
            TypedValue[] val = null;
            if (!entity.ExtensionDictionary.IsNull)
            {
                val = GetXRecord(transaction.GetObject(entity.ExtensionDictionary, OpenMode.ForRead) as DBDictionary, key, transaction);
            }

            return val;
        }

        /// <summary>
        /// Returns null when key is absent or the record has no data; otherwise it returns the
        /// record's values in stored order. The entry under key is opened for read as an Xrecord.
        /// </summary>
        public static TypedValue[] GetXRecord(DBDictionary extensionDictionary, string key, AcadTransaction transaction)
        {
            TypedValue[] xValue = null;
            if (extensionDictionary.Contains(key))
            {
                ObjectId xRec = extensionDictionary.GetAt(key);
                var xLin = transaction.GetObject(xRec, OpenMode.ForRead) as Xrecord;
                if (xLin.Data != null)
                {
                    xValue = xLin.Data.AsArray();
                }
            }

            return xValue;
        }

        /// <summary>
        /// Same as above, for an AutoCAD Transaction.
        /// </summary>
        public static TypedValue[] GetXRecord(DBDictionary extensionDictionary, string key, Transaction transaction)
        {
            TypedValue[] xValue = null;
            if (extensionDictionary.Contains(key))
            {
                ObjectId xRec = extensionDictionary.GetAt(key);
                var xLin = transaction.GetObject(xRec, OpenMode.ForRead) as Xrecord;
                if (xLin.Data != null)
                {
                    xValue = xLin.Data.AsArray();
                }
            }

            return xValue;
        }

        /// <summary>
        /// Returns the Xrecord itself, opened for read, rather than its values; gives null when key
        /// is absent or the entry is not an Xrecord. A caller that wants to change it must upgrade
        /// the open first.
        /// </summary>
        public static Xrecord GetXRecordsAsXRecord(DBDictionary extensionDictionary, string key, Transaction transaction)
        {
            Xrecord xRec = null;

            if (extensionDictionary.Contains(key))
            {
                ObjectId xRecId = extensionDictionary.GetAt(key);
                xRec = transaction.GetObject(xRecId, OpenMode.ForRead) as Xrecord;
            }

            return xRec;
        }

        public static Xrecord GetXRecordsAsXRecord(DBObject entity, string key, Transaction transaction)
        {
            Xrecord xRec = null;
            if (!entity.ExtensionDictionary.IsNull)
            {
                xRec = GetXRecordsAsXRecord(transaction.GetObject(entity.ExtensionDictionary, OpenMode.ForRead) as DBDictionary, key, transaction);
            }

            return xRec;
        }

        /// <summary>
        /// Does nothing when the entity has no extension dictionary or key is absent. The
        /// dictionary is opened for write, and it is downgraded to read only after an entry has
        /// been removed.
        /// </summary>
        public static void RemoveXRecord(string key, DBObject entity, Transaction transaction)
        {
            if (!entity.ExtensionDictionary.IsNull)
            {
                var ex = transaction.GetObject(entity.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary;
                if (ex.Contains(key))
                {
                    ex.Remove(key);
                    ex.DowngradeOpen();
                }
            }
        }

        /// <summary>
        /// Same as above, for AcadTransaction.
        /// </summary>
        public static void RemoveXRecord(string key, DBObject entity, AcadTransaction transaction)
        {
            if (!entity.ExtensionDictionary.IsNull)
            {
                var ex = transaction.GetObject(entity.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary;
                if (ex.Contains(key))
                {
                    ex.Remove(key);
                    ex.DowngradeOpen();
                }
            }
        }

        /// <summary>
        /// The caller must pass the dictionary already open for write. After a removal it is
        /// downgraded to read, which changes the open mode the caller holds.
        /// </summary>
        public static void RemoveXRecord(string key, DBDictionary extensionDictionary, AcadTransaction transaction)
        {
            if (extensionDictionary.Contains(key))
            {
                extensionDictionary.Remove(key);
                extensionDictionary.DowngradeOpen();
            }
        }
        #endregion
    }
}

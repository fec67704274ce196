/*
 * Builds AEC property set definitions in the active drawing and attaches them to objects: one
 * fixed-name definition goes on every Civil 3D alignment, and one definition per code string goes
 * on a single 3D polyline. Each method first builds a definition in memory with one text property.
 * It then registers that definition under its name in a transaction, but only when no definition
 * of that name exists. Only afterwards does it look the stored definition up by name and add a
 * property set to the target objects. The registration must commit before the lookup, because the
 * lookup goes through the dictionary and not through the local object.
 */
using System.Collections.Specialized;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.Aec.PropertyData;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Autodesk.Civil.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.PropertySets
{
    public class BGSLegacyPropertySetManager
    {
        public void CreatePropertySetDefinition()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;

            var geoPropSetName = "GeotechnicalData";
            var propSetDef = new Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition();

            propSetDef.SetToStandard(db);
            propSetDef.SubSetDatabaseDefaults(db);
            propSetDef.Description = "Property Set Definition by ACA.NET";
            var filter = new StringCollection();
            filter.Add("AECC_ALIGNMENT");
            var isFilterInclusive = false;
            propSetDef.SetAppliesToFilter(filter, isFilterInclusive);

            var lineGeoData = new Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition();
            lineGeoData.SetToStandard(db);
            lineGeoData.SubSetDatabaseDefaults(db);
            lineGeoData.Name = "ACAManualProperty";
            lineGeoData.Description = "Manual property by ACA.NET";
            lineGeoData.DataType = Autodesk.Aec.PropertyData.DataType.Text;
            lineGeoData.DefaultData = "ACA Default";
            propSetDef.Definitions.Add(lineGeoData);

            using (var trans = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var setDefs = new DictionaryPropertySetDefinitions(db);
                // When the name is already registered, the newly built definition is neither added
                // nor committed, and the later lookup finds the existing one, so that one's
                // properties are not updated.
                if (!setDefs.Has(geoPropSetName, trans))
                {
                    setDefs.AddNewRecord(geoPropSetName, propSetDef);
                    trans.AddNewlyCreatedDBObject(propSetDef, true);
                    trans.Commit();
                }
            }

            // With no alignments in the drawing nothing is attached, but the definition registered
            // above remains.
            var alignments = CivilApplication.ActiveDocument.GetAlignmentIds();
            if (alignments.Count > 0)
            {
                using (var trans = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {

                    var setDefs = new DictionaryPropertySetDefinitions(db);
                    // This is the same name as geoPropSetName, and the two must stay in step or
                    // the lookup misses the definition just registered.
                    var setDefId = setDefs.GetAt("GeotechnicalData");
                    foreach (ObjectId alignmentId in alignments)
                    {
                        // The alignment is opened for write because adding a property set modifies
                        // it.
                        var alignment = trans.GetObject(alignmentId, OpenMode.ForWrite);
                        PropertyDataServices.AddPropertySet(alignment, setDefId);
                    }
                    trans.Commit();
                }
            }
        }

        public void CreatePropertySetDefinitionForPolyline(ObjectId lineId, string text)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;

            // Each distinct code gets its own definition: text "LC" yields "Geotechnical Data LC",
            // and a second call with "LC" reuses it.
            var geoPropSetName = $"Geotechnical Data {text}";
            var propSetDef = new Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition();

            propSetDef.SetToStandard(db);
            propSetDef.SubSetDatabaseDefaults(db);
            propSetDef.Description = "BGS Code";
            var filter = new StringCollection();
            filter.Add("POLYLINE");
            var isFilterInclusive = false;
            propSetDef.SetAppliesToFilter(filter, isFilterInclusive);

            var lineGeoData = new Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition();
            lineGeoData.SetToStandard(db);
            lineGeoData.SubSetDatabaseDefaults(db);
            lineGeoData.Name = "BGS Code";
            lineGeoData.Description = "BGS Lexicon Code";
            lineGeoData.DataType = Autodesk.Aec.PropertyData.DataType.Text;
            // The property defaults to the code itself, so the attached set shows the code without
            // a separate value write.
            lineGeoData.DefaultData = text;
            propSetDef.Definitions.Add(lineGeoData);


            using (var trans = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var setDefs = new DictionaryPropertySetDefinitions(db);
                if (!setDefs.Has(geoPropSetName, trans))
                {
                    setDefs.AddNewRecord(geoPropSetName, propSetDef);
                    trans.AddNewlyCreatedDBObject(propSetDef, true);
                    trans.Commit();
                }
            }

            using (var trans = new NestedAcadTransaction())
            {
                // The as-cast yields null when lineId refers to an entity that is not a
                // Polyline3d.
                var line = trans.GetObject(lineId, OpenMode.ForWrite) as Polyline3d;

                var setDefs = new DictionaryPropertySetDefinitions(db);
                var setDefId = setDefs.GetAt(geoPropSetName);
                PropertyDataServices.AddPropertySet(line, setDefId);
            }
        }

    }
}

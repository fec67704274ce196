/*
 * Rebuilds the pressuremeter part of the four "Default" XML mappings in the configuration pack:
 * AGS 3.1 and AGS 4, each for import and export. The constructor looks up the four mapping
 * definitions once and keeps them in fields that every later step reads. Upgrade runs its steps in
 * a fixed order. DeleteExisting clears the old pressuremeter definitions and their orphaned rows
 * and fields. The two table methods create one input-to-output pair per table and direction,
 * ProcessGeneralFields attaches field definitions to those outputs, and the 3.1 special methods
 * add extra merge outputs last. The field lookups take the first output that matches by group, so
 * adding the special outputs earlier would give those lookups a second candidate.
 */
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Manager.IOC;


namespace Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade
{
    using Model = Cydaria.HolebaseSI.Model;
    public class PressureMeterUpgrade
    {
        /// <summary>
        /// AGS 3.1 import mapping. Its inputs carry AGS table groups such as PRTG, and its outputs
        /// carry entity groups such as PressuremeterResultsGeneral.
        /// </summary>
        private HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition _import31;
        /// <summary>
        /// AGS 3.1 export mapping, which runs the other way: its inputs carry entity groups and its
        /// outputs carry AGS table groups.
        /// </summary>
        private HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition _export31;
        /// <summary>
        /// AGS 4 import mapping, using PMTG, PMTD and PMTL as its input groups.
        /// </summary>
        private HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition _import4;
        /// <summary>
        /// AGS 4 export mapping, using PMTG, PMTD and PMTL as its output groups.
        /// </summary>
        private HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition _export4;

        /// <summary>
        /// Each lookup is done once here, by the name "Default" and a mapping type. Every later
        /// step uses these instances' Id to scope its queries, and AddImportField and
        /// AddExportField pick the 3.1 or 4 code from each instance's Type.
        /// </summary>
        public PressureMeterUpgrade()
        {
            _import31 = ServiceLocator.CPM.XMLMapping.GetMapping("Default", Model.ConfigurationPack.XMLMapping.XMLMappingType.ImportAGS31);
            _export31 = ServiceLocator.CPM.XMLMapping.GetMapping("Default", Model.ConfigurationPack.XMLMapping.XMLMappingType.ExportAGS31);
            _import4 = ServiceLocator.CPM.XMLMapping.GetMapping("Default", Model.ConfigurationPack.XMLMapping.XMLMappingType.ImportAGS4);
            _export4 = ServiceLocator.CPM.XMLMapping.GetMapping("Default", Model.ConfigurationPack.XMLMapping.XMLMappingType.ExportAGS4);
        }

        /// <summary>
        /// The steps must run in this order. The table methods always create new definitions
        /// without checking for old ones, so the deletions come first to stop each run from adding
        /// another set.
        /// </summary>
        public void Upgrade()
        {
            // Each call also runs global orphan sweeps, so later calls tidy up whatever earlier
            // ones left behind.
            DeleteExisting(_import31);
            DeleteExisting(_export31);
            DeleteExisting(_import4);
            DeleteExisting(_export4);

            // The table pairs must exist before any fields are added, because AddImportField and
            // AddExportField index the first output found for a group, and right after the
            // deletions there would be none.
            PressureMeterTableMappings31();
            PressureMeterTableMappings4();

            // Creates field definitions, and their rows, on the outputs just built in all four
            // mappings.
            ProcessGeneralFields();

            // This runs after the general fields because it adds a second output with group
            // PressuremeterResultsIndividualLoops to the 3.1 import. AddImportField looks up
            // outputs by that group and takes the first one, so if this ran earlier the lookup
            // could pick this output instead of the table output.
            Add31SpecialMappings(_import31);
            // Both extra exports are fed by the PressuremeterResultsGeneral input, the same input
            // as the PRTG output. AddExportField selects outputs by that input group, so these too
            // must be added after the general fields.
            Add31SpecialExportMappings(_export31, "PRTL");
            // Called twice so that the same general keys and header columns are written into both
            // the PRTL and the PRTD table.
            Add31SpecialExportMappings(_export31, "PRTD");

        }

        /// <summary>
        /// Each entry gives, in order: the pressuremeter group whose output receives the field, an
        /// entity, the property, the AGS 3.1 code, the AGS 4 code, and whether the field is a key.
        /// A null code means that version gets no field for the property. For example,
        /// SubContractor has only PMTG_CONT, so it is added to the two AGS 4 mappings and skipped
        /// for 3.1.
        /// </summary>
        private void ProcessGeneralFields()
        {
            List<impMapping> fields = new List<impMapping>();
            // LocationID has LocationDetails as its entity, but it is placed by the first
            // argument, so it still goes into the PressuremeterResultsGeneral row. Together with
            // Depth and TestNumber it forms the key set that all three groups repeat.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "LocationDetails", "LocationID", "HOLE_ID","LOCA_ID", true));
            // In AGS 3.1 the general depth and test reference use the PRTD_ codes rather than
            // PRTG_ ones. The loops and data entries below key on these same codes.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "Depth", "PRTD_DPTH","PMTG_DPTH", true));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "TestNumber", "PRTD_TREF", "PMTG_TESN", true));
            // DateTest, TestType and Diameter also use PRTD_ codes in 3.1.
            // Add31SpecialExportMappings writes these same columns into the PRTL and PRTD tables.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "DateTest", "PRTD_DATE", "PMTG_DATE", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "SubContractor", null, "PMTG_CONT", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "Operator", null, "PMTG_CREW",false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "DepthWater", null, "PMTG_WAT",false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "InstrumentReference", null, "PMTG_REF", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "TestType", "PRTD_TYPE","PMTG_TYPE", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "Diameter", "PRTD_DIA", "PMTG_DIAM", false));
            // The numbered values 1 to 3 have only AGS 3.1 codes. Each averaged value, such as
            // InSituHorizontalStress mapped to PRTG_HAA and PMTG_HO, is the only one of its set
            // mapped in both versions.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "HorizontalStress1", "PRTG_HA1", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "HorizontalStress2", "PRTG_HA2", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "HorizontalStress3", "PRTG_HA3", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "InSituHorizontalStress", "PRTG_HAA","PMTG_HO", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "InitialShearModulus1", "PRTG_GIA1",null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "InitialShearModulus2", "PRTG_GIA2",null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "InitialShearModulus3", "PRTG_GIA3", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "InitialShearModulus", "PRTG_GIAA","PMTG_GI", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "UndrainedShearStrength1","PRTG_CUA1", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "UndrainedShearStrength2","PRTG_CUA2", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "UndrainedShearStrength3","PRTG_CUA3", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "UndrainedShearStrength", "PRTG_CUAA","PMTG_CU", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "LimitPressure1", "PRTG_PLA1", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "LimitPressure2", "PRTG_PLA2", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "LimitPressure3", "PRTG_PLA3", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "LimitPressure", "PRTG_PLAA","PMTG_PL", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfFriction1", "PRTG_AFA1", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfFriction2", "PRTG_AFA2", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfFriction3", "PRTG_AFA3", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfFriction", "PRTG_AFAA","PMTG_AF", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfDilation1", "PRTG_ADA1", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfDilation2", "PRTG_ADA2", null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfDilation3", "PRTG_ADA3",null, false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfDilation", "PRTG_ADAA", "PMTG_AD",false));
            // This maps the property AngleOfFrictionAtConstantVolume, which is kept separate from
            // the averaged AngleOfFriction above and has its own codes.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AngleOfFrictionAtConstantVolume", "PRTG_AFCV","PMTG_AFCV", false));
            // The entries from here to Weather exist only in AGS 4. Status maps to TEST_STAT, a
            // column without the PMTG_ prefix.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "Method", null, "PMTG_METH", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AccreditionReference", null, "PMTG_CRED", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "Status", null, "TEST_STAT", false));
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "Weather", null, "PMTG_ENV", false));
            // Remarks has a code in both versions.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "Remarks", "PRTG_REM", "PMTG_REM", false));
            // The same FILE_FSET code is used for both versions.
            fields.Add(new impMapping("PressuremeterResultsGeneral", "PressuremeterResultsGeneral", "AssociatedFileReference","FILE_FSET", "FILE_FSET", false));

            // Loops repeat the three general keys under their own group, and add SequenceNumber
            // and LoopNumber as further keys.
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "LocationDetails", "LocationID", "HOLE_ID", "LOCA_ID", true));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsGeneral", "Depth", "PRTD_DPTH", "PMTG_DPTH", true));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsGeneral", "TestNumber", "PRTD_TREF", "PMTG_TESN", true));
            // SequenceNumber has no 3.1 code here. For AGS 3.1 import it is filled from PRTD_SEQ
            // by the merge output built in Add31SpecialMappings.
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterData", "SequenceNumber", null, "PMTD_SEQ", true));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "LoopNumber", "PRTL_LNO", "PMTL_LNO", true));
            // As in the general group, the per-axis shear moduli are 3.1-only, while
            // AverageShearModulus is mapped in both versions.
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "ShearModulus1", "PRTL_GA1", null, false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "ShearModulus2", "PRTL_GA2", null, false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "ShearModulus3", "PRTL_GA3", null, false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "AverageShearModulus", "PRTL_GAA","PMTL_GAA", false));
            // These loop results, down to AssociatedFileReference, have only AGS 4 codes.
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "MeanStrain", null, "PMTL_SINC",false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "MeanPressure", null, "PMTL_PINC", false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "StrainRange", null, "PMTL_STRA", false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "PressureRange", null, "PMTL_PRSA", false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "ShearStressCoefficient", null, "PMTL_NLSA", false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "LinearityExponent", null, "PMTL_NLSB",false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "Remarks",null, "PMTL_REM", false));
            fields.Add(new impMapping("PressuremeterResultsIndividualLoops", "PressuremeterResultsIndividualLoops", "AssociatedFileReference", null, "FILE_FSET", false));

            // Data rows use four keys: location, depth, test number and sequence number. Depth and
            // test number come from the same PRTD_ codes the general entries use.
            fields.Add(new impMapping("PressuremeterData", "LocationDetails", "LocationID", "HOLE_ID", "LOCA_ID", true));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterResultsGeneral", "Depth", "PRTD_DPTH", "PMTG_DPTH", true));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterResultsGeneral", "TestNumber", "PRTD_TREF", "PMTG_TESN", true));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "SequenceNumber", "PRTD_SEQ", "PMTD_SEQ", true));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "Axis1Displacement", "PRTD_ARM1", "PMTD_ARM1", false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "Axis2Displacement", "PRTD_ARM2", "PMTD_ARM2", false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "Axis3Displacement", "PRTD_ARM3", "PMTD_ARM3", false));
            // Per-cell pressures exist only in 3.1. The combined TotalPressure uses PRTD_PRES in
            // 3.1 and PMTD_TPC in AGS 4.
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "TotalPressure1", "PRTD_TPC1", null, false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "TotalPressure2", "PRTD_TPC2", null, false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "TotalPressure3", "PRTD_TPC3", null, false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "TotalPressure", "PRTD_PRES", "PMTD_TPC", false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "PorePressureCellA", "PRTD_PPA", "PMTD_PPA", false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "PorePressureCellB", "PRTD_PPB", "PMTD_PPB", false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "VolumeChange", "PRTD_VOL", "PMTD_VOL", false));
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "Remarks", "PRTD_REM", "PMTD_REM", false));
            // Only AGS 4 gets a file reference for data rows.
            fields.Add(new impMapping("PressuremeterData", "PressuremeterData", "AssociatedFileReference", null, "FILE_FSET", false));

            // All entries are handled in one pass once the list is complete.
            ProcessFields(fields);
        }


        /// <summary>
        /// Sends each entry to all four mappings, so one entry yields up to four field definitions:
        /// two when Mapping3 is set and two when Mapping4 is set. Within each entry the import is
        /// added before the export, but neither call depends on the other.
        /// </summary>
        private void ProcessFields(List<impMapping> fields)
        {
            foreach(var field in fields)
            {
                 AddImportField(field,_import31);
                 AddExportField(field,_export31);


                 AddImportField(field, _import4);
                 AddExportField(field, _export4);
            }
        }

        /// <summary>
        /// Adds an extra output to the 3.1 import that feeds PRTD rows into the
        /// PressuremeterResultsIndividualLoops group. It copies only the loop keys and PRTD_SEQ,
        /// which supplies the SequenceNumber that the field list leaves without a 3.1 code.
        /// </summary>
        private void Add31SpecialMappings(HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition mapping)
        {

            // PRTD
            DetachedCriteria importMappingCriteria = DetachedCriteria.For<Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition>();
            // Finds the PRTD input that PressureMeterTableMappings31 created on the import
            // mapping. The code indexes the first result, so that input must already exist.
            importMappingCriteria.Add(Restrictions.Eq("Group", "PRTD"));
            importMappingCriteria.Add(Restrictions.Eq("uui_XMLMappingDefinition", mapping.Id));
            // Limits the query to the configuration pack filter, as every lookup in this file
            // does.
            importMappingCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));

            // Only the first match is used.
            Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition importMapping1 = ServiceLocator.Persistance.List<Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition>(importMappingCriteria)[0];

            // This is a second output on the same PRTD input. Order 3.5 places it after the
            // PressuremeterData output at 3.0, which is the highest order among the 3.1 import
            // outputs.
            var mappingPressuremeterResultsIndividualLoopsTable = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mapping, importMapping1,false);
            mappingPressuremeterResultsIndividualLoopsTable.Group = "PressuremeterResultsIndividualLoops";
            mappingPressuremeterResultsIndividualLoopsTable.Order = 3.5m;
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsTable);

            var mappingPressuremeterResultsIndividualLoopsRow = new Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition(mapping, mappingPressuremeterResultsIndividualLoopsTable,false);
            // Both Merge and MergeOnly are set on this row, whereas the export merge rows set only
            // Merge.
            mappingPressuremeterResultsIndividualLoopsRow.Merge = true;
            mappingPressuremeterResultsIndividualLoopsRow.MergeOnly = true;
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsRow);

            // The key sources HOLE_ID, PRTD_DPTH and PRTD_TREF are the same 3.1 codes the loop
            // field list uses for its keys.
            var mappingPressuremeterResultsIndividualLoopsFieldLocationID = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Destination = "LocationID";
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Source = "HOLE_ID";
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Key = true;
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldLocationID);

             var mappingPressuremeterResultsIndividualLoopsFieldDepth = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Destination = "Depth";
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Source = "PRTD_DPTH";
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Key = true;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldDepth);

             var mappingPressuremeterResultsIndividualLoopsFieldTestNumber = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Destination = "TestNumber";
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Source = "PRTD_TREF";
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Key = true;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldTestNumber);

             // On this row only LocationID, Depth and TestNumber are keys; SequenceNumber is
             // copied as a non-key.
             var mappingPressuremeterResultsIndividualLoopsFieldSequenceNumber = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldSequenceNumber.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldSequenceNumber.Destination = "SequenceNumber";
             mappingPressuremeterResultsIndividualLoopsFieldSequenceNumber.Source = "PRTD_SEQ";
             mappingPressuremeterResultsIndividualLoopsFieldSequenceNumber.Key = false;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldSequenceNumber);

            //Add them all.
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsTable);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsRow);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldLocationID);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldDepth);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldTestNumber);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldSequenceNumber);
        }

        /// <summary>
        /// Adds an output named outputGroup to the 3.1 export, fed by the
        /// PressuremeterResultsGeneral input, so that general values are written again into that
        /// table. The destination columns are PRTD_ names whatever outputGroup is; with "PRTL", the
        /// PRTL table receives PRTD_DPTH, PRTD_TREF and so on.
        /// </summary>
        private void Add31SpecialExportMappings(HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition mapping, string outputGroup)
        {

            DetachedCriteria importMappingCriteria = DetachedCriteria.For<Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition>();
            // In an export mapping the entity group is on the input, so the lookup is on the
            // input's Group; the input it finds is the one PressureMeterTableMappings31 created.
            importMappingCriteria.Add(Restrictions.Eq("Group", "PressuremeterResultsGeneral"));
            importMappingCriteria.Add(Restrictions.Eq("uui_XMLMappingDefinition", mapping.Id));
            importMappingCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));

            // Only the first match is used.
            Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition importMapping1 = ServiceLocator.Persistance.List<Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition>(importMappingCriteria)[0];

            var mappingPressuremeterResultsIndividualLoopsTable = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mapping, importMapping1,false);
            mappingPressuremeterResultsIndividualLoopsTable.Group = outputGroup;
            // Order 4 is the same order as the PRTG output built from this input.
            mappingPressuremeterResultsIndividualLoopsTable.Order = 4;
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsTable);

            var mappingPressuremeterResultsIndividualLoopsRow = new Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition(mapping, mappingPressuremeterResultsIndividualLoopsTable,false);
            // Only Merge is set here; MergeOnly is left unset.
            mappingPressuremeterResultsIndividualLoopsRow.Merge = true;
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsRow);

            var mappingPressuremeterResultsIndividualLoopsFieldLocationID = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
            // The direction is reversed from the import special mapping: the source is the
            // property and the destination is the AGS column.
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Destination = "HOLE_ID";
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Source = "LocationID";
            mappingPressuremeterResultsIndividualLoopsFieldLocationID.Key = true;
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldLocationID);

             var mappingPressuremeterResultsIndividualLoopsFieldDepth = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Destination = "PRTD_DPTH";
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Source = "Depth";
             mappingPressuremeterResultsIndividualLoopsFieldDepth.Key = true;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldDepth);

             var mappingPressuremeterResultsIndividualLoopsFieldTestNumber = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Destination = "PRTD_TREF";
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Source = "TestNumber";
             mappingPressuremeterResultsIndividualLoopsFieldTestNumber.Key = true;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldTestNumber);

             // DateTest, TestType and Diameter are non-key copies, using the same 3.1 codes the
             // field list gives these properties.
             var mappingPressuremeterResultsIndividualLoopsFieldTestDate = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldTestDate.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldTestDate.Destination = "PRTD_DATE";
             mappingPressuremeterResultsIndividualLoopsFieldTestDate.Source = "DateTest";
             mappingPressuremeterResultsIndividualLoopsFieldTestDate.Key = false;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldTestDate);

             var mappingPressuremeterResultsIndividualLoopsFieldTestType = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldTestType.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldTestType.Destination = "PRTD_TYPE";
             mappingPressuremeterResultsIndividualLoopsFieldTestType.Source = "TestType";
             mappingPressuremeterResultsIndividualLoopsFieldTestType.Key = false;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldTestType);

             var mappingPressuremeterResultsIndividualLoopsFieldDiameter = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, mappingPressuremeterResultsIndividualLoopsRow,false);
             mappingPressuremeterResultsIndividualLoopsFieldDiameter.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
             mappingPressuremeterResultsIndividualLoopsFieldDiameter.Destination = "PRTD_DIA";
             mappingPressuremeterResultsIndividualLoopsFieldDiameter.Source = "Diameter";
             mappingPressuremeterResultsIndividualLoopsFieldDiameter.Key = false;
             ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldDiameter);


            //Add them all.
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsTable);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsRow);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldLocationID);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldDepth);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldTestNumber);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldTestDate);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldTestType);
             ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldDiameter);

        }

        /// <summary>
        /// Adds one import field, with the AGS code as source and the property as destination.
        /// Either 3.1 type selects Mapping3 and any other type selects Mapping4. For example,
        /// TestNumber gives PRTD_TREF for _import31 and PMTG_TESN for _import4.
        /// </summary>
        private void AddImportField(impMapping field ,HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition mapping)
        {
            string mapping3or4 = string.Empty;

            if (mapping.Type == Model.ConfigurationPack.XMLMapping.XMLMappingType.ExportAGS31 || mapping.Type == Model.ConfigurationPack.XMLMapping.XMLMappingType.ImportAGS31)
            {
                mapping3or4 = field.Mapping3;
            }
            else
            {
                mapping3or4 = field.Mapping4;
            }

            // When a version has no code, no field is added for that mapping.
            if (mapping3or4 != null)
            {
                // In import mappings the output Group is the entity group, so matching it against
                // MappingEntityName finds the output that the table method built.
                DetachedCriteria outputMappingCriteria = DetachedCriteria.For<Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition>();
                outputMappingCriteria.Add(Restrictions.Eq("Group", field.MappingEntityName));
                outputMappingCriteria.Add(Restrictions.Eq("uui_XMLMappingDefinition", mapping.Id));
                outputMappingCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));

                // This takes the first matching output. That is why the 3.1 special loops output
                // must not exist yet when this runs.
                var mappingEntity = ServiceLocator.Persistance.List<Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition>(outputMappingCriteria)[0];

                // One row per output is shared by all of that output's fields: the first field
                // creates it, and every later field finds it here.
                outputMappingCriteria = DetachedCriteria.For<Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition>();
                outputMappingCriteria.Add(Restrictions.Eq("uui_XMLMappingOutputDefinition", mappingEntity.Id));
                outputMappingCriteria.Add(Restrictions.Eq("uui_XMLMappingDefinition", mapping.Id));
                outputMappingCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));

                var mappingRow = ServiceLocator.Persistance.List<Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition>(outputMappingCriteria);
                Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition row = null;
                if (mappingRow.Count == 0)
                {
                    // The new row gets its pack id and is saved at once, so the next field's query
                    // can find it.
                    row = new Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition(mapping, mappingEntity,false);
                    ServiceLocator.CPM.Manager.SetConfigPackId(row);
                    ServiceLocator.Persistance.Save(row);
                }
                else
                {
                    row = mappingRow[0];
                }

                // The field joins the shared row, as a copy from the AGS column into the property.
                var mappingPressuremeterResultsIndividualLoopsFieldLocationID = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, row, false);
                mappingPressuremeterResultsIndividualLoopsFieldLocationID.Source = mapping3or4;
                mappingPressuremeterResultsIndividualLoopsFieldLocationID.Destination = field.PropertyName;
                mappingPressuremeterResultsIndividualLoopsFieldLocationID.Key = field.IsKey;
                mappingPressuremeterResultsIndividualLoopsFieldLocationID.Mode = Model.ConfigurationPack.XMLMapping.XMLMappingMode.Copy;
                ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldLocationID);
                ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldLocationID);
            }
        }

        /// <summary>
        /// Adds one export field, with the property as source and the AGS code as destination. The
        /// code is chosen the same way as in AddImportField.
        /// </summary>
        private void AddExportField(impMapping field, HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition mapping)
        {
            string mapping3or4 = string.Empty;

            if (mapping.Type == Model.ConfigurationPack.XMLMapping.XMLMappingType.ExportAGS31 || mapping.Type == Model.ConfigurationPack.XMLMapping.XMLMappingType.ImportAGS31)
            {
                mapping3or4 = field.Mapping3;
            }
            else
            {
                mapping3or4 = field.Mapping4;
            }

            if (mapping3or4 != null)
            {
                // In export mappings the output Group holds the AGS table name, such as PRTG, so
                // the entity group has to be matched on the joined input instead.
                DetachedCriteria outputMappingCriteria = DetachedCriteria.For<Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition>("out");
                // Joins each output to its input under the alias "in", so the group test can refer
                // to that input.
                outputMappingCriteria.CreateCriteria("XMLMappingInputDefinition", "in");
                outputMappingCriteria.Add(Restrictions.Eq("in.Group", field.MappingEntityName));
                outputMappingCriteria.Add(Restrictions.Eq("out.uui_XMLMappingDefinition", mapping.Id));
                // The filter is given the root alias "out" because this query is aliased and
                // joined.
                outputMappingCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("out"));

                // Takes the first output whose input has the group. The 3.1 special exports share
                // this input, which is why they are added only after this method has run.
                var mappingEntity = ServiceLocator.Persistance.List<Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition>(outputMappingCriteria)[0];

                // Finds or creates the single row per output, in the same way as AddImportField.
                outputMappingCriteria = DetachedCriteria.For<Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition>();
                outputMappingCriteria.Add(Restrictions.Eq("uui_XMLMappingOutputDefinition", mappingEntity.Id));
                outputMappingCriteria.Add(Restrictions.Eq("uui_XMLMappingDefinition", mapping.Id));
                outputMappingCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));

                var mappingRow = ServiceLocator.Persistance.List<Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition>(outputMappingCriteria);
                Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition row = null;
                if (mappingRow.Count == 0)
                {
                    row = new Model.ConfigurationPack.XMLMapping.XMLMappingRowDefinition(mapping, mappingEntity, false);
                    ServiceLocator.Persistance.Save(row);
                }
                else
                {
                    row = mappingRow[0];
                }

                // The field is built on the shared row. Source and destination are swapped
                // compared with the import field.
                var mappingPressuremeterResultsIndividualLoopsFieldLocationID = new Model.ConfigurationPack.XMLMapping.XMLMappingFieldDefinition(mapping, row, false);
                mappingPressuremeterResultsIndividualLoopsFieldLocationID.Source = field.PropertyName;
                mappingPressuremeterResultsIndividualLoopsFieldLocationID.Destination = mapping3or4;
                mappingPressuremeterResultsIndividualLoopsFieldLocationID.Key = field.IsKey;
                ServiceLocator.CPM.Manager.SetConfigPackId(mappingPressuremeterResultsIndividualLoopsFieldLocationID);
                ServiceLocator.Persistance.Save(mappingPressuremeterResultsIndividualLoopsFieldLocationID);
            }
        }

        /// <summary>
        /// Removes the pressuremeter definitions of one mapping, then sweeps orphans across all
        /// mappings. The first two statements are scoped by mapping id and by the three entity
        /// group names. The four sweeps that follow are not scoped.
        /// </summary>
        private void DeleteExisting(HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition mapping)
        {
            // For an export mapping the entity groups sit on inputs, so this removes the inputs;
            // for an import mapping they sit on outputs, so the next statement removes those. The
            // sweeps below then remove the other half of each pair.
            string sqlInput = @"DELETE FROM CPM_XMLMappingInputDefinition WHERE XMLMappingDefinition = @mappingId AND [GROUP] in ('PressuremeterResultsGeneral','PressuremeterResultsIndividualLoops','PressuremeterData')";
            string sqlOutput = @"DELETE FROM CPM_XMLMappingOutputDefinition WHERE XMLMappingDefinition = @mappingId AND [GROUP] in ('PressuremeterResultsGeneral','PressuremeterResultsIndividualLoops','PressuremeterData')";

            // A single query object is reused: the parameter is added once and stays in place
            // while Sql is swapped.
            var query = new Persistance.DirectSQLQuery();
            query.AddParameter("@mappingId", mapping.Id);
            query.Sql = sqlInput;
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            query.Sql = sqlOutput;
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);

            // Removes inputs that no output references. For example, after an import's
            // PressuremeterData output is deleted, its PRTD input goes here.
            string patch = @"DELETE FROM CPM_XMLMappingInputDefinition WHERE ID not in (SELECT XMLMappingInputDefinition FROM CPM_XMLMappingOutputDefinition)";
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(patch);
            // Removes outputs whose input is gone. For example, the export's PRTG output, together
            // with the 3.1 PRTL and PRTD merge outputs, which lost their shared input above.
            patch = @"DELETE FROM CPM_XMLMappingOutputDefinition WHERE XMLMappingInputDefinition not in (SELECT ID FROM CPM_XMLMappingInputDefinition)";
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(patch);
            // Rows are swept before fields so that fields belonging to rows deleted in this same
            // pass are caught too.
            patch = @"DELETE FROM CPM_XMLMappingRowDefinition WHERE XMLMappingOutputDefinition not in (SELECT ID FROM CPM_XMLMappingOutputDefinition)";
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(patch);
            patch = @"DELETE FROM CPM_XMLMappingFieldDefinition WHERE XMLMappingRowDefinition not in (SELECT ID FROM CPM_XMLMappingRowDefinition)";
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(patch);
        }


        /// <summary>
        /// For each of the three tables, builds one pair per direction: the export goes from the
        /// entity group to the 3.1 table, and the import goes back. Export orders are General 4,
        /// Data 3 and Loops 2. Import orders are PRTG 1, PRTL 2 and PRTD 3.
        /// </summary>
        private void PressureMeterTableMappings31()
        {
            // The export mapping is the source of the entity-group inputs.
            var mainTableMapping = _export31;

            var mappingImport31 = _import31;

            // Input on the export mapping, carrying the entity group; its output below writes to
            // PRTG.
            var mappingTransfer31 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mainTableMapping, false);
            mappingTransfer31.Group = "PressuremeterResultsGeneral";
            mappingTransfer31.Order = 4.0m;
            var mappingTransferExport31 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mainTableMapping, mappingTransfer31, false);
            mappingTransferExport31.Group = "PRTG";
            mappingTransferExport31.Order = 4.0m;

            // Input on the import mapping, reading PRTG; its output below targets the entity
            // group.
            var mappingTransferImport31 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mappingImport31, false);
            mappingTransferImport31.Group = "PRTG";
            mappingTransferImport31.Order = 1.0m;
            var mappingTransferExport32 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mappingImport31, mappingTransferImport31, false);
            mappingTransferExport32.Group = "PressuremeterResultsGeneral";
            mappingTransferExport32.Order = 1.0m;

            // Each definition gets its pack id before it is saved, and each input is saved before
            // the output built on it.
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransfer31);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport31);

            ServiceLocator.Persistance.Save(mappingTransfer31);
            ServiceLocator.Persistance.Save(mappingTransferExport31);

            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferImport31);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport32);

            ServiceLocator.Persistance.Save(mappingTransferImport31);
            ServiceLocator.Persistance.Save(mappingTransferExport32);

            // Data pair: PressuremeterData to and from PRTD, with order 3 in both directions.
            var mappingTransfer32 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mainTableMapping, false);
            mappingTransfer32.Group = "PressuremeterData";
            mappingTransfer32.Order = 3.0m;
            var mappingTransferExport33 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mainTableMapping, mappingTransfer32, false);
            mappingTransferExport33.Group = "PRTD";
            mappingTransferExport33.Order = 3.0m;

            var mappingTransferImport32 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mappingImport31, false);
            mappingTransferImport32.Group = "PRTD";
            mappingTransferImport32.Order = 3.0m;
            var mappingTransferExport34 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mappingImport31, mappingTransferImport32, false);
            mappingTransferExport34.Group = "PressuremeterData";
            mappingTransferExport34.Order = 3.0m;

            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransfer32);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport33);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferImport32);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport34);

            ServiceLocator.Persistance.Save(mappingTransfer32);
            ServiceLocator.Persistance.Save(mappingTransferExport33);
            ServiceLocator.Persistance.Save(mappingTransferImport32);
            ServiceLocator.Persistance.Save(mappingTransferExport34);

            // Loops pair: PressuremeterResultsIndividualLoops to and from PRTL, with order 2 in
            // both directions.
            var mappingTransfer33 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mainTableMapping, false);
            mappingTransfer33.Group = "PressuremeterResultsIndividualLoops";
            mappingTransfer33.Order = 2.0m;
            var mappingTransferExport35 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mainTableMapping, mappingTransfer33, false);
            mappingTransferExport35.Group = "PRTL";
            mappingTransferExport35.Order = 2.0m;

            var mappingTransferImport33 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mappingImport31, false);
            mappingTransferImport33.Group = "PRTL";
            mappingTransferImport33.Order = 2.0m;
            var mappingTransferExport36 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mappingImport31, mappingTransferImport33, false);
            mappingTransferExport36.Group = "PressuremeterResultsIndividualLoops";
            mappingTransferExport36.Order = 2.0m;

            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransfer33);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport35);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferImport33);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport36);

            ServiceLocator.Persistance.Save(mappingTransfer33);
            ServiceLocator.Persistance.Save(mappingTransferExport35);
            ServiceLocator.Persistance.Save(mappingTransferImport33);
            ServiceLocator.Persistance.Save(mappingTransferExport36);

        }

        /// <summary>
        /// Same three pairs for AGS 4, using PMTG, PMTD and PMTL. No Order is set on any of them.
        /// </summary>
        private void PressureMeterTableMappings4()
        {
            var mainTableMapping = _export4;
            var mappingImport4 = _import4;

            var mappingTransfer31 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mainTableMapping, false);
            mappingTransfer31.Group = "PressuremeterResultsGeneral";
            var mappingTransferExport31 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mainTableMapping, mappingTransfer31, false);
            mappingTransferExport31.Group = "PMTG";

            var mappingTransferImport31 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mappingImport4, false);
            mappingTransferImport31.Group = "PMTG";
            var mappingTransferExport32 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mappingImport4, mappingTransferImport31, false);
            mappingTransferExport32.Group = "PressuremeterResultsGeneral";

            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransfer31);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport31);

            ServiceLocator.Persistance.Save(mappingTransfer31);
            ServiceLocator.Persistance.Save(mappingTransferExport31);

            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferImport31);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport32);

            ServiceLocator.Persistance.Save(mappingTransferImport31);
            ServiceLocator.Persistance.Save(mappingTransferExport32);

            // Data pair for AGS 4.
            var mappingTransfer32 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mainTableMapping, false);
            mappingTransfer32.Group = "PressuremeterData";
            var mappingTransferExport33 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mainTableMapping, mappingTransfer32, false);
            mappingTransferExport33.Group = "PMTD";

            var mappingTransferImport32 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mappingImport4, false);
            mappingTransferImport32.Group = "PMTD";
            var mappingTransferExport34 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mappingImport4, mappingTransferImport32, false);
            mappingTransferExport34.Group = "PressuremeterData";

            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransfer32);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport33);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferImport32);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport34);

            ServiceLocator.Persistance.Save(mappingTransfer32);
            ServiceLocator.Persistance.Save(mappingTransferExport33);
            ServiceLocator.Persistance.Save(mappingTransferImport32);
            ServiceLocator.Persistance.Save(mappingTransferExport34);

            // Loops pair for AGS 4.
            var mappingTransfer33 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mainTableMapping, false);
            mappingTransfer33.Group = "PressuremeterResultsIndividualLoops";
            var mappingTransferExport35 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mainTableMapping, mappingTransfer33, false);
            mappingTransferExport35.Group = "PMTL";

            var mappingTransferImport33 = new Model.ConfigurationPack.XMLMapping.XMLMappingInputDefinition(mappingImport4, false);
            mappingTransferImport33.Group = "PMTL";
            var mappingTransferExport36 = new Model.ConfigurationPack.XMLMapping.XMLMappingOutputDefinition(mappingImport4, mappingTransferImport33, false);
            mappingTransferExport36.Group = "PressuremeterResultsIndividualLoops";

            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransfer33);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport35);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferImport33);
            ServiceLocator.CPM.Manager.SetConfigPackId(mappingTransferExport36);

            ServiceLocator.Persistance.Save(mappingTransfer33);
            ServiceLocator.Persistance.Save(mappingTransferExport35);
            ServiceLocator.Persistance.Save(mappingTransferImport33);
            ServiceLocator.Persistance.Save(mappingTransferExport36);
        }


        /// <summary>
        /// One field entry. The AGS 3.1 and AGS 4 codes sit side by side, and either may be null to
        /// skip that version.
        /// </summary>
        internal class impMapping
        {
            public impMapping(string mappingEntity, string entity, string property, string three, string four, bool isKey)
            {
                this.MappingEntityName = mappingEntity;
                this.EntityName = entity;
                this.PropertyName = property;
                this.Mapping3 = three;
                this.Mapping4 = four;
                this.IsKey = isKey;
            }

            /// <summary>
            /// The group whose output receives the field: on imports it is matched against the
            /// output Group, on exports against the input Group.
            /// </summary>
            public string MappingEntityName { get; set; }
            public string EntityName { get; set; }
            /// <summary>
            /// The property name, used as the destination on imports and the source on exports.
            /// </summary>
            public string PropertyName { get; set; }
            /// <summary>
            /// The AGS 3.1 code, read for both 3.1 mapping types.
            /// </summary>
            public string Mapping3 { get; set; }
            /// <summary>
            /// The AGS 4 code, read for every other mapping type.
            /// </summary>
            public string Mapping4 { get; set; }
            /// <summary>
            /// Copied to Key on both the import field and the export field.
            /// </summary>
            public bool IsKey { get; set; }
        }
    }
}

using System.Collections.Generic;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Classification
{
    public static class ClassificationManager
    {
        /// <summary>
        /// These names are what appear in Civil 3D and are looked up by name on later runs, so
        /// renaming one makes a new classification or UDP instead of finding the existing one.
        /// </summary>
        public const string GROUP_CLASSIFICATION_NAME = "HoleBASE_SI_Group";
        public const string BOREHOLE_ID = "LocationId";

        public const string STRIP_CLASSIFICATION = "Geotechnical_Strip";
        public const string STRIP_ID = "Strip_LocationId";
        public const string STRIP_TYPE = "Strip_LocationType";
        public const string STRIP_OFFSET = "Strip_Offset";
        public const string STRIP_CHAINAGE = "Strip_Chainage";
        public const string STRIP_GROUND_LEVEL = "Strip_GroundLevel";
        public const string STRIP_FINALDEPTH = "Strip_FinalDepth";

        /// <summary>
        /// Plan strip UDP names carry their own prefix, separate from the profile strip names, so
        /// both classifications can hold a ground level and final depth without sharing a name.
        /// </summary>
        public const string PLAN_STRIP_CLASSIFICATION = "Geotechnical_Plan_Strip";
        public const string PLAN_STRIP_ID = "Plan_Strip_LocationId";
        public const string PLAN_STRIP_TYPE = "Plan_Strip_LocationType";
        public const string PLAN_STRIP_GROUND_LEVEL = "Plan_Strip_GroundLevel";
        public const string PLAN_STRIP_FINALDEPTH = "Plan_Strip_FinalDepth";
        public const string PLAN_STRIP_ORIENTATION = "Plan_Strip_Orientation";
        public const string PLAN_STRIP_INCLINATION = "Plan_Strip_Inclination";

        /// <summary>
        /// Descriptions are only set when a UDP is first created; changing them does not update
        /// UDPs already in a drawing.
        /// </summary>
        private const string STRIP_ID_DESCRIPTION = "Location Id from HoleBASE project";
        private const string STRIP_TYPE_DESCRIPTION = "Location Type from HoleBASE project";
        private const string STRIP_OFFSET_DESCRIPTION = "Offset";
        private const string STRIP_CHAINAGE_DESCRIPTION = "Chainage";
        private const string STRIP_GROUND_LEVEL_DESCRIPTION = "Ground Level";
        private const string STRIP_FINALDEPTH_DESCRIPTION = "Final Depth";
        private const string STRIP_ORIENTATION_DESCRIPTION = "Orientation";
        private const string STRIP_INCLINATION_DESCRIPTION = "Inclination";

        // This method creates the GroupClassification that is applied to boreholes generated from HoleBASE
        // It contains the required UDPs to store data in and recreate the associated HoleBASE borehole
        public static GroupClassificationProperties CreateBoreholeGroupClassification()
            {
            UDPClassification groupClassification = null;
            GroupClassificationProperties groupClassificationProperties = new GroupClassificationProperties();

            // Ensure Borehole Point Classification
            if (CivilApplication.ActiveDocument.PointUDPClassifications.Contains(GROUP_CLASSIFICATION_NAME))
            {
                // It already exists, return this
                groupClassification = CivilApplication.ActiveDocument.PointUDPClassifications[GROUP_CLASSIFICATION_NAME];
            }
            else
            {
                // It doesn't exist, create it and return this
                groupClassification = CivilApplication.ActiveDocument.PointUDPClassifications.Add(GROUP_CLASSIFICATION_NAME);
            }

            // The borehole id UDP reuses the strip id description text.
            groupClassificationProperties.LocationId = EnsureClassificationStringProperty(groupClassification, BOREHOLE_ID, STRIP_ID_DESCRIPTION);
            

            return groupClassificationProperties;
            }

        /// <summary>
        /// Ensures a classification named from entityName with the settings prefix, and one string
        /// UDP per entry in properties. The returned udps are keyed by position in ascending key
        /// order, not by the original keys: keys 5, 2, 9 come back as 0 for key 2, 1 for key 5 and
        /// 2 for key 9.
        /// </summary>
        public static UDPClassification CreatePointGroupClassification(string entityName, Dictionary<int, string> properties, out Dictionary<int, UDP> udps)
        {
            string prefixedName = Cydaria.HoleBASESI_CAD.Manager.Settings.Settings.GetNameWithPrefix(entityName);

            UDPClassification classification;

            if (CivilApplication.ActiveDocument.PointUDPClassifications.Contains(prefixedName))
            {
                // It already exists, return this
                classification = CivilApplication.ActiveDocument.PointUDPClassifications[prefixedName];
            }
            else
            {
                // It doesn't exist, create it and return this
                classification = CivilApplication.ActiveDocument.PointUDPClassifications.Add(prefixedName);
            }

            udps = new Dictionary<int, UDP>(properties.Count);
            int i = 0;
            foreach (var keyValue in properties.OrderBy(x => x.Key))
            {
                string prefixedPropertyName = Cydaria.HoleBASESI_CAD.Manager.Settings.Settings.GetNameWithPrefix(keyValue.Value);
                // The UDP is looked up across all point UDPs in the document, keeping only one
                // that this classification contains, so a same-named UDP elsewhere is skipped.
                UDP udp = CivilApplication.ActiveDocument.PointUDPs.FirstOrDefault(x => x != null && string.Equals(x.Name, prefixedPropertyName) && classification.ContainsUDP(x));
                // A UDP with the right name that belongs to a different classification is not
                // reused; a new one is created in this classification.
                if (udp == null || !classification.ContainsUDP(udp))
                {
                    // Create new UDP with prefixed name
                    AttributeTypeInfoString info = new AttributeTypeInfoString(prefixedPropertyName);
                    // The whole text is built by concatenation before string.Format runs, so a
                    // brace in the name or title would be read as a format item.
                    info.Description = string.Format(prefixedPropertyName + " autogenerated by " + Constants.HBTitle);
                    udp = classification.CreateUDP(info);
                }
                udps.Add(i, udp);
                i++;
            }

            return classification;
        }

        // This method creates the ProfileClassification that is applied to strips generated from HoleBASE
        // It contains the required UDPs to store data in and recreate the associated HoleBASE strip
        public static ProfileStripClassificationProperties CreateProfileStripClassification()
        {
            UDPClassification profileStripClassification = null;
            ProfileStripClassificationProperties profileStripClassificationProperties = new ProfileStripClassificationProperties();

            // Ensure Strip Point Classification
            if (CivilApplication.ActiveDocument.PointUDPClassifications.Contains(STRIP_CLASSIFICATION))
            {
                // It already exists, return this
                profileStripClassification = CivilApplication.ActiveDocument.PointUDPClassifications[STRIP_CLASSIFICATION];
            }
            else
            {
                // It doesn't exist, create it and return this
                profileStripClassification = CivilApplication.ActiveDocument.PointUDPClassifications.Add(STRIP_CLASSIFICATION);
            }

            profileStripClassificationProperties.LocationId = EnsureClassificationStringProperty(profileStripClassification, STRIP_ID, STRIP_ID_DESCRIPTION);
            profileStripClassificationProperties.LocationType = EnsureClassificationStringProperty(profileStripClassification, STRIP_TYPE, STRIP_TYPE_DESCRIPTION);
            
            // Offset, chainage, ground level and final depth are stored as doubles, while id and
            // type stay strings.
            profileStripClassificationProperties.Offset = CreateClassificationDoubleProperty(profileStripClassification, STRIP_OFFSET, STRIP_OFFSET_DESCRIPTION);
            profileStripClassificationProperties.Chainage = CreateClassificationDoubleProperty(profileStripClassification, STRIP_CHAINAGE, STRIP_CHAINAGE_DESCRIPTION);
            profileStripClassificationProperties.GroundLevel = CreateClassificationDoubleProperty(profileStripClassification, STRIP_GROUND_LEVEL, STRIP_GROUND_LEVEL_DESCRIPTION);
            profileStripClassificationProperties.FinalDepth = CreateClassificationDoubleProperty(profileStripClassification, STRIP_FINALDEPTH, STRIP_FINALDEPTH_DESCRIPTION);


            return profileStripClassificationProperties;
        }

        // This method creates the PlanClassification that is applied to strips generated from HoleBASE
        // It contains the required UDPs to store data in and recreate the associated HoleBASE strip
        public static PlanStripClassificationProperties CreatePlanStripClassification()
        {

            UDPClassification planStripClassification = null;
            PlanStripClassificationProperties planStripClassificationProperties = new PlanStripClassificationProperties();

            // Ensure Plan Strip Point Classification
            if (CivilApplication.ActiveDocument.PointUDPClassifications.Contains(PLAN_STRIP_CLASSIFICATION))
            {
                // It already exists, return this
                planStripClassification = CivilApplication.ActiveDocument.PointUDPClassifications[PLAN_STRIP_CLASSIFICATION];
            }
            else
            {
                // It doesn't exist, create it and return this
                planStripClassification = CivilApplication.ActiveDocument.PointUDPClassifications.Add(PLAN_STRIP_CLASSIFICATION);
            }

            planStripClassificationProperties.LocationId = EnsureClassificationStringProperty(planStripClassification, PLAN_STRIP_ID, STRIP_ID_DESCRIPTION);
            planStripClassificationProperties.LocationType = EnsureClassificationStringProperty(planStripClassification, PLAN_STRIP_TYPE, STRIP_TYPE_DESCRIPTION);
            
            // Plan strips keep orientation and inclination in place of the offset and chainage
            // that profile strips hold.
            planStripClassificationProperties.GroundLevel = CreateClassificationDoubleProperty(planStripClassification, PLAN_STRIP_GROUND_LEVEL, STRIP_GROUND_LEVEL_DESCRIPTION);
            planStripClassificationProperties.FinalDepth = CreateClassificationDoubleProperty(planStripClassification, PLAN_STRIP_FINALDEPTH, STRIP_FINALDEPTH_DESCRIPTION);
            planStripClassificationProperties.Orientation = CreateClassificationDoubleProperty(planStripClassification, PLAN_STRIP_ORIENTATION, STRIP_ORIENTATION_DESCRIPTION);
            planStripClassificationProperties.Inclination = CreateClassificationDoubleProperty(planStripClassification, PLAN_STRIP_INCLINATION, STRIP_INCLINATION_DESCRIPTION);


            return planStripClassificationProperties;
        }

        // This methods creates a new string UDP in the classification - It uses the propertyName
        // in the construction of the UDP - therefore this is the name that will appear in civil3D
        private static UDPString EnsureClassificationStringProperty(UDPClassification classification, string propertyName, string propertyDescription)
        {
            // The lookup is by name within this classification, so calling this again on the same
            // drawing returns the existing UDP rather than adding a duplicate.
            if (classification.UDPs[propertyName].Count() == 0)
            {
                // Property doesn't exist, create it
                AttributeTypeInfoString stringInfo = new AttributeTypeInfoString(propertyName);
                stringInfo.Description = propertyDescription;
                return classification.CreateUDP(stringInfo);
            }
            else
            {
                // Property already exists, return it
                return classification.UDPs[propertyName].GetValue(0) as UDPString;
            }

        }

        // This methods creates a double UDP in the classification - It uses the propertyName
        // in the construction of the UDP - therefore this is the name that will appear in civil3D
        private static UDPDouble CreateClassificationDoubleProperty(UDPClassification classification, string propertyName, string propertyDescription)
        {
            // Works like EnsureClassificationStringProperty but for doubles. An existing UDP with
            // this name that is not a double UDP gives null.
            if (classification.UDPs[propertyName].Count() == 0)
            {
                // Property doesn't exist, create it
                AttributeTypeInfoDouble stringInfo = new AttributeTypeInfoDouble(propertyName);
                stringInfo.Description = propertyDescription;
                return classification.CreateUDP(stringInfo);
            }
            else
            {
                // Property already exists, return it
                return classification.UDPs[propertyName].GetValue(0) as UDPDouble;
            }

        }
    }
}

using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;

namespace Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers
{
    /// <summary>
    /// Holds the configured naming pattern and the object and element terms, and builds every layer
    /// name the add-in creates from them. Every name-building call needs both term maps, and they
    /// must contain the requested keys, or the dictionary lookup throws.
    /// </summary>
    public class LayerNamingSettings
    {
        private bool _isSet;
        private bool _refineByHatch;
        private CivilLayerNamingPattern _namingPattern;
        private Dictionary<CivilObject, string> _objectTerms;
        private Dictionary<CivilElement, string> _elementTerms;

        /// <summary>
        /// Check if the naming settings has been populated
        /// </summary>
        public bool IsSet
        {
            get
            {
                return _isSet;
            }
        }

        /// <summary>
        /// Check if geotechnical objects are appended to the names of objects created
        /// </summary>
        public bool IsObjectSet
        {
            get
            {
                return IsSet && (_namingPattern.Component1 == CivilLayerNamingComponent.Object || _namingPattern.Component2 == CivilLayerNamingComponent.Object || _namingPattern.Component3 == CivilLayerNamingComponent.Object);
            }
        }

        /// <summary>
        /// Check if strata names are appended to the strip layer names
        /// </summary>
        public bool IsStrataSet
        {
            get
            {
                return IsSet && (_namingPattern.Component1 == CivilLayerNamingComponent.Stratum || _namingPattern.Component2 == CivilLayerNamingComponent.Stratum || _namingPattern.Component3 == CivilLayerNamingComponent.Stratum);
            }
        }

        /// <summary>
        /// Check if strata are refined by hatch
        /// </summary>
        public bool IsRefinedByHatch
        {
            get
            {
                // Refining by hatch only takes effect when both the object term and the stratum
                // are part of the name. Without the stratum the refined names would not differ
                // from one another.
                return _refineByHatch && IsObjectSet && IsStrataSet;
            }
        }

        /// <summary>
        /// Check if strata are refined by hatch
        /// </summary>
        public bool RefineByHatch
        {
            get { return _refineByHatch; }
            set { _refineByHatch = value; }
        }

        /// <summary>
        /// Gets or sets the naming pattern
        /// </summary>
        public CivilLayerNamingPattern NamingPattern
        {
            get { return _namingPattern; }
            set
            {
                _namingPattern = value;

                // A null pattern leaves _isSet and _refineByHatch at their previous values, so
                // assigning null does not clear them.
                if (_namingPattern != null)
                {
                    // A pattern counts as set only if it places the object term or has a non-blank
                    // prefix or suffix. A pattern using only element and stratum components, with
                    // no prefix or suffix, leaves IsSet false and strip layers are not created.
                    _isSet = _namingPattern.Component1 == CivilLayerNamingComponent.Object || _namingPattern.Component2 == CivilLayerNamingComponent.Object || _namingPattern.Component3 == CivilLayerNamingComponent.Object || !string.IsNullOrWhiteSpace(_namingPattern.Prefix) || !string.IsNullOrWhiteSpace(_namingPattern.Suffix);
                    _refineByHatch = _namingPattern.RefineByHatch;
                }
            }
        }

        /// <summary>
        /// Gets or sets the object terms
        /// </summary>
        public Dictionary<CivilObject, string> ObjectTerms
        {
            get { return _objectTerms; }
            set { _objectTerms = value; }
        }

        /// <summary>
        /// Gets or sets the element terms
        /// </summary>
        public Dictionary<CivilElement, string> ElementTerms
        {
            get { return _elementTerms; }
            set { _elementTerms = value; }
        }

        /// <summary>
        /// Get's the first delimiter based on the strings that are provided
        /// </summary>
        /// <param name="component1">First component of the name</param>
        /// <param name="component2">Second component of the name</param>
        /// <param name="component3">Third component of the name</param>
        /// <param name="delimiter1">First delimiter of the name</param>
        /// <returns>string</returns>
        public static string GetDelimiter1(string component1, string component2, string component3, string delimiter1)
        {
            // Only one separator is placed between the first component and whatever follows it.
            // For a pattern Object/Element/Stratum with an empty element term, the result is "OBJ"
            // + d1 + "" + null + "STRAT", so the stratum still gets exactly one delimiter.
            if (string.IsNullOrEmpty(component1) || (string.IsNullOrEmpty(component2) && string.IsNullOrEmpty(component3)))
            {
                return null;
            }
            else
            {
                return delimiter1;
            }
        }

        /// <summary>
        /// Gets the second delimiter based on the strings that are provided
        /// </summary>
        /// <param name="component2">Second component of the name</param>
        /// <param name="component3">Third component of the name</param>
        /// <param name="delimiter2">Second delimiter of the name</param>
        /// <returns>string</returns>
        public static string GetDelimiter2(string component2, string component3, string delimiter2)
        {
            // Only places the second delimiter when both neighbours are present. This prevents a
            // trailing or doubled delimiter when either one is missing.
            if (string.IsNullOrEmpty(component2) || string.IsNullOrEmpty(component3))
            {
                return null;
            }
            else
            {
                return delimiter2;
            }
        }

        /// <summary>
        /// Gets the name for the plan master borehole marker layer
        /// </summary>
        /// <returns>string</returns>
        public string GetValidPlanBoreholePointMarkerLayerName()
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(null, CivilObject.PlanBoreholes, CivilElement.PointMarkers), "_");
        }

        /// <summary>
        /// Gets the name for the plan master borehole label layer
        /// </summary>
        /// <returns>string</returns>
        public string GetValidPlanBoreholePointLabelLayerName()
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(null, CivilObject.PlanBoreholes, CivilElement.PointLabels), "_");
        }

        /// <summary>
        /// Gets the name for the model borehole layer
        /// </summary>
        /// <param name="stratum">Stratum to be used in the name</param>
        /// <returns>string</returns>
        private string GetModelBoreholeLayerName(string stratum)
        {
            return BuildLayerName(stratum, CivilObject.ModelBoreholes);
        }

        /// <summary>
        /// Gets the name for the model borehole layer stratified by the given stratum
        /// </summary>
        /// <param name="stratum">Stratum to be used in the name</param>
        /// <returns>string</returns>
        public string GetValidModelBoreholeLayerName(string stratum)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(stratum, CivilObject.ModelBoreholes), "_");
        }

        /// <summary>
        /// Gets the geotechnical surface layer name stratified by the provided stratum
        /// </summary>
        /// <param name="stratum">Stratum to append to the layer name</param>
        /// <returns>string</returns>
        private string GetSurfaceLayerName(string stratum)
        {
            return BuildLayerName(stratum, CivilObject.Surfaces);
        }

        /// <summary>
        /// Gets the geotechnical surface layer name stratified by the provided stratum
        /// </summary>
        /// <param name="stratum">Stratum to append to the layer name</param>
        /// <returns>string</returns>
        public string GetValidSurfaceLayerName(string stratum)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(stratum, CivilObject.Surfaces), "_");
        }

        /// <summary>
        /// Gets the undefined geotechnical surface layer name stratified by the provided stratum
        /// </summary>
        /// <param name="stratum">Stratum to append to the layer name</param>
        /// <returns>string</returns>
        public string GetValidSurfaceUndefinedLayerName(string stratum)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(stratum, CivilObject.Surfaces, CivilElement.Undefined), "_");
        }

        /// <summary>
        /// Gets the geotechnical fence layer name stratified by the provided stratum
        /// </summary>
        /// <param name="stratum">Stratum to append to the layer name</param>
        /// <returns>string</returns>
        private string GetFenceLayerName(string stratum)
        {
            return BuildLayerName(stratum, CivilObject.Fences);
        }

        /// <summary>
        /// Gets the geotechnical fence layer name stratified by the provided stratum
        /// </summary>
        /// <param name="stratum">Stratum to append to the layer name</param>
        /// <returns>string</returns>
        public string GetValidFenceLayerName(string stratum)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(stratum, CivilObject.Fences), "_");
        }

        /// <summary>
        /// Gets the layer name for geotechnical crossing boundaries, stratified by the provided stratum
        /// </summary>
        /// <param name="stratum">Stratum appended to the layer name</param>
        /// <returns>string</returns>
        public string GetValidCrossingBoundariesLayerName(string stratum)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(stratum, CivilObject.ProfileViews, CivilElement.CrossingBoundaries), "_");
        }

        /// <summary>
        /// Gets the layer name for geotechnical crossing alignments
        /// </summary>
        /// <returns>string</returns>
        public string GetValidCrossingAlignmentsLayerName()
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(null, CivilObject.ProfileViews, CivilElement.CrossingAlignments), "_");
        }

        /// <summary>
        /// Gets the undefined layer for strips
        /// </summary>
        /// <param name="stripObject">Profile or Text</param>
        /// <returns>string</returns>
        private string GetValidStripUndefinedLayerName(CivilObject stripObject)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(null, stripObject, CivilElement.Undefined), "_");
        }

        /// <summary>
        /// Gets the header label layer for strips
        /// </summary>
        /// <param name="stripObject">Profile or Text</param>
        /// <returns>string</returns>
        private string GetValidStripHeaderLabelLayerName(CivilObject stripObject)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(null, stripObject, CivilElement.StripLabels), "_");
        }

        /// <summary>
        /// Gets the text layer for strips
        /// </summary>
        /// <param name="stripObject">Profile or Text</param>
        /// <returns>string</returns>
        public string GetValidStripTextLayerName(CivilObject stripObject)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(null, stripObject, CivilElement.Text), "_");
        }

        /// <summary>
        /// Gets the symbols layer for strips
        /// </summary>
        /// <param name="stripObject">Profile or Text</param>
        /// <returns>string</returns>
        public string GetValidStripSymbolsLayerName(CivilObject stripObject)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(null, stripObject, CivilElement.Symbols), "_");
        }

        /// <summary>
        /// Gets the hatch layer for strips
        /// </summary>
        /// <param name="stratum">Stratum to be used in naming</param>
        /// <param name="stripObject">Profile or Text</param>
        /// <returns>string</returns>
        public string GetValidStripHatchLayerName(string stratum, CivilObject stripObject)
        {
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(stratum, stripObject, CivilElement.Hatches), "_");
        }

        /// <summary>
        /// Gets the layer that profile hatches will be added to
        /// </summary>
        /// <param name="stratum">Given stratum name</param>
        /// <param name="pattern">Pattern pertaining to the refined stratum name</param>
        /// <returns>string</returns>
        public string GetValidProfileViewHatchLayerName(string stratum, string pattern)
        {
            // GetStratumWithPattern tests _refineByHatch rather than IsRefinedByHatch. As a
            // result, the pattern suffix is added even when the stratum or object is not part of
            // the name.
            stratum = GetStratumWithPattern(stratum, pattern);
            return Common.Utilities.ReplaceInvalidChars(BuildLayerName(stratum, CivilObject.ProfileViews, CivilElement.Hatches), "_");
        }

        /// <summary>
        /// Maps the strata to the applicable layers for use in plan strip hatches
        /// </summary>
        /// <param name="strata">List of strata</param>
        public void GetPlanStripHatchLayers(ref StrataLayer strata)
        {
            MapLayersToStrata(ref strata, CivilObject.PlanStrips);
        }

        /// <summary>
        /// Maps the strata to the applicable layers for use in profile strip hatches
        /// </summary>
        /// <param name="strata">List of strata</param>
        public void GetProfileStripHatchLayers(ref StrataLayer strata)
        {
            MapLayersToStrata(ref strata, CivilObject.ProfileStrips);
        }

        /// <summary>
        /// Maps the layers to the created layers object
        /// </summary>
        /// <param name="strata">Layers to map</param>
        private void MapLayersToStrata(ref StrataLayer strata, CivilObject geotechnicalObject)
        {
            if (IsSet)
            {
                foreach (var item in strata.Strata)
                {
                    var value = GetValidStripHatchLayerName(item.Stratum, geotechnicalObject);
                    item.Layer = value;
                }

                // Ensure is expected to return only layers that did not already exist. Because of
                // this, grouping is applied just to newly created layers.
                var createdLayers = Common.Layer.Ensure(strata.GetLayerToColourList());

                if (createdLayers.Count > 0 && IsObjectSet)
                {
                    AddLayersToGroup(geotechnicalObject, createdLayers);
                }
            }
        }

        /// <summary>
        /// Adds the newly created layers to a group
        /// </summary>
        /// <param name="geotechnicalObject">Strip or Profile</param>
        /// <param name="createdLayers">Newly created objects</param>
        private static void AddLayersToGroup(CivilObject geotechnicalObject, List<ObjectId> createdLayers)
        {
            switch (geotechnicalObject)
            {
                case CivilObject.PlanStrips:
                    Common.Layer.AddStripLayersToTheGroup(createdLayers, Settings.Settings.PlanStripLayerGroupName);
                    break;
                case CivilObject.ProfileStrips:
                    Common.Layer.AddStripLayersToTheGroup(createdLayers, Settings.Settings.ProfileStripLayerGroupName);
                    break;
            }
        }

        /// <summary>
        /// Gets the layer names that will be used to ad strips
        /// </summary>
        /// <param name="geotechnicalObject">Strip or Profile</param>
        /// <returns>StripLayerNames</returns>
        public Strips.StripLayerNames GetStripLayerNames(CivilObject geotechnicalObject)
        {
            Strips.StripLayerNames stripLayerNames = null;

            if (IsSet)
            {
                // Should always get a new list of layer names as they might change every time this function is invoked
                stripLayerNames = new Strips.StripLayerNames();
                stripLayerNames.SymbolsLayer = GetValidStripSymbolsLayerName(geotechnicalObject);
                stripLayerNames.TextLayer = GetValidStripTextLayerName(geotechnicalObject);
                stripLayerNames.HeaderLabelLayer = GetValidStripHeaderLabelLayerName(geotechnicalObject);
                stripLayerNames.Undefined = GetValidStripUndefinedLayerName(geotechnicalObject);

                var createdLayers = Common.Layer.Ensure(new List<string>() { stripLayerNames.SymbolsLayer, stripLayerNames.TextLayer, stripLayerNames.HeaderLabelLayer, stripLayerNames.Undefined });

                if (createdLayers.Count > 0 && IsObjectSet)
                {
                    AddLayersToGroup(geotechnicalObject, createdLayers);
                }
            }

            return stripLayerNames;
        }

        /// <summary>
        /// Builds a layer name using the geotechnical settings
        /// </summary>
        /// <param name="components">Array of int strings</param>
        /// <returns></returns>
        private string BuildLayerName(string[] components)
        {
            //First component
            int firstIndex = (int)_namingPattern.Component1;
            //Second component
            int secondIndex = (int)_namingPattern.Component2;
            //Third component
            int thirdIndex = (int)_namingPattern.Component3;

            // Null entries format as empty text. A missing term or stratum therefore just drops
            // out of the name.
            return string.Format("{0}{1}{2}{3}{4}{5}{6}",
                _namingPattern.Prefix,
                components[firstIndex],
                GetDelimiter1(components[firstIndex], components[secondIndex], components[thirdIndex], _namingPattern.Delimiter1),
                components[secondIndex],
                GetDelimiter2(components[secondIndex], components[thirdIndex], _namingPattern.Delimiter2),
                components[thirdIndex],
                _namingPattern.Suffix);
        }

        /// <summary>
        /// Builds a layer name using the geotechnical settings
        /// </summary>
        /// <param name="stratum">Stratum to be used in the name</param>
        /// <param name="objectComponent">Object to be used in the name</param>
        /// <returns>string</returns>
        private string BuildLayerName(string stratum, CivilObject objectComponent)
        {
            // Passing null in the element slot means any pattern position that points at the
            // element contributes nothing to the name.
            var components = new string[] { null, _objectTerms[objectComponent], null, stratum };

            return BuildLayerName(components);
        }

        /// <summary>
        /// Builds a layer name using the geotechnical settings
        /// </summary>
        /// <param name="stratum">Stratum to be used in the name</param>
        /// <param name="objectComponent">Object to be used in the name</param>
        /// <param name="elementComponent">Element to be used in the name</param>
        /// <returns>string</returns>
        private string BuildLayerName(string stratum, CivilObject objectComponent, CivilElement elementComponent)
        {
            var components = new string[] { null, _objectTerms[objectComponent], _elementTerms[elementComponent], stratum };

            return BuildLayerName(components);
        }

        /// <summary>
        ///  Gets the stratum name with the pattern appended to it
        /// </summary>
        /// <param name="stratum">Stratum to refine</param>
        /// <param name="pattern">Pattern to refine by</param>
        /// <returns>Stratum pertaining to a pattern</returns>
        public string GetStratumWithPattern(string stratum, string pattern)
        {
            if (_refineByHatch)
            {
                // Example: stratum "CLAY" with pattern "ANSI31" gives "CLAY-ANSI31".
                return string.Format("{0}-{1}", stratum, pattern);
            }

            return stratum;
        }
    }
}

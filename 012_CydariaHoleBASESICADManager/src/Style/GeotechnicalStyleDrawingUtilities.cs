/*
 * Turns the drawing's geotechnical style group into style sets for each view: point and label
 * styles for 2D plans, stick styles for 3D, strip styles for 2D sections and plan strip styles for
 * plan sections. Each builder reads the group id from DocumentManager and loads the group and its
 * default geotechnical style through ServiceLocator.CPM.CivilStyles. It takes the default view
 * style from that default style, then maps each style's Type to its own view style. When no group
 * is set or found, the point and stick builders fill in fallback values, while the strip builders
 * return their components with only constructor values. The plan point path has two steps:
 * GetGeotechnicalPlanPointComponents gathers style names, and GetPlanPointStyles turns those names
 * into drawing ObjectIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.Manager.Settings;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public static class GeotechnicalStyleDrawingUtilities
    {
        /// <summary>
        /// Point and label styles for 2D Plan Profiles.
        /// Returns the default point and label styles and those by data type.
        /// </summary>
        internal static PlanPointStyle GetPlanPointStyles(PlanPoint2dComponent planComponent)
        {
            // Names that StyleManager cannot resolve come back as ObjectId.Null, so the default
            // point style falls back to the master point style here, and the label style below
            // falls back to the master label style.
            ObjectId defaultPointStyle = StyleManager.GetPointStyle(planComponent.DefaultPointStyle.Item1);
            
            if (defaultPointStyle == ObjectId.Null)
            {
                defaultPointStyle = StyleManager.GetMasterPointStyle();
            }

            ObjectId defaultPointLabelStyle = StyleManager.GetPointLabelStyle(planComponent.DefaultPointStyle.Item2);

            if (defaultPointLabelStyle == ObjectId.Null)
            {
                defaultPointLabelStyle = StyleManager.GetMasterPointLabelStyle();
            }

            var defaultPlanPointStyles = new PlanPointStyleIds(defaultPointStyle, defaultPointLabelStyle);

            var pointStyles = new PlanPointStyle(defaultPlanPointStyles);

            // Per-type names come from GetGeotechnicalPlanPointComponents. A per-type name that
            // does not resolve takes the resolved default id, not the master style, which is why
            // the default pair must be built first. For example, if the default pair resolves to
            // (P0, L0) and a type's point name is absent from the drawing but its label resolves
            // to L1, that type gets (P0, L1).
            foreach (var pointStyleType in planComponent.PointStyles)
            {
                var pointStyle = StyleManager.GetPointStyle(pointStyleType.Value.Item1);
                if (pointStyle == ObjectId.Null)
                {
                    pointStyle = defaultPlanPointStyles.PointStyle;
                }

                var pointLabelStyle = StyleManager.GetPointLabelStyle(pointStyleType.Value.Item2);
                if (pointLabelStyle == ObjectId.Null)
                {
                    pointLabelStyle = defaultPlanPointStyles.LabelStyle;
                }

                pointStyles.Styles.Add(pointStyleType.Key, new PlanPointStyleIds(pointStyle, pointLabelStyle));
            }

            return pointStyles;
        }

        internal static PlanPoint2dComponent GetGeotechnicalPlanPointComponents()
        {
            var geotechnicalPlanComponents = new PlanPoint2dComponent();

            // A null group id means no group is set for the document, so everything down to the
            // final fallback is skipped.
            var styleGroupId = DocumentManager.GetStyleGroupId();

            if (styleGroupId != null)
            {
                var styleGroup = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyleGroup(styleGroupId.Value);
                if (styleGroup != null)
                {
                    var styleId = styleGroup.uui_DefaultStyle;

                    var style = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyle(styleId);

                    // The default pair holds style names as strings. Each blank half is replaced
                    // on its own from the location fallback, so a default of ("", "Lbl") becomes
                    // (LocationPointStyle, "Lbl") and keeps its label.
                    geotechnicalPlanComponents.DefaultPointStyle = new Tuple<string, string>(style.PointStyle, style.LabelStyle);

                    if (string.IsNullOrWhiteSpace(geotechnicalPlanComponents.DefaultPointStyle.Item1))
                    {
                        geotechnicalPlanComponents.DefaultPointStyle = new Tuple<string, string>(GetPlanPointFallbackValue().Item1, geotechnicalPlanComponents.DefaultPointStyle.Item2);
                    }

                    if (string.IsNullOrWhiteSpace(geotechnicalPlanComponents.DefaultPointStyle.Item2))
                    {
                        geotechnicalPlanComponents.DefaultPointStyle = new Tuple<string, string>(geotechnicalPlanComponents.DefaultPointStyle.Item1, GetPlanPointFallbackValue().Item2);
                    }

                    var planPointStyles = new Dictionary<string, Tuple<string, string>>();

                    // This call passes only the group id, unlike the stick and strip builders, so
                    // every style of the group is read here. A style with a null Type is stored
                    // under the empty-string key.
                    var styles = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyles(styleGroup.Id);

                    foreach (var geotechnicalPlanPointStyle in styles)
                    {
                        // Blank names inherit the default style's names as stored on it, not the
                        // location fallbacks applied to DefaultPointStyle above, so they can still
                        // be blank here. GetPlanPointStyles later puts the resolved default ids in
                        // place of names that come back as ObjectId.Null.
                        var pointStyle = string.IsNullOrWhiteSpace(geotechnicalPlanPointStyle.PointStyle) ? style.PointStyle : geotechnicalPlanPointStyle.PointStyle;
                        var labelStyle = string.IsNullOrWhiteSpace(geotechnicalPlanPointStyle.LabelStyle) ? style.LabelStyle : geotechnicalPlanPointStyle.LabelStyle;

                        // Assigning through the indexer lets a later style with the same Type
                        // overwrite an earlier one instead of throwing.
                        planPointStyles[geotechnicalPlanPointStyle.Type ?? string.Empty] = new Tuple<string, string>(pointStyle, labelStyle);
                    }

                    geotechnicalPlanComponents.PointStyles = planPointStyles;
                }
            }

            // DefaultPointStyle is still null here only when the group id or the group is missing,
            // and in that case PointStyles keeps the value the constructor gave it.
            if (geotechnicalPlanComponents.DefaultPointStyle == null)
            {
                geotechnicalPlanComponents.DefaultPointStyle = GetPlanPointFallbackValue();
            }

            return geotechnicalPlanComponents;
        }

        /// <summary>
        /// Supplies the location point and label style names from StyleManager, used when a group
        /// gives no names.
        /// </summary>
        internal static Tuple<string, string> GetPlanPointFallbackValue()
        {
            return new Tuple<string, string>(StyleManager.LocationPointStyle, StyleManager.LocationPointLabelStyle);
        }

        /// <summary>
        /// Stick styles for 3D Profiles.
        /// Returns the default stick style and the stick styles by data type.
        /// </summary>
        public static Stick3dComponent GetGeotechnicalStickComponents()
        {
            // Unlike the point path, Add is used below, so two styles in a group with the same
            // Type throw; the default style, whose Type is null, is read on its own and left out.
            var geotechnicalStickComponents = new Stick3dComponent();

            var styleGroupId = DocumentManager.GetStyleGroupId();

            if (styleGroupId != null)
            {
                var styleGroup = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyleGroup(styleGroupId.Value);
                if (styleGroup != null)
                {
                    var styleId = styleGroup.uui_DefaultStyle;

                    var style = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyle(styleId);

                    GeotechnicalStickStyle stickStyle = null;
                    // StickStyle3d is a nullable id. A null id, or an id for which GetStickStyle
                    // returns null, falls to GetStickFallbackValue, so DefaultStickStyle is always
                    // set once a group is found.
                    if (style.StickStyle3d != null)
                    {
                        stickStyle =
                            ServiceLocator.CPM.CivilStyles.GetStickStyle(style.StickStyle3d.Value);
                    }

                    if (stickStyle == null)
                    {
                        stickStyle = GetStickFallbackValue();
                    }

                    var stickStyles = new Dictionary<string, GeotechnicalStickStyle>();

                    var styles = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyles(styleGroup.Id, styleId);
                    // All stick styles are fetched once and then searched in memory for each
                    // geotechnical style. A style whose stick id matches none of them is left out,
                    // so Stick3dComponent.GetStickStyle returns the default for that Type.
                    var stickStylesList = ServiceLocator.CPM.CivilStyles.GetStickStyles();

                    foreach (var st in styles)
                    {
                        if (st.StickStyle3d != null)
                        {
                            var stick = stickStylesList.FirstOrDefault(x => x.Id.Equals(st.StickStyle3d.Value));

                            if (stick != null)
                            {
                                stickStyles.Add(st.Type, stick);
                            }
                        }
                    }

                    geotechnicalStickComponents.DefaultStickStyle = stickStyle;
                    geotechnicalStickComponents.StickStyles = stickStyles;
                }
            }

            // This is true only when no group id is set or the group is not found.
            if (geotechnicalStickComponents.DefaultStickStyle == null)
            {
                geotechnicalStickComponents.DefaultStickStyle = GetStickFallbackValue();
            }

            return geotechnicalStickComponents;
        }

        /// <summary>
        /// Builds a stick from settings alone, with a diameter of twice BoreholeStickRadius; a
        /// radius of 0.25 gives a Diameter of 0.5. Other members keep their initial values.
        /// </summary>
        public static GeotechnicalStickStyle GetStickFallbackValue()
        {
            return new GeotechnicalStickStyle
            {
                Diameter = Convert.ToDecimal(Manager.Settings.Settings.BoreholeStickRadius) * 2
            };
        }

        /// <summary>
        /// Strip styles for 2D Sections.
        /// Returns the default strip style and the strip styles by data type.
        /// </summary>
        public static Strip2dComponent GetGeotechnicalStripComponents()
        {
            // Uses the document's style group; the overload below accepts any group id.
            return GetGeotechnicalStripComponents(DocumentManager.GetStyleGroupId());
        }

        public static Strip2dComponent GetGeotechnicalStripComponents(Guid? styleGroupId)
        {
            var geotechnicalStripComponents = new Strip2dComponent();

            if (styleGroupId != null)
            {
                var styleGroup = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyleGroup(styleGroupId.Value);
                if (styleGroup != null)
                {
                    var style = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyle(styleGroup.uui_DefaultStyle);

                    GeotechnicalStripStyle stripStyle = null;

                    // No fallback is applied here. DefaultStripStyle stays null when the default
                    // style has no strip id or the id is not found, and the whole component keeps
                    // its constructor values when no group is found.
                    if (style.StripStyle2d != null)
                    {
                        stripStyle = ServiceLocator.CPM.CivilStyles.GetStripStyle<GeotechnicalStripStyle>(style.StripStyle2d.Value);
                    }

                    var stripStyles = new Dictionary<string, GeotechnicalStripStyle>();

                    var geotechnicalStyles = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyles(styleGroup.Id, styleGroup.uui_DefaultStyle);

                    // The strip styles are fetched once and searched by id for each geotechnical
                    // style, as in the stick path. Styles whose strip id is not in this list add
                    // no entry.
                    var stripStylesList = ServiceLocator.CPM.CivilStyles.GetStripStyles<GeotechnicalStripStyle>();

                    foreach (var geotechnicalStyle in geotechnicalStyles)
                    {
                        if (geotechnicalStyle.StripStyle2d != null)
                        {
                            var strip = stripStylesList.FirstOrDefault(x => x.Id.Equals(geotechnicalStyle.StripStyle2d.Value));

                            if (strip != null)
                            {
                                // Add throws on a repeated Type; the default style is not in the list.
                                stripStyles.Add(geotechnicalStyle.Type, strip);
                            }
                        }
                    }

                    geotechnicalStripComponents.DefaultStripStyle = stripStyle;
                    geotechnicalStripComponents.StripStyles = stripStyles;
                }
            }

            return geotechnicalStripComponents;
        }

        /// <summary>
        /// Strip styles for 2D Plan Sections.
        /// Returns the default plan strip style and the plan strip styles by data type.
        /// </summary>
        public static PlanStrip2dComponent GetGeotechnicalPlanStripComponents()
        {
            // Uses the document's style group; the overload below accepts any group id.
            return GetGeotechnicalPlanStripComponents(DocumentManager.GetStyleGroupId());
        }

        public static PlanStrip2dComponent GetGeotechnicalPlanStripComponents(Guid? styleGroupId)
        {
            var geotechnicalPlanStripComponents = new PlanStrip2dComponent();

            if (styleGroupId != null)
            {
                var styleGroup = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyleGroup(styleGroupId.Value);
                if (styleGroup != null)
                {
                    var style = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyle(styleGroup.uui_DefaultStyle);

                    GeotechnicalPlanStripStyle stripStyle = null;

                    // This follows the 2D strip builder but reads PlanStripStyle2d.
                    // DefaultPlanStripStyle likewise stays null without a matching plan strip
                    // style, because no fallback is applied here.
                    if (style.PlanStripStyle2d != null)
                    {
                        stripStyle = ServiceLocator.CPM.CivilStyles.GetStripStyle<GeotechnicalPlanStripStyle>(style.PlanStripStyle2d.Value);
                    }

                    var stripStyles = new Dictionary<string, GeotechnicalPlanStripStyle>();

                    var geotechnicalStyles = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyles(styleGroup.Id, styleGroup.uui_DefaultStyle);

                    var stripStylesList = ServiceLocator.CPM.CivilStyles.GetStripStyles<GeotechnicalPlanStripStyle>();
                    
                    foreach (var geotechnicalStyle in geotechnicalStyles)
                    {
                        if (geotechnicalStyle.PlanStripStyle2d != null)
                        {
                            var strip = stripStylesList.FirstOrDefault(x => x.Id.Equals(geotechnicalStyle.PlanStripStyle2d.Value));
                            
                            if (strip != null)
                            {
                                // Add throws if two listed styles share a Type, so each Type can
                                // carry only one plan strip style.
                                stripStyles.Add(geotechnicalStyle.Type, strip);
                            }
                        }
                    }

                    geotechnicalPlanStripComponents.DefaultPlanStripStyle = stripStyle;
                    geotechnicalPlanStripComponents.PlanStripStyles = stripStyles;
                }
            }

            return geotechnicalPlanStripComponents;
        }

        /// <summary>
        /// Fixed plan strip defaults: the header uses StyleManager's plan strip header label style
        /// name, both offsets are 15 and both scales are 100.
        /// </summary>
        public static GeotechnicalPlanStripStyle GetPlanStripFallbackValue()
        {
            return new GeotechnicalPlanStripStyle
            {
                HeaderStyleName = StyleManager.PlanStripHeaderPointLabelStyle,
                XOffset = 15,
                YOffset = 15,
                StripScale = 100,
                TextScale = 100
            };
        }
    }
}

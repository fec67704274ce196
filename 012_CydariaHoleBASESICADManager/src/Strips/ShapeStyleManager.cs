/*
 * Finds or creates Civil 3D shape styles in the active document and turns a style's hatch settings
 * into a model-space Hatch. Each lookup passes the style name through
 * Utilities.ReplaceInvalidChars with "_" before checking ShapeStyles, so lookup and creation use
 * the same name. A style that already exists is returned as it is, and only a missing style is
 * built by one of the private CreateShapeStyle overloads. Every object is opened through the
 * caller's Transaction, so new styles and hatches last only if that transaction is committed.
 */
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using System.Collections.Generic;
using Exception = System.Exception;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public static class ShapeStyleManager
    {
        /// <summary>
        /// Get-or-create: an existing style with this name is returned untouched, even when its
        /// pattern or colour differ from the arguments.
        /// </summary>
        public static ObjectId GetShapeStyle(string styleName, string pattern, short colourIndex, Transaction transaction)
        {
            styleName = Utilities.ReplaceInvalidChars(styleName, "_");
            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(styleName))
                return CivilApplication.ActiveDocument.Styles.ShapeStyles[styleName];
            return CreateShapeStyle(styleName, pattern, colourIndex, transaction);
        }

        /// <summary>
        /// Picks newStyleName if it exists; otherwise clones existingStyleName's hatch settings
        /// under the new name; otherwise builds a plain predefined style from pattern.
        /// </summary>
        public static ObjectId GetShapeStyleFromExisting(string existingStyleName, string newStyleName, string pattern, short colourIndex, Transaction transaction)
        {
            newStyleName = Utilities.ReplaceInvalidChars(newStyleName, "_");
            existingStyleName = Utilities.ReplaceInvalidChars(existingStyleName, "_");
            var theShapeStyle = ObjectId.Null;
            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(newStyleName))
            {
                theShapeStyle = CivilApplication.ActiveDocument.Styles.ShapeStyles[newStyleName];
            }
            else if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(existingStyleName))
            {
                var id = CivilApplication.ActiveDocument.Styles.ShapeStyles[existingStyleName];
                // Opened only for read, because its hatch scale, type and pattern are copied into
                // the new style.
                var existingStyle = transaction.GetObject(id, OpenMode.ForRead) as ShapeStyle;
                theShapeStyle = CivilApplication.ActiveDocument.Styles.ShapeStyles.Add(newStyleName);
                var newStyle = transaction.GetObject(theShapeStyle, OpenMode.ForWrite) as ShapeStyle;
                // The wireframe colour comes from colourIndex, not from the existing style, so
                // copies of one style can differ only by colour.
                newStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.WireframeData).Color = Color.FromColorIndex(ColorMethod.ByAci, colourIndex);
                newStyle.GetHatchDisplayStyleProfile().ScaleFactor = existingStyle.GetHatchDisplayStyleProfile().ScaleFactor;
                newStyle.GetHatchDisplayStyleProfile().HatchType = existingStyle.GetHatchDisplayStyleProfile().HatchType;
                newStyle.GetHatchDisplayStyleProfile().Pattern = existingStyle.GetHatchDisplayStyleProfile().Pattern;
            }
            else
            {
                theShapeStyle = CreateShapeStyle(newStyleName, pattern, colourIndex, transaction);
            }
            return theShapeStyle;
        }

        /// <summary>
        /// Builds a Hatch from the style's hatch profile and wireframe colour and appends it to
        /// model space of DocumentManager.Database. The hatch is returned with no boundary loops,
        /// and it is already registered with the transaction.
        /// </summary>
        public static Hatch GetHatchFromStyle(ObjectId objectId, Transaction transaction)
        {
            var shapeStyle = transaction.GetObject(objectId, OpenMode.ForRead) as ShapeStyle;
            var blockSpace = SymbolUtilityServices.GetBlockModelSpaceId(DocumentManager.Database);
            // Model space is opened for write because the new hatch is appended to it.
            var blockSpaceObj = transaction.GetObject(blockSpace, OpenMode.ForWrite) as BlockTableRecord;
            var hatchStyleProfile = shapeStyle.GetHatchDisplayStyleProfile();
            var newHatch = new Hatch();
            newHatch.SetDatabaseDefaults();
            // The normal is fixed to +Z and the elevation to 0, so the hatch lies flat in the
            // world XY plane.
            newHatch.Normal = new Autodesk.AutoCAD.Geometry.Vector3d(0, 0, 1);
            newHatch.Elevation = 0;
            newHatch.PatternScale = hatchStyleProfile.ScaleFactor;
            newHatch.HatchObjectType = HatchObjectType.HatchObject;
            newHatch.Color = shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.WireframeData).Color;
            // The pattern type follows the hatch type the style records; solid and predefined styles use PreDefined.
            newHatch.SetHatchPattern(
                hatchStyleProfile.HatchType == HatchType.CustomDefined ? HatchPatternType.CustomDefined :
                hatchStyleProfile.HatchType == HatchType.UserDefined ? HatchPatternType.UserDefined :
                HatchPatternType.PreDefined, hatchStyleProfile.Pattern);
            blockSpaceObj.AppendEntity(newHatch);
            // The new hatch must be appended to the block record before it is added to the
            // transaction.
            transaction.AddNewlyCreatedDBObject(newHatch, true);
            return newHatch;
        }

        internal static ObjectId GetShapeStyleFromGeotechnicalHatchLayer(string prefixedValue, GeotechnicalHatchLayer layer, HashSet<string> existingHatches, Transaction transaction)
        {
            // The style name comes from the layer and the prefixed value, then has its invalid
            // characters replaced in the same way as the other lookups.
            var styleName = layer.GetName(prefixedValue);
            styleName = Utilities.ReplaceInvalidChars(styleName, "_");
            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(styleName))
                return CivilApplication.ActiveDocument.Styles.ShapeStyles[styleName];
            return CreateShapeStyle(styleName, layer, existingHatches, transaction);
        }

        /// <summary>
        /// Builds a style from a geotechnical layer's colour, scale and angle, and falls back to
        /// solid fill when the layer's hatch is not in existingHatches.
        /// </summary>
        private static ObjectId CreateShapeStyle(string styleName, GeotechnicalHatchLayer layer, HashSet<string> existingHatches, Transaction transaction)
        {
            var newObjectId = CivilApplication.ActiveDocument.Styles.ShapeStyles.Add(styleName);
            var newStyle = transaction.GetObject(newObjectId, OpenMode.ForWrite) as ShapeStyle;
            newStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.WireframeData).Color = layer.Colour;
            newStyle.GetHatchDisplayStyleProfile().ScaleFactor = layer.Scale;
            // The layer holds its angle in degrees, and the style profile takes radians, so 90
            // becomes about 1.5708.
            newStyle.GetHatchDisplayStyleProfile().Angle = DegreesAndRadians.DegreesToRadians(layer.Angle);
            var hatchType = HatchType.SolidFill;
            var hatchName = layer.HatchName;
            // The lookup uses the upper-cased name, so existingHatches must hold upper-case names.
            // For example, "Sand" matches only if the set contains "SAND"; otherwise the pattern
            // becomes SOLID.
            if (!existingHatches.Contains(hatchName.ToUpper()))
            {
                hatchName = "SOLID";
            }
            // Only patterns other than SOLID map the layer's HatchPatternType onto the style's
            // HatchType; SOLID keeps SolidFill.
            if (hatchName != "SOLID")
            {
                switch (layer.HatchType)
                {
                    case HatchPatternType.PreDefined:
                        hatchType = HatchType.PreDefined;
                        break;
                    case HatchPatternType.CustomDefined:
                        hatchType = HatchType.CustomDefined;
                        break;
                    case HatchPatternType.UserDefined:
                        hatchType = HatchType.UserDefined;
                        break;
                    default:
                        hatchType = HatchType.SolidFill;
                        break;
                }
            }
            newStyle.GetHatchDisplayStyleProfile().HatchType = hatchType;
            newStyle.GetHatchDisplayStyleProfile().Pattern = hatchName;
            return newObjectId;
        }

        /// <summary>
        /// Fixes the scale at 1 and the type at PreDefined, so pattern must name a predefined hatch
        /// pattern.
        /// </summary>
        private static ObjectId CreateShapeStyle(string styleName, string pattern, short colourIndex, Transaction transaction)
        {
            var newObjectId = CivilApplication.ActiveDocument.Styles.ShapeStyles.Add(styleName);
            var newStyle = transaction.GetObject(newObjectId, OpenMode.ForWrite) as ShapeStyle;
            newStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.WireframeData).Color = Color.FromColorIndex(ColorMethod.ByAci, colourIndex);
            newStyle.GetHatchDisplayStyleProfile().ScaleFactor = 1;
            newStyle.GetHatchDisplayStyleProfile().HatchType = HatchType.PreDefined;
            newStyle.GetHatchDisplayStyleProfile().Pattern = pattern;
            return newObjectId;
        }
    }
}

using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public static class ShapeStyleManager
    {
        public const string EDIT = "_Edit";

        /// <summary>
        /// This will create a hatch shape style with the specified style name (replacing any invalid chars with underscore).
        /// If a shape style with the specified style name already exists (after replacing any invalid chars with underscore) then this will 
        /// be returned instead.
        /// </summary>
        /// <param name="styleName">the shape style name</param>
        /// <param name="pattern">the hatch pattern (min 1 char)</param>
        /// <param name="colourIndex">the 1-256 colour index</param>
        /// <param name="transaction">the transaction for multi-threaded version</param>
        /// <returns></returns>
        public static ObjectId GetShapeStyle(string styleName, string pattern, short colourIndex, Transaction transaction)
        {
            // Lookup and creation both use the cleaned name, so a second call with the same raw
            // name finds the style made by the first.
            styleName = Utilities.ReplaceInvalidChars(styleName, "_");
            ObjectId shapeStyleId;
            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(styleName))
            {
                shapeStyleId = CivilApplication.ActiveDocument.Styles.ShapeStyles[styleName];
            }
            else
            {
                shapeStyleId = CreateShapeStyle(styleName, pattern, colourIndex, transaction);

            }
            return shapeStyleId;
        }

        /// <summary>
        /// This will create a hatch shape style with the specified style name (replacing any invalid chars with underscore)  reusing settings from the existing style.
        /// If a shape style with the specified style name already exists (after replacing any invalid chars with underscore) then this will 
        /// be returned instead.
        /// </summary>
        /// <param name="existingStyleName">shape style name of an existing</param>
        /// <param name="newStyleName">the new shape style name</param>
        /// <param name="pattern">the hatch pattern (min 1 char)</param>
        /// <param name="colourIndex">the 1-256 colour index</param>
        /// <param name="transaction">the transaction for multi-threaded version</param>
        /// <returns></returns>
        public static ObjectId GetShapeStyleFromExisting(string existingStyleName, string newStyleName, string pattern, short colourIndex, Transaction transaction)
        {
            newStyleName = Utilities.ReplaceInvalidChars(newStyleName, "_");
            existingStyleName = Utilities.ReplaceInvalidChars(existingStyleName, "_");
            ObjectId shapeStyleId = ObjectId.Null;
            // An existing style under the new name wins, even if its pattern or colour differ from
            // the arguments.
            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(newStyleName))
            {
                shapeStyleId = CivilApplication.ActiveDocument.Styles.ShapeStyles[newStyleName];
            }
            else if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(existingStyleName))
            {
                //copy the existing style as a sibling of the existing style
                var existingStyleId = CivilApplication.ActiveDocument.Styles.ShapeStyles[existingStyleName];
                // Only scale, hatch type and pattern are copied from the existing style; the
                // colour comes from colourIndex instead.
                var shapeStyle = transaction.GetObject(existingStyleId, OpenMode.ForRead) as ShapeStyle;

                shapeStyleId = CivilApplication.ActiveDocument.Styles.ShapeStyles.Add(newStyleName);
                var newStyle = transaction.GetObject(shapeStyleId, OpenMode.ForWrite) as ShapeStyle;

                //set to specified colour
                newStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Color = Color.FromColorIndex(ColorMethod.ByAci, colourIndex);

                //copy shape settings from the existing style
                newStyle.GetHatchDisplayStyleProfile().ScaleFactor = shapeStyle.GetHatchDisplayStyleProfile().ScaleFactor;
                newStyle.GetHatchDisplayStyleProfile().HatchType = shapeStyle.GetHatchDisplayStyleProfile().HatchType;
                newStyle.GetHatchDisplayStyleProfile().Pattern = shapeStyle.GetHatchDisplayStyleProfile().Pattern;
            }
            else
            {
                //just create the new style
                shapeStyleId = CreateShapeStyle(newStyleName, pattern, colourIndex, transaction);

            }
            return shapeStyleId;
        }

        /// <summary>
        /// This will add a <see cref="Hatch"/> <see cref="Entity"/> to the model space for the specified <see cref="ShapeStyle"/>.  
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static Hatch GetHatchFromStyle(ObjectId objectId, Transaction transaction)
        {
            var shapeStyle = transaction.GetObject(objectId, OpenMode.ForRead) as ShapeStyle;

            var modelSpaceObj = SymbolUtilityServices.GetBlockModelSpaceId(DocumentManager.Database);
            var modelSpace = transaction.GetObject(modelSpaceObj, OpenMode.ForWrite) as BlockTableRecord;

            var hatchProfile = shapeStyle.GetHatchDisplayStyleProfile();
            var hatch = new Hatch();
            hatch.SetDatabaseDefaults();
            // The hatch lies flat in the world XY plane at zero elevation.
            hatch.Normal = new Vector3d(0.0, 0.0, 1.0);
            hatch.Elevation = 0.0;
            hatch.PatternScale = hatchProfile.ScaleFactor;
            hatch.HatchObjectType = HatchObjectType.HatchObject;

            hatch.Color = shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Color;

            // The pattern type follows the style's hatch type; solid and predefined both map to predefined.
            var patternType = hatchProfile.HatchType == HatchType.CustomDefined ? HatchPatternType.CustomDefined
                : hatchProfile.HatchType == HatchType.UserDefined ? HatchPatternType.UserDefined
                : HatchPatternType.PreDefined;
            hatch.SetHatchPattern(patternType, hatchProfile.Pattern);
            modelSpace.AppendEntity(hatch);
            transaction.AddNewlyCreatedDBObject(hatch, true);

            return hatch;
        }

        /// <summary>
        /// Will get or create the hatch style from the geotechnical layer.  If the style 
        /// has already been created it will not be created twice.
        /// </summary>
        /// <param name="prefixedValue">the layer name prefix and/or suffix defined in the <see cref="LayerNamingSettings"/></param>
        /// <param name="hatchName">the layer name prefix and/or suffix defined in the <see cref="LayerNamingSettings"/></param>
        /// <param name="layer">the layer to replicate</param>
        /// <param name="existingHatches">the figures array containing the existing hatches, used in determination whether to use pattern or solid</param>
        /// <param name="transaction">the transaction for multi-threaded version</param>
        /// <returns></returns>
        internal static ObjectId GetShapeStyleFromGeotechnicalHatchLayer(string prefixedValue, string hatchName, GeotechnicalHatchLayer layer, HashSet<string> existingHatches,  Transaction transaction)
        {
            // The name encodes the layer's look, so a matching style already in the drawing is
            // reused and no layer is ensured.
            var styleName = layer.GetName(prefixedValue);
            styleName = Utilities.ReplaceInvalidChars(styleName, "_");

            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(styleName))
            {
                return CivilApplication.ActiveDocument.Styles.ShapeStyles[styleName];
            }

            string layerName = null;
            bool isRefinedByHatch = false;

            var layerNamingSettings = DocumentManager.GetLayerNamingSettings();
            if (layerNamingSettings != null && layerNamingSettings.IsSet)
            {
                isRefinedByHatch = layerNamingSettings.IsRefinedByHatch;
                // The hatch layer is only resolved and ensured when layer naming settings are set;
                // otherwise layerName stays null and the style gets the colour directly.
                layerName = layerNamingSettings.GetValidProfileViewHatchLayerName(hatchName, layer.HatchName);
                Layer.Ensure(layerName, layer.Colour, 0);
            }

            return CreateShapeStyle(styleName, layer, layerName, isRefinedByHatch, existingHatches,  transaction);
        }

        public static ObjectId GetShapeStyleFromSource(ShapeStyle source, Transparency transparency, AcadTransaction transaction)
        {
            // Editable variants are named by appending "_Edit" to the source style name.
            var styleToCreate = source.Name + EDIT;
            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(styleToCreate))
            {
                var styleId = CivilApplication.ActiveDocument.Styles.ShapeStyles[styleToCreate];
                var tgtStyle = transaction.GetObject(styleId, OpenMode.ForWrite) as ShapeStyle;
                var existingLayerName = tgtStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Layer;
                // When the variant exists, only the transparency of its current layer is updated;
                // the style itself is left as is.
                Layer.SetTransparency(existingLayerName, transparency, transaction);
                return styleId;
            }

            string layerName = null;

            var layerNamingSettings = DocumentManager.GetLayerNamingSettings();
            if (layerNamingSettings != null && layerNamingSettings.IsSet)
            {
                layerName = source.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Layer;
                var colourIndex = Layer.GetLayerColour(layerName);
                layerName = layerName + EDIT;
                // The variant layer keeps the source layer's colour but takes the requested
                // transparency.
                Layer.Ensure(layerName, colourIndex, transparency.Alpha);
            }

            return CopyShapeStyle(styleToCreate, source, layerName, transaction);
        }

        public static string GetLayerNameFromShapeStyle(ObjectId shapeStyleId, AcadTransaction transaction)
        {
            string layerName = null;
            if (CivilApplication.ActiveDocument.Styles.ShapeStyles.Contains(shapeStyleId))
            {
                var shapeStyle = transaction.GetObject(shapeStyleId, OpenMode.ForRead) as ShapeStyle;
                layerName = shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Layer;
            }
            return layerName;
        }

        private static ObjectId CopyShapeStyle(string styleName, ShapeStyle source, string layerName, AcadTransaction transaction)
        {
            // The copy is a sibling of the source and keeps all its settings; only the layer is
            // changed when a name is given.
            var id = source.CopyAsSibling(styleName);

            var target = transaction.GetObject(id, OpenMode.ForWrite) as ShapeStyle;

            //set layer name
            if (!string.IsNullOrWhiteSpace(layerName))
            {
                target.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Layer = layerName;
            }
            return id;
        }

        private static ObjectId CreateShapeStyle(string styleName, GeotechnicalHatchLayer layer, string layerName, bool splitLayerByHatches, HashSet<string> existingHatches, Transaction transaction)
        {
            var shapeStyleId = CivilApplication.ActiveDocument.Styles.ShapeStyles.Add(styleName);
            var shapeStyle = transaction.GetObject(shapeStyleId, OpenMode.ForWrite) as ShapeStyle;

            if (string.IsNullOrWhiteSpace(layerName))
            {
                shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Color = layer.Colour;
            }
            else
            {
                shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Layer = layerName;
                // With layers split by hatch the layer carries the colour, so the style uses
                // ByLayer; otherwise the layer colour is set on the style.
                if (splitLayerByHatches)
                {
                    shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
                }
                else
                {
                    shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Color = layer.Colour;
                }
            }

            // The stored layer scale is multiplied by the document-wide hatch scaling factor.
            shapeStyle.GetHatchDisplayStyleProfile().ScaleFactor = layer.Scale * DocumentManager.HatchScalingFactor;
            // Layer angles are held in degrees while the style profile takes radians.
            shapeStyle.GetHatchDisplayStyleProfile().Angle = DegreesAndRadians.DegreesToRadians(layer.Angle);

            var patternType = HatchType.Solid;

            var hatchName = layer.HatchName;
            // Pattern names missing from the drawing's known hatches fall back to solid fill; the
            // lookup uses upper case, so the set must hold upper-case names.
            if (!existingHatches.Contains(hatchName.ToUpper()))
            {
                hatchName = "SOLID";
            }

            // Solid, whether requested or from the fallback, skips the type mapping and stays
            // HatchType.Solid.
            if (hatchName != "SOLID")
            {
                switch (layer.HatchType)
                {
                    case HatchPatternType.PreDefined:
                        patternType = HatchType.PreDefined;
                        break;
                    case HatchPatternType.CustomDefined:
                        patternType = HatchType.CustomDefined;
                        break;
                    case HatchPatternType.UserDefined:
                        patternType = HatchType.UserDefined;
                        break;
                    default:
                        patternType = HatchType.Solid;
                        break;
                }
            }


            shapeStyle.GetHatchDisplayStyleProfile().HatchType = patternType; //hatch
            shapeStyle.GetHatchDisplayStyleProfile().Pattern = hatchName;
            return shapeStyleId;
        }

        /// <summary>
        /// This will create a hatch shape style with the specified style name.
        /// </summary>
        /// <param name="styleName">the shape style name</param>
        /// <param name="pattern">the hatch pattern (min 1 char)</param>
        /// <param name="colourIndex">the 1-256 colour index</param>
        /// <param name="transaction">the transaction for multi-threaded version</param>
        /// <returns></returns>
        private static ObjectId CreateShapeStyle(string styleName, string pattern, short colourIndex, Transaction transaction)
        {
            var shapeStyleId = CivilApplication.ActiveDocument.Styles.ShapeStyles.Add(styleName);
            var shapeStyle = transaction.GetObject(shapeStyleId, OpenMode.ForWrite) as ShapeStyle;

            shapeStyle.GetDisplayStyleProfile(ShapeDisplayStyleType.Hatch).Color = Color.FromColorIndex(ColorMethod.ByAci, colourIndex);
            // New styles start at scale 1 with a predefined pattern; an empty pattern name is not
            // checked here.
            shapeStyle.GetHatchDisplayStyleProfile().ScaleFactor = 1;
            shapeStyle.GetHatchDisplayStyleProfile().HatchType = HatchType.PreDefined;
            shapeStyle.GetHatchDisplayStyleProfile().Pattern = pattern;
            return shapeStyleId;
        }
    }
}

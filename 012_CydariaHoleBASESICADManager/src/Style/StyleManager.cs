using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    /// <summary>
    /// A class for managing all the styles within the CAD application
    /// </summary>
    public static partial class StyleManager
    {
        #region Constants

        /// <summary>
        /// The name of the BGS surface style
        /// </summary>
        private static string _bgsSurfaceStyle = "CYTEZA_BGS_Surface";

        /// <summary>
        /// The name of the Geotechnical surface style
        /// </summary>
        private static string _geotechnicalSurfaceStyle = "CYTEZA_Geotechnical Surface";

        /// <summary>
        /// The name of the Geotechnical point style
        /// </summary>
        private static string _geotechnicalPointStyle = "CYTEZA_Geotechnical Point";

        /// <summary>
        /// The name of the Geotechnical label style
        /// </summary>
        private static string _geotechnicalPointLabelStyle = null;

        /// <summary>
        /// The name of the location point style
        /// </summary>
        private static string _locationPointStyle = "CYTEZA_Location";

        /// <summary>
        /// The name of the location point label style
        /// </summary>
        private static string _locationPointLabelStyle = "CYTEZA_Location";

        /// <summary>
        /// The name of the strip header point label style
        /// </summary>
        private static string _stripHeaderPointLabelStyle = "CYTEZA_Strip_Header";

        /// <summary>
        /// The name of the plan strip header point label style
        /// </summary>
        private static string _planStripHeaderPointLabelStyle = "CYTEZA_Plan_Strip_Header";

        /// <summary>
        /// The name of the Interpretation profile style in 'standard' style
        /// </summary>
        public const string INTERPRETATION_STANDARD_PROFILE_STYLE = "CYTEZA_Interpretation_Standard";

        /// <summary>
        /// The name of the Interpretation profile style in 'edit' style
        /// </summary>
        public const string INTERPRETATION_EDIT_PROFILE_STYLE = "CYTEZA_Interpretation_Edit";

        /// <summary>
        /// The name of the layer in which the blocks for boreholes in plan view are drawn
        /// </summary>
        public const string BLOCKS_LAYER = "Plan_View_Location_Blocks";

        /// <summary>
        /// The colour of the layer in which the blocks for boreholes in plan view are drawn
        /// </summary>
        public const int BLOCKS_LAYER_COLOUR = 150;

        #endregion Constants

        #region Properties

        /// <summary>
        /// Gets the location point style name
        /// </summary>
        public static string LocationPointStyle
        {
            get { return _locationPointStyle; }
        }

        /// <summary>
        /// The location point label style name
        /// </summary>
        public static string LocationPointLabelStyle
        {
            get { return _locationPointLabelStyle; }
        }

        /// <summary>
        /// The plan view strip header point label style name
        /// </summary>
        public static string PlanStripHeaderPointLabelStyle
        {
            get { return _planStripHeaderPointLabelStyle; }
        }
        #endregion Properties
        #region Public Methods

        /// <summary>
        /// Gets the BGS Surface Style ID
        /// </summary>
        public static ObjectId GetBGSSurfaceStyle()
        {
            ObjectId result = ObjectId.Null;
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            // Existing styles are matched by exact name and returned unchanged, so edits users
            // make to them in a drawing survive later runs.
            if (doc.Styles.SurfaceStyles.Contains(_bgsSurfaceStyle))
            {
                result = doc.Styles.SurfaceStyles[_bgsSurfaceStyle];
            }
            else
            {
                result = CreateBGSSurfaceStyle(_bgsSurfaceStyle);
            }

            return result;
        }

        /// <summary>
        /// Gets the Geotechnical Surface style ID
        /// </summary>
        public static ObjectId GetGeotechnicalSurfaceStyle()
        {
            ObjectId result = ObjectId.Null;

            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.SurfaceStyles.Contains(_geotechnicalSurfaceStyle))
            {
                result = doc.Styles.SurfaceStyles[_geotechnicalSurfaceStyle];
            }
            else
            {
                result = CreateGeotechnicalSurfaceStyle(_geotechnicalSurfaceStyle);
            }

            return result;
        }

        /// <summary>
        /// Gets the Geotechnical point style ID
        /// </summary>
        public static ObjectId GetGeotechnicalPointStyle()
        {
            ObjectId result = ObjectId.Null;
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.PointStyles.Contains(_geotechnicalPointStyle))
            {
                result = doc.Styles.PointStyles[_geotechnicalPointStyle];
            }
            else
            {
                result = CreateGeotechnicalPointStyle(_geotechnicalPointStyle);
            }

            return result;
        }

        /// <summary>
        /// Gets a point style using the name
        /// </summary>
        /// <param name="name">The name of the point style</param>
        /// <returns>The point style Id or Null if not found</returns>
        public static ObjectId GetPointStyle(string name)
        {
            ObjectId result = ObjectId.Null;
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            // Unlike the Get methods that create what is missing, this lookup returns
            // ObjectId.Null when no style of that name exists; callers must check for it.
            if (doc.Styles.PointStyles.Contains(name))
            {
                result = doc.Styles.PointStyles[name];
            }

            return result;
        }

        /// <summary>
        /// Gets an existing point label style using the name
        /// </summary>
        /// <param name="name">The name of the point label style</param>
        /// <returns>The point label style id or null if not found</returns>
        public static ObjectId GetPointLabelStyle(string name)
        {
            ObjectId result = ObjectId.Null;
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            // Returns ObjectId.Null when the label style is missing; nothing is created.
            if (doc.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(name))
            {
                result = doc.Styles.LabelStyles.PointLabelStyles.LabelStyles[name];
            }

            return result;
        }

        /// <summary>
        /// Gets the Geotechnical Point label style using the group name
        /// </summary>
        /// <param name="groupName">The name of the geotechnical group</param>
        /// <param name="udps">The UDPs to use for the style</param>
        /// <returns>The geotechnical point label style id</returns>
        public static ObjectId GetGeotechnicalPointLabelStyle(string groupName, UDP[] udps)
        {
            // prefix the labelstyle name with the group name
            var baseName = Settings.Settings.GetNameWithPrefix(groupName);
            // The loop appends an increasing suffix until the name is free, so each call always
            // creates a new style and never reuses one: with "X" and "X_1" present, the new style
            // is "X_2".
            var name = baseName;
            var count = 0;
            while (CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(name))
            {
                count++;
                name = $"{baseName}_{count}";
            }

            // The udps array is passed through as given; a null or empty array still yields a
            // style, just one with no text components.
            return CreatePointLabelStyle(name, udps);
        }

        /// <summary>
        /// Gets the Point label style used for the master borehole point
        /// </summary>
        public static ObjectId GetMasterPointLabelStyle()
        {
            ObjectId result = ObjectId.Null;

            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(_locationPointLabelStyle))
            {
                result = doc.Styles.LabelStyles.PointLabelStyles.LabelStyles[_locationPointLabelStyle];
            }
            else
            {
                result = CreateLocationLabelStyle(_locationPointLabelStyle);
            }

            return result;
        }

        /// <summary>
        /// Gets the point style used for the master borehole point
        /// </summary>
        public static ObjectId GetMasterPointStyle()
        {
            ObjectId result = ObjectId.Null;

            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.PointStyles.Contains(_locationPointStyle))
            {
                result = doc.Styles.PointStyles[_locationPointStyle];
            }
            else
            {
                double scale = Settings.Settings.ImportedBoreholeBlockScaleFactor;
                // The default scale is the imported-block factor; it switches to the borehole
                // factor only when CreateLocationTypeBlock returns true, so which factor the style
                // gets depends on that call's result.
                if (Common.Block.CreateLocationTypeBlock(Settings.Settings.DefaultLocationBlockInPlanView))
                {
                    scale = Settings.Settings.BoreholeBlockScaleFactor;
                }
                result = CreateLocationPointStyle(_locationPointStyle, Settings.Settings.DefaultLocationBlockInPlanView, scale);
            }

            return result;
        }

        /// <summary>
        /// Gets the master point style
        /// </summary>
        /// <param name="name">The style name</param>
        /// <returns>The point style id</returns>
        /// <remarks>This point style is used for a 'master' point</remarks>
        public static ObjectId GetMasterPointStyle(string name)
        {
            ObjectId result = ObjectId.Null;

            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.PointStyles.Contains(name))
            {
                result = doc.Styles.PointStyles[name];
            }
            else
            {
                // The style name is reused as the block symbol name, so a block with that name is
                // expected to exist in the drawing; this overload never creates one.
                result = CreateLocationPointStyle(name, name, Settings.Settings.ImportedBoreholeBlockScaleFactor);
            }

            return result;
        }

        /// <summary>
        /// Resturns the profile styleId for the given profile name, if the given profile style doesnt exist it returns ObjectId.Null
        /// </summary>
        public static ObjectId GetExistingProfileStyleId(string profileName)
        {
            // A default ObjectId is the same as ObjectId.Null, so callers test for it in the same
            // way as with the other lookups.
            ObjectId result = new ObjectId();
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.ProfileStyles.Contains(profileName))
            {
                result = doc.Styles.ProfileStyles[profileName];
            }

            return result;
        }

        /// <summary>
        /// Gets a profile style which will be used when modelling a profile
        /// </summary>
        /// <returns>The modelled profile style id</returns>
        public static ObjectId GetModelledProfileStyle(ObjectId sourceProfileStyle)
        {
            ObjectId result = new ObjectId();
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            // The source style is used only the first time, when the modelling style is missing;
            // after that the existing style is returned whatever source is passed.
            if (doc.Styles.ProfileStyles.Contains(MODELLING_PROFILE_STYLE))
            {
                result = doc.Styles.ProfileStyles[MODELLING_PROFILE_STYLE];
            }
            else
            {
                result = CreateModelledProfileStyle(MODELLING_PROFILE_STYLE, sourceProfileStyle);
            }

            return result;
        }

        /// <summary>
        /// Gets the strip header label style Id
        /// </summary>
        internal static ObjectId GetStripHeaderPointLabelStyle()
        {
            ObjectId stripHeaderPointLabelStyleId = ObjectId.Null;
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(_stripHeaderPointLabelStyle))
            {
                stripHeaderPointLabelStyleId = doc.Styles.LabelStyles.PointLabelStyles.LabelStyles[_stripHeaderPointLabelStyle];
            }
            else
            {
                stripHeaderPointLabelStyleId = StyleManager.CreateStripHeaderLabelStyle(_stripHeaderPointLabelStyle);
            }

            return stripHeaderPointLabelStyleId;
        }

        internal static ObjectId GetStripHeaderPointLabelStyle(string styleName)
        {
            ObjectId stripHeaderPointLabelStyleId = ObjectId.Null;
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            // Returns ObjectId.Null when the named style is missing; unlike the parameterless
            // overload, it never creates the strip header style.
            if (doc.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(styleName))
            {
                stripHeaderPointLabelStyleId = doc.Styles.LabelStyles.PointLabelStyles.LabelStyles[styleName];
            }

            return stripHeaderPointLabelStyleId;
        }

        /// <summary>
        /// Gets the plan strip header label style Id
        /// </summary>
        internal static ObjectId GetPlanStripHeaderPointLabelStyle()
        {
            ObjectId planStripHeaderPointLabelStyleId = ObjectId.Null;
            CivilDocument doc = CivilDocument.GetCivilDocument(DocumentManager.Database);
            if (doc.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(_planStripHeaderPointLabelStyle))
            {
                planStripHeaderPointLabelStyleId = doc.Styles.LabelStyles.PointLabelStyles.LabelStyles[_planStripHeaderPointLabelStyle];
            }
            else
            {
                planStripHeaderPointLabelStyleId = StyleManager.CreatePlanStripHeaderLabelStyle(_planStripHeaderPointLabelStyle);
            }

            return planStripHeaderPointLabelStyleId;
        }

        internal static double GetProfileViewStylesVerticalExaggeration(ProfileView profileView, AcadTransaction transaction)
        {
            // The cast to ProfileViewStyle throws if the view's style id opens as anything else;
            // the caller's transaction has to be active and is left open.
            return ((ProfileViewStyle)transaction.GetObject(profileView.StyleId, OpenMode.ForRead)).GraphStyle.VerticalExaggeration;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The name of the profile style for profiles which have been modelled
        /// </summary>
        private const string MODELLING_PROFILE_STYLE = "CYTEZA_Modelling_Style";

        /// <summary>
        /// Creates the modelled profile style using the specified profile style as it's source
        /// </summary>
        private static ObjectId CreateModelledProfileStyle(string profileName, ObjectId sourceProfileStyleId)
        {
            ObjectId profileStyleId = new ObjectId();
            // A NestedAcadTransaction is used here with no explicit commit; whether the write to
            // the copied style is kept depends on how that type ends the transaction.
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                // The as-cast gives null when the id is not a profile style, and the next call on
                // it then throws; callers should pass a valid profile style id.
                ProfileStyle profileStyle = transaction.GetObject(sourceProfileStyleId, OpenMode.ForRead) as ProfileStyle;
                string lineName = "FENCELINE2";

                ObjectId lineType = StyleManager.GetLineType(lineName);
                // The copy is a sibling of the source style, so it inherits all of the source's
                // display settings; only the profile line's linetype is changed afterwards.
                profileStyleId = profileStyle.CopyAsSibling(profileName);

                ProfileStyle newProfileStyle = transaction.GetObject(profileStyleId, OpenMode.ForWrite) as ProfileStyle;
                DisplayStyle profileDisplayStyleProfile = newProfileStyle.GetDisplayStyleProfile(ProfileDisplayStyleProfileType.Line);
                // The linetype is changed only when FENCELINE2 is already loaded in the working
                // database; otherwise the copied style keeps the source's linetype and nothing is
                // reported.
                if (lineType != ObjectId.Null)
                {
                    profileDisplayStyleProfile.Linetype = lineName;
                }
            }

            return profileStyleId;
        }

        private static ObjectId GetLineType(string lineName)
        {
            ObjectId result = ObjectId.Null;
            using (AcadTransaction trans = new NestedAcadTransaction())
            {
                // Reads from HostApplicationServices.WorkingDatabase rather than
                // DocumentManager.Database, so the result only matches the style's database when
                // the two refer to the same drawing.
                LinetypeTable lineTypeTable = trans.GetObject(HostApplicationServices.WorkingDatabase.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;
                if (lineTypeTable.Has(lineName))
                {
                    result = lineTypeTable[lineName];
                }
            }

            return result;
        }

        /// <summary>
        /// Create a new label style for borehole location points
        /// </summary>
        /// <param name="styleName">The name of the new style</param>
        private static ObjectId CreateLocationLabelStyle(string styleName)
        {
            // copy the default label style settings
            Autodesk.Civil.DatabaseServices.Styles.LabelStyleDefault.DefaultComponents defaultLabel = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.DefaultLabelStyle.Components;
            Autodesk.Civil.DatabaseServices.Styles.LabelStyleDefault.DefaultDraggedStateComponents defaultDraggedLabel = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.DefaultLabelStyle.DraggedStateComponents;

            ObjectId labelStyleId = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.PointLabelStyles.LabelStyles.Add(styleName);

            using (Transaction labelStyleTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.LabelStyle pointLabelStyle = labelStyleTransaction.GetObject(labelStyleId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;

                // remove all default label style components
                foreach (ObjectId componentId in pointLabelStyle.GetComponents(Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text))
                {
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent existingComponent = labelStyleTransaction.GetObject(componentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                    // Components are removed by name while the component ids are enumerated; this
                    // relies on GetComponents returning a collection that removal does not change.
                    pointLabelStyle.RemoveComponent(existingComponent.Name);
                }

                // Add a new component for the 'labelText'
                ObjectId textComponentId = pointLabelStyle.AddComponent("LocationId", Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text);
                Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent textComponent = labelStyleTransaction.GetObject(textComponentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                textComponent.General.AnchorLocation.Value = AnchorPointType.AutoMatic;
                // The <[Name(CP)]> tag refers to a property named LocationId with the CP format
                // flag; the property has to exist on the labelled points for text to show.
                textComponent.Text.Contents.Value = "<[LocationId(CP)]>";
                // Text heights are set only when the drawing's default label text height is not
                // locked; a failed set is logged and the default height stays, so style creation
                // still finishes.
                SetTextHeight(0.006, defaultLabel, ref textComponent);
                // The dragged-state height is checked against the default dragged-state lock,
                // which is separate from the normal text-height lock used on the line above.
                SetTextHeight(0.006, defaultDraggedLabel, ref pointLabelStyle);
                textComponent.Text.Attachment.Value = Autodesk.Civil.LabelTextAttachmentType.BottomLeft;

                labelStyleTransaction.Commit();
            }

            return labelStyleId;
        }

        /// <summary>
        /// Create a new label style using the HoleBASE veriables
        /// </summary>
        /// <param name="styleName">The name of the new style</param>
        /// <param name="udps">The UDPs to use</param>
        private static ObjectId CreatePointLabelStyle(string styleName, UDP[] udps)
        {
            ObjectId labelStyleId = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.PointLabelStyles.LabelStyles.Add(styleName);

            using (Transaction labelStyleTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.LabelStyle pointLabelStyle = labelStyleTransaction.GetObject(labelStyleId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;

                // remove all default label style components
                foreach (ObjectId componentId in pointLabelStyle.GetComponents(Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text))
                {
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent textComponent = labelStyleTransaction.GetObject(componentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                    pointLabelStyle.RemoveComponent(textComponent.Name);
                }

                // A null or empty udps array leaves the style without any text components, so
                // labels using it show no text.
                if (udps != null && udps.Length > 0)
                {
                    // Add a new component for the 'labelText'
                    ObjectId textComponentId = pointLabelStyle.AddComponent(styleName, Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text);
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent textComponent = labelStyleTransaction.GetObject(textComponentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                    textComponent.General.AnchorLocation.Value = AnchorPointType.AutoMatic;

                    string[] udpTags = new string[udps.Length];
                    for (int i = 0; i < udps.Length; i++)
                    {
                        // Each UDP becomes a property tag, for example a UDP named Depth gives
                        // <[Depth(CP)]>; the tags are joined with newlines so each value sits on
                        // its own line.
                        udpTags[i] = string.Format("<[{0}(CP)]>", udps[i].Name);
                    }

                    textComponent.Text.Contents.Value = string.Join(Environment.NewLine, udpTags);
                    textComponent.Text.Attachment.Value = LabelTextAttachmentType.MiddleLeft;
                }

                labelStyleTransaction.Commit();
            }

            return labelStyleId;
        }

        /// <summary>
        /// Creates a location point style
        /// </summary>
        /// <param name="styleName">The name of the new style</param>
        /// <param name="symbolName">The name of the symbol to use</param>
        /// <param name="size">The size of the point</param>
        private static ObjectId CreateLocationPointStyle(string styleName, string symbolName, double size)
        {
            string visibleLayerName = null;
            string labelLayerName = null;

            GeotechnicalLayers.LayerNamingSettings naming = DocumentManager.GetLayerNamingSettings();

            // With naming settings present, markers and labels go on two separately named layers;
            // otherwise both share one prefixed blocks layer. Either way the layers are ensured
            // before the style refers to them by name.
            if (naming != null && naming.IsSet)
            {
                visibleLayerName = naming.GetValidPlanBoreholePointMarkerLayerName();
                labelLayerName = naming.GetValidPlanBoreholePointLabelLayerName();
                // ensure the style layer is created in the database
                Common.Layer.Ensure(visibleLayerName, BLOCKS_LAYER_COLOUR);
                Common.Layer.Ensure(labelLayerName, BLOCKS_LAYER_COLOUR);
            }
            else
            {
                visibleLayerName = Settings.Settings.GetNameWithPrefix(BLOCKS_LAYER);
                labelLayerName = visibleLayerName; // same layer for points and labels
                // ensure the style layer is created in the database
                Common.Layer.Ensure(visibleLayerName, BLOCKS_LAYER_COLOUR);
            }

            // The style is added to the collection before the transaction starts, so an exception
            // inside the transaction leaves a style with default settings that later lookups by
            // name will return.
            ObjectId pointStyleId = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.PointStyles.Add(styleName);

            using (Transaction pointStyleTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // The point style is opened through the ObjectId rather than through the
                // transaction object; the surrounding transaction is still needed, since only its
                // Commit keeps the changes.
                Autodesk.Civil.DatabaseServices.Styles.PointStyle pointStyle = pointStyleId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.PointStyle;
                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Marker).Visible = true;
                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Marker).Layer = visibleLayerName;
                // Colour index 256 with ByLayer makes each component take its colour from its
                // layer, so the colour set on the layer (150 when the layer is ensured here)
                // controls how the marker and label look.
                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Marker).Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Label).Visible = true;
                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Label).Layer = labelLayerName;
                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Label).Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Marker).Visible = true;
                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Marker).Layer = visibleLayerName;
                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Marker).Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Label).Visible = true;
                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Label).Layer = labelLayerName;
                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Label).Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                pointStyle.Display3dType = PointDisplay3dType.ExaggerateElevation;
                // Both point styles take the vertical exaggeration setting as the scale factor
                // when the style is created; changing the setting later does not update existing
                // styles, since they are found by name and returned as they are.
                pointStyle.ScaleFactor = Settings.Settings.VerticalExaggeration;

                pointStyle.MarkerType = PointMarkerDisplayType.Block;
                pointStyle.MarkerSymbolName = symbolName;
                pointStyle.SizeType = Autodesk.Civil.DatabaseServices.Styles.MarkerSizeType.DrawingScale;
                // The stored marker size is the scale times 0.002 in drawing-scale units, so a
                // scale of 5 gives a marker size of 0.01.
                pointStyle.MarkerSize = size * 0.002;

                pointStyleTransaction.Commit();
            }

            return pointStyleId;
        }

        /// <summary>
        /// Create a geotechnical point style
        /// </summary>
        /// <param name="name">The name of the style</param>
        private static ObjectId CreateGeotechnicalPointStyle(string name)
        {
            ObjectId pointStyleId = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.PointStyles.Add(name);

            using (Transaction pointStyleTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.PointStyle pointStyle = pointStyleId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.PointStyle;
                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Marker).Visible = true;
                pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Label).Visible = true;

                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Marker).Visible = true;
                pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Label).Visible = true;

                pointStyle.Display3dType = PointDisplay3dType.ExaggerateElevation;
                pointStyle.ScaleFactor = Settings.Settings.VerticalExaggeration;

                pointStyle.MarkerType = PointMarkerDisplayType.Block;
                pointStyle.MarkerSymbolName = "CYTEZA_XYZ_Default";
                pointStyle.SizeType = Autodesk.Civil.DatabaseServices.Styles.MarkerSizeType.DrawingScale;

                pointStyleTransaction.Commit();
            }

            return pointStyleId;
        }

        /// <summary>
        /// Create a new label style for borehole strip labels
        /// </summary>
        /// <param name="styleName">The name of the new style</param>
        private static ObjectId CreateStripHeaderLabelStyle(string styleName)
        {
            // copy the default label style settings
            Autodesk.Civil.DatabaseServices.Styles.LabelStyleDefault.DefaultComponents defaultLabel = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.DefaultLabelStyle.Components;

            ObjectId labelStyleId = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.PointLabelStyles.LabelStyles.Add(styleName);

            using (Transaction labelStyleTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.LabelStyle pointLabelStyle = labelStyleTransaction.GetObject(labelStyleId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;

                // remove all default label style components
                foreach (ObjectId componentId in pointLabelStyle.GetComponents(Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text))
                {
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent existingComponent = labelStyleTransaction.GetObject(componentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                    pointLabelStyle.RemoveComponent(existingComponent.Name);
                }

                // Add a new component for the 'labelText'
                ObjectId textComponentId = pointLabelStyle.AddComponent("Strip_LocationId", Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text);
                Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent textComponent = labelStyleTransaction.GetObject(textComponentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                // AutoBottom anchoring is used on every strip component so that the Y offsets are
                // measured from a common base.
                textComponent.General.AnchorLocation.Value = AnchorPointType.AutoBottom;
                textComponent.Text.Contents.Value = "<[Strip_LocationId(CP)]>";
                SetTextHeight(0.003, defaultLabel, ref textComponent);
                textComponent.Text.Attachment.Value = Autodesk.Civil.LabelTextAttachmentType.BottomCenter;
                // The three stacked components share a BottomCenter attachment and are separated
                // by Y offsets of 0.009, 0.006 and 0.003 (and none for ground level), giving
                // evenly spaced lines of 0.003 from top to bottom.
                textComponent.Text.YOffset.Value = 0.009;

                // Add a new component for the 'offset'
                textComponentId = pointLabelStyle.AddComponent("Strip_Offset", Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text);
                textComponent = labelStyleTransaction.GetObject(textComponentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                textComponent.General.AnchorLocation.Value = AnchorPointType.AutoBottom;
                // The flags in the tag set three decimal places and comma grouping, keep the
                // drawing's stored units and leave out the unit symbol.
                textComponent.Text.Contents.Value = $"Offset: <[Strip_Offset(P3|RN|AP|GC|UN|Sn|OF)]>"; // 3 decimal places, comma separators (need separators otherwise get extra decimal places?), assume the units of the value stored in drawing and not to include the unit symbol - cleaner to let the user select their preferred details
                SetTextHeight(0.002, defaultLabel, ref textComponent);
                textComponent.Text.Attachment.Value = Autodesk.Civil.LabelTextAttachmentType.BottomCenter;
                textComponent.Text.YOffset.Value = 0.006;

                // Add a new component for the chainage
                textComponentId = pointLabelStyle.AddComponent("Strip_Chainage", Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text);
                textComponent = labelStyleTransaction.GetObject(textComponentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                textComponent.General.AnchorLocation.Value = AnchorPointType.AutoBottom;
                textComponent.Text.Contents.Value = $"Chainage: <[Strip_Chainage(P3|RN|AP|GC|UN|Sn|OF)]>"; // 3 decimal places, comma separators (need separators otherwise get extra decimal places?), assume the units of the value stored in drawing and not to include the unit symbol - cleaner to let the user select their preferred details
                SetTextHeight(0.002, defaultLabel, ref textComponent);
                textComponent.Text.Attachment.Value = Autodesk.Civil.LabelTextAttachmentType.BottomCenter;
                textComponent.Text.YOffset.Value = 0.003;

                // Add a new component for the ground level
                textComponentId = pointLabelStyle.AddComponent("Strip_GroundLevel", Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text);
                textComponent = labelStyleTransaction.GetObject(textComponentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                textComponent.General.AnchorLocation.Value = AnchorPointType.AutoBottom;
                textComponent.Text.Contents.Value = $"Ground Level: <[Strip_GroundLevel(P3|RN|AP|GC|UN|Sn|OF)]>"; // 3 decimal places, comma separators (need separators otherwise get extra decimal places?), assume the units of the value stored in drawing and not to include the unit symbol - cleaner to let the user select their preferred details
                SetTextHeight(0.002, defaultLabel, ref textComponent);
                textComponent.Text.Attachment.Value = Autodesk.Civil.LabelTextAttachmentType.BottomCenter;

                labelStyleTransaction.Commit();
            }

            return labelStyleId;
        }

        /// <summary>
        /// Create a new label style for borehole plan strip labels
        /// </summary>
        /// <param name="styleName">The name of the new style</param>
        private static ObjectId CreatePlanStripHeaderLabelStyle(string styleName)
        {
            // copy the default label style settings
            Autodesk.Civil.DatabaseServices.Styles.LabelStyleDefault.DefaultComponents defaultLabel = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.DefaultLabelStyle.Components;
            ObjectId labelStyleId = CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.LabelStyles.PointLabelStyles.LabelStyles.Add(styleName);

            using (Transaction labelStyleTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                Autodesk.Civil.DatabaseServices.Styles.LabelStyle pointLabelStyle = labelStyleTransaction.GetObject(labelStyleId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;

                // remove all default label style components
                foreach (ObjectId componentId in pointLabelStyle.GetComponents(Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text))
                {
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent existingComponent = labelStyleTransaction.GetObject(componentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                    pointLabelStyle.RemoveComponent(existingComponent.Name);
                }

                // Add a new component for the 'labelText'
                ObjectId textComponentId = pointLabelStyle.AddComponent("Plan_Strip_LocationId", Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType.Text);
                Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent textComponent = labelStyleTransaction.GetObject(textComponentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent;
                textComponent.General.AnchorLocation.Value = AnchorPointType.AutoBottom;
                textComponent.Text.Contents.Value = "<[Plan_Strip_LocationId(CP)]>";
                SetTextHeight(0.003, defaultLabel, ref textComponent);
                textComponent.Text.Attachment.Value = Autodesk.Civil.LabelTextAttachmentType.BottomCenter;

                labelStyleTransaction.Commit();
            }

            return labelStyleId;
        }

        private static void SetTextHeight(double height, Autodesk.Civil.DatabaseServices.Styles.LabelStyleDefault.DefaultComponents defaultLabel, ref Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent textComponent)
        {
            if (!defaultLabel.TextHeight.Locked)
            {
                try
                {
                    textComponent.Text.Height.Value = height;
                }
                catch (Exception ex)
                {
                    Log.Error("[Style Manager] Could not set style component text height", ex);
                }
            }
        }

        private static void SetTextHeight(double height, Autodesk.Civil.DatabaseServices.Styles.LabelStyleDefault.DefaultDraggedStateComponents defaultLabel, ref Autodesk.Civil.DatabaseServices.Styles.LabelStyle pointStyle)
        {
            if (!defaultLabel.TextHeight.Locked)
            {
                try
                {
                    pointStyle.Properties.DraggedStateComponents.TextHeight.Value = height;
                }
                catch (Exception ex)
                {
                    Log.Error("[Style Manager] Could not set dragged style component text height", ex);
                }
            }
        }

        #endregion Private Methods
    }
}

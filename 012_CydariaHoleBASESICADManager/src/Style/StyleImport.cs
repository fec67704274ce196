/*
 * Copies two interpretation profile styles from a template drawing shipped beside the assembly
 * into the current working drawing. ImportStyles builds the template path and opens the template
 * in a side database with no document. It then collects the ids of whichever of the two named
 * profile styles the template holds and exports them with StyleBase.ExportTo. A missing template
 * or any exception is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class StyleImport
    {
        public void ImportStyles()
        {
            // The template must be at DrawingTemplates\GeotechnicalStyles.dwt inside the folder
            // that holds this assembly's file.
            var styleDrawing = Path.Combine(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), @"DrawingTemplates"), "GeotechnicalStyles.dwt");
            if (File.Exists(styleDrawing))
            {
                var styles = new List<ObjectId>();

                try
                {
                    Log.Information("Importing Geotechnical Styles 1/2 - Start");
                    // The arguments ask for no default drawing content and no document, so the
                    // template is loaded only as a database, which is disposed when the using
                    // block ends.
                    using (var visualisationStyleDb = new Database(false, true))
                    {
                        // The file is opened with read sharing so that others can still read it;
                        // true allows code page conversion, and the last argument is the password.
                        visualisationStyleDb.ReadDwgFile(styleDrawing, FileShare.Read, true, string.Empty);

                        // Each style is checked with Contains before it is indexed, so a template
                        // that lacks one of the styles still imports the other.
                        if (CivilDocument.GetCivilDocument(visualisationStyleDb).Styles.ProfileStyles
                            .Contains(StyleManager.INTERPRETATION_EDIT_PROFILE_STYLE))
                        {
                            var profileSectionViewStyle =
                                CivilDocument.GetCivilDocument(visualisationStyleDb).Styles.ProfileStyles[
                                    StyleManager.INTERPRETATION_EDIT_PROFILE_STYLE];
                            styles.Add(profileSectionViewStyle);
                        }

                        if (CivilDocument.GetCivilDocument(visualisationStyleDb).Styles.ProfileStyles
                            .Contains(StyleManager.INTERPRETATION_STANDARD_PROFILE_STYLE))
                        {
                            var profileSectionViewStyle =
                                CivilDocument.GetCivilDocument(visualisationStyleDb).Styles.ProfileStyles[
                                    StyleManager.INTERPRETATION_STANDARD_PROFILE_STYLE];
                            styles.Add(profileSectionViewStyle);
                        }

                        // Override makes any style of the same name already in the working drawing
                        // take the template's settings.
                        StyleBase.ExportTo(new ObjectIdCollection(styles.ToArray()),
                            HostApplicationServices.WorkingDatabase,
                            StyleConflictResolverType.Override);
                    }
                    
                    // Logged only after the side database has been disposed and the export has
                    // returned without an exception.
                    Log.Information("Importing Geotechnical Styles 2/2 - Finished successfully");
                }
                catch (Exception ex)
                {
                    Log.Error("Could not import geotechnical styles. Exception: ", ex);
                }
            }
            else
            {
                Log.Error("Could not import geotechnical styles. GeotechnicalStyles.dwt could not be found. {0}", styleDrawing);
            }
        }
    }
}

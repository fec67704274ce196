/*
 * Registers the add-in's AutoCAD commands and ties them to one shared HBSIExtension instance.
 * Initialize creates that instance when AutoCAD loads the assembly, and Terminate shuts it down
 * and clears the field. Every CommandMethod registers a modal command in the CYTEZA group that
 * forwards to the matching HBSIExtension method. Most handlers skip the call while the field is
 * null, so before Initialize or after Terminate they do nothing. The companion-products command is
 * separate from the extension and only launches a web address.
 */
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using System;

namespace Cydaria.HoleBASESI_CAD.View
{
    /// <summary>
    /// AutoCAD calls Initialize when it loads this assembly and Terminate when it unloads the
    /// application. That makes these two methods the lifetime boundaries for _extension.
    /// </summary>
    public class CivilExtensionCommands : IExtensionApplication
    {
        /// <summary>
        /// The field is static, so every instance of this class shares the same extension. AutoCAD
        /// can create separate instances of the class for instance command methods, one per
        /// document, and all of them must reach the single extension built in Initialize.
        /// </summary>
        private static HBSIExtension _extension = null;

        public void Initialize()
        {
            // Init HBSI Extension
            _extension = new HBSIExtension(true, false);
        }

        public void Terminate()
        {
            if (_extension != null)
            {
                // The extension is shut down first and the field cleared afterwards. Clearing it
                // turns the null-guarded commands into no-ops instead of letting them call into an
                // extension that has already been shut down.
                _extension.ShutDown();
                _extension = null;
            }
        }

        /// <summary>
        /// Treats Civil 3D as present when AeccToolSpace is a registered command name. Any result
        /// from IsCommandNameInUse other than UnknownCommand counts as present.
        /// </summary>
        private bool IsCivil3D()
        {
            if (Utils.IsCommandNameInUse("AeccToolSpace") != CommandTypeFlags.UnknownCommand)
            {
                return true;
            }
            return false;
        }

        ///////////////////////
        /// Connect to HBSI ///
        ///////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_Connect", CommandFlags.Modal)]
        public void ConnectToHBSI()
        {
            // Like the other guarded handlers, this does nothing while the extension is null,
            // either before Initialize has run or after Terminate.
            if (_extension != null)
            {
                _extension.ConnectToHBSI();
            }
        }

        ////////////////////////
        /// Import SI of HBSI //
        ////////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_Import", CommandFlags.Modal)]
        public void Import()
        {
            if (_extension != null)
            {
                _extension.Import();
            }
        }

        ///////////////////////
        /// Check for Update //
        ///////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_Update", CommandFlags.Modal)]
        public void CheckSIUpdates()
        {
            if (_extension != null)
            {
                _extension.CheckSIUpdates();
            }
        }

        /////////////////////////////////
        /// Location (and Co-ords)    ///
        /////////////////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_LocationManager", CommandFlags.Modal)]
        public void ToggleLocationManager()
        {
            if (_extension != null)
            {
                _extension.ToggleLocationManager();
            }
        }

        /////////////////////////////////
        /// Strata    ///
        /////////////////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_StrataManager", CommandFlags.Modal)]
        public void ToggleStrataManager()
        {
            if (_extension != null)
            {
                _extension.ToggleStrataManager();
            }
        }

        /// <summary>
        /// This handler calls the extension without checking it for null first.
        /// </summary>
        [CommandMethod("CYTEZA", "CYTEZA_StrataExport", CommandFlags.Modal)]
        public void StrataExport()
        {
            _extension.StrataExport();
        }

        ///////////////////////////
        /// Managers            ///
        ///////////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_StyleManager", CommandFlags.Modal)]
        public void StyleManager()
        {
            if (_extension != null)
            {
                _extension.ShowStyleManager();
            }
        }

        [CommandMethod("CYTEZA", "CYTEZA_HatchManager", CommandFlags.Modal)]
        public void HatchingManager()
        {
            if (_extension != null)
            {
                _extension.ShowHatchManager();
            }
        }

        [CommandMethod("CYTEZA", "CYTEZA_CreateProfileView", CommandFlags.Modal)]
        public void CreateProfile()
        {
            if (_extension != null)
            {
                _extension.CreateProfile();
            }
        }

        /// <summary>
        /// UsePickSet lets the command see any objects the user had already selected before
        /// starting it. The other commands do not read that selection.
        /// </summary>
        [CommandMethod("CYTEZA", "CYTEZA_EditProfileView", CommandFlags.Modal | CommandFlags.UsePickSet)]
        public void EditProfile()
        {
            if (_extension != null)
            {
                _extension.EditProfile();
            }
        }

        [CommandMethod("CYTEZA", "CYTEZA_ProfileManager", CommandFlags.Modal)]
        public void ProfileManager()
        {
            if (_extension != null)
            {
                _extension.ShowProfileManager();

            }
        }

        [CommandMethod("CYTEZA", "CYTEZA_TermsManager", CommandFlags.Modal)]
        public void TermsManagement()
        {
            if (_extension != null)
            {
                _extension.ShowGeotechnicalTermsManager();
            }
        }

        /////////////////
        /// AutoSheet ///
        /////////////////
        [CommandMethod("CYTEZA", "CYTEZA_CreateLegend", CommandFlags.Modal)]
        public void CreateLegend()
        {
            // Like StrataExport, this calls the extension directly, with no null check.
            _extension.CreateLegend();
        }

        /////////////////
        /// Layers    ///
        /////////////////
        [CommandMethod("CYTEZA", "CYTEZA_LayerManager", CommandFlags.Modal)]
        public void LayerManagement()
        {
            if (_extension != null)
            {
                _extension.ShowGeotechnicalLayersNamingSettings();
            }
        }

        /////////////////////////
        /// Fence Diagrams    ///
        /////////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_CreateFenceDiagrams", CommandFlags.Modal)]
        public void CreateFenceDiagrams()
        {
            if (_extension != null)
            {
                _extension.CreateFenceDiagrams();
            }
        }

        /// <summary>
        /// The command is registered as CYTEZA_FenceDiagramsManager, but its handler is named
        /// RebuildFenceDiagrams, and it forwards to ManageFenceDiagrams.
        /// </summary>
        [CommandMethod("CYTEZA", "CYTEZA_FenceDiagramsManager", CommandFlags.Modal)]
        public void RebuildFenceDiagrams()
        {
            if (_extension != null)
            {
                _extension.ManageFenceDiagrams();
            }
        }

        ///////////////////////////
        /// Help                ///
        ///////////////////////////
        [CommandMethod("CYTEZA", "CYTEZA_Help", CommandFlags.Modal)]
        public void ShowHelp()
        {
            if (_extension != null)
            {
                _extension.ShowHelp();
            }
        }

        [CommandMethod("CYTEZA", "CYTEZA_About", CommandFlags.Modal)]
        public void ShowAbout()
        {
            if (_extension != null)
            {
                _extension.ShowAbout(false);
            }
        }
        
        [CommandMethod("CYTEZA", "CYTEZA_CompanionProducts", CommandFlags.Modal)]
        public void ShowUpgrade()
        {
            try
            {

                // Process.Start with a web address opens it in the shell's default handler. Any
                // exception, for example when no handler is registered, is caught and ignored, so
                // the command ends without telling the user.
                System.Diagnostics.Process.Start("http://www.cydaria.example/holebase/civil3d/");
            }
            catch (System.Exception)
            {
            }
        }
    }
}

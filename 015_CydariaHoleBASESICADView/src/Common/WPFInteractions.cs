/*
 * Shows message boxes and file, multi-file and folder pickers for code running inside AutoCAD,
 * using Telerik RadWindow dialogs and the Microsoft.Win32 and WinForms dialogs. Every dialog needs
 * a WPF owner. A static list of windows works as a stack for this, and when the list is empty a
 * temporary HostWindow is shown modeless over the AutoCAD main window and closed once the dialog
 * returns. Custom messages open as RadWindows that push themselves on the stack when loaded and
 * pop off when closed, so dialogs raised while one is open are owned by it. The file pickers share
 * one helper that sets the title, start folder and filter, then turn the chosen paths into
 * FileInfo objects, or null when the user cancels.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.View.UIUtilities;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using MessageBox = System.Windows.MessageBox;

namespace Cydaria.HoleBASESI_CAD.View.Common
{
    /// <summary>
    /// The overrides return null when the user cancels a file or folder picker, and NoResponse when
    /// a message window closes without running the Closed handler.
    /// </summary>
    public sealed class WPFInteractions : Interactions
    {
        #region Static Members

        /// <summary>
        /// Used as a stack of open custom windows: the last entry is the owner for the next dialog.
        /// It is null until the first push, and is set back to null if a pop fails.
        /// </summary>
        public static List<Window> LastShownWindows { get; set; }

        /// <summary>
        /// Returns null both when the stack has never been created and when it is empty.
        /// </summary>
        internal static Window GetLastWindow()
        {
            return LastShownWindows == null ? null : LastShownWindows.LastOrDefault();
        }

        /// <summary>
        /// Called from a custom window's Loaded event, once the RadWindow is hosted in a WPF
        /// Window. Creates the list on first use.
        /// </summary>
        internal static void AddTopWindowToTheStack(RadWindow radWindow)
        {
            // Window.GetWindow finds the WPF Window that hosts the RadWindow, and that Window is
            // what goes on the stack.
            Window window = Window.GetWindow(radWindow);
            var inHelper = new System.Windows.Interop.WindowInteropHelper(window);

            if (LastShownWindows == null)
            {
                LastShownWindows = new List<Window>();
            }

            LastShownWindows.Add(window);
        }

        /// <summary>
        /// Pops the top window when a custom window closes.
        /// </summary>
        internal static void RemoveLastWindow()
        {
            try
            {
                // Throws if the list is null or empty. The catch below then resets the stack to
                // null, so the next GetOwnerWindow falls back to a temporary host window.
                LastShownWindows.RemoveAt(LastShownWindows.Count - 1);

            }
            catch
            {
                LastShownWindows = null;
            }
        }

        /// <summary>
        /// closeRequired tells the caller whether it owns the returned window and must close it
        /// after its dialog. That is true only for a new temporary host window, never for a window
        /// taken from the stack.
        /// </summary>
        private static Window GetOwnerWindow(out bool closeRequired)
        {
            if (LastShownWindows == null || LastShownWindows.Count == 0)
            {
                closeRequired = true;
                return GetOwnerWindowHelper();
            }
            else
            {
                closeRequired = false;
                return LastShownWindows.Last();
            }
        }

        /// <summary>
        /// The temporary owner is parented to the AutoCAD main window through ShowModelessWindow,
        /// so dialogs centred on it appear over AutoCAD.
        /// </summary>
        private static Window GetOwnerWindowHelper()
        {
            var window = new HostWindow();
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModelessWindow(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle, window, false);
            return window;
        }

        #endregion

        /// <summary>
        /// Built once per instance by GetCustomWindowsResources and reused by later Custom messages
        /// until the modal/non-modal kind changes.
        /// </summary>
        private ResourceDictionary _resourceDictionary;
        /// <summary>
        /// Records which kind of message the cached dictionary was built for.
        /// </summary>
        private bool _resourceDictionaryIsModal;

        public WPFInteractions()
        {   
        }

        #region Message Box

        protected override MessageResult ShowMessageImpl(string title, object message, MessageType messageType)
        {
            // A plain string is wrapped in a StringViewModel so it can be templated like any other
            // message content.
            if (message is string)
            {
                message = new StringViewModel(message as string);
            }

            // Captured by the lambda below by reference, so the Retry case can change it after the
            // lambda is made: OK on Retry gives Retry, and OK on other confirms gives OK.
            MessageResult retryMessageResult = MessageResult.OK;
            // This stays NoResponse unless the Closed handler runs. Custom windows never attach
            // that handler.
            MessageResult result = MessageResult.NoResponse;
            // DialogResult true maps to the OK/Retry value; false or null (for example, closing
            // with X) maps to Cancel.
            EventHandler<WindowClosedEventArgs> windowClosedHandler =
                (sender, args) =>
                    result = (args.DialogResult ?? false)
                        ? retryMessageResult : MessageResult.Cancel;

            Style windowStyle = RadWindowStyleHelperClass.GetWindowStyle(typeof(RadWindow));

            Window owner = null;
            DialogParameters dialogParameters = null;

            bool closeRequired = true;
            // The owner is fetched before the switch so every branch, including the one that
            // throws, can close a temporary owner.
            owner = GetOwnerWindow(out closeRequired);

            // For Custom the parameters stay null and the Custom branch builds its own RadWindow,
            // so only the other branches may use dialogParameters.
            if (messageType != MessageType.Custom)
            {
                dialogParameters = new DialogParameters()
                {
                    Header = title,
                    Closed = windowClosedHandler,
                    Content = message,
                    DialogStartupLocation = WindowStartupLocation.CenterOwner,
                    Owner = owner,
                    WindowStyle = windowStyle
                };
            }

            switch (messageType)
            {
                case MessageType.Information:
                    dialogParameters.ContentStyle = RadWindowStyleHelperClass.GetMasterResources()[typeof(RadAlert)] as Style;
                    dialogParameters.CancelButtonContent = null;
                    RadWindow.Alert(dialogParameters);
                    break;
                // Yes maps to OK and No maps to Cancel through the Closed handler.
                case MessageType.Question:
                    dialogParameters.ContentStyle = RadWindowStyleHelperClass.GetMasterResources()[typeof(RadConfirm)] as Style;
                    dialogParameters.OkButtonContent = "_Yes";
                    dialogParameters.CancelButtonContent = "_No";
                    RadWindow.Confirm(dialogParameters);
                    break;
                case MessageType.Retry:
                    dialogParameters.ContentStyle = RadWindowStyleHelperClass.GetMasterResources()[typeof(RadAlert)] as Style;
                    // Must be set before RadWindow.Confirm runs, because the Closed handler reads
                    // this value when the dialog closes.
                    retryMessageResult = MessageResult.Retry;
                    dialogParameters.OkButtonContent = "_Retry";
                    RadWindow.Confirm(dialogParameters);
                    break;
                case MessageType.Warning:
                    dialogParameters.ContentStyle = RadWindowStyleHelperClass.GetMasterResources()[typeof(RadAlert)] as Style;
                    dialogParameters.CancelButtonContent = null;
                    RadWindow.Alert(dialogParameters);
                    break;
                case MessageType.Custom:
                    // The dictionary is cached per instance and rebuilt when the message switches
                    // between modal and non-modal, since the modal style gets extra setters.
                    bool isModal = message is IModalViewModel;
                    // Example: a modal message after a non-modal one finds
                    // _resourceDictionaryIsModal false and isModal true, so the dictionary is
                    // rebuilt with the locked-down style.
                    if (_resourceDictionary == null || _resourceDictionaryIsModal != isModal)
                    {
                        _resourceDictionary = GetCustomWindowsResources(message, windowStyle);
                        _resourceDictionaryIsModal = isModal;
                    }

                    // Both kinds read the same key. For non-modal messages the style is used as
                    // loaded, without the setters that GetCustomWindowsResources adds for modal
                    // ones.
                    windowStyle = _resourceDictionary["IModalViewModelRadWindowStyle"] as Style;

                    var win = new RadWindow()
                    {
                        DataContext = message,
                        Header = title ?? Constants.Title,
                        Owner = owner,
                        Resources = _resourceDictionary,
                        Style = windowStyle,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    };

                    //to be handled when closing a window by clicking the X button
                    win.Loaded += (sender, args) => AddTopWindowToTheStack(sender as RadWindow);
                    win.Closed += (sender, args) => RemoveLastWindow();

                    // ShowDialog blocks until the window closes. By then the Closed event has
                    // already popped it from the stack.
                    win.ShowDialog();

                    break;
                default:
                    // Any other message type is rejected, but a temporary owner is still closed
                    // first so it does not stay open over AutoCAD.
                    if (closeRequired)
                        owner.Close();

                    throw new NotSupportedException();
            }
            
            // Closes the temporary host created by GetOwnerWindow. Stack windows are left open.
            if (closeRequired)
                owner.Close();

            return result;
        }

        /// <summary>
        /// Loads the master theme fresh and merges in the feature theme dictionaries, so custom
        /// view models can find their data templates.
        /// </summary>
        private ResourceDictionary GetCustomWindowsResources(object message, Style windowStyle)
        {
            var rd = new ResourceDictionary();
            rd.Source = new Uri("pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/Master.xaml");

            // For modal view models, the named window style is based on the RadWindow default
            // style and locked down: no close button, no maximize or minimize buttons, no
            // resizing, and at most 800 by 600.
            if (message is IModalViewModel)
            {
                windowStyle = rd[@"IModalViewModelRadWindowStyle"] as Style;
                windowStyle.BasedOn = rd[typeof(RadWindow)] as Style;
                windowStyle.Setters.Add(new Setter(RadWindow.CanCloseProperty, false));
                windowStyle.Setters.Add(new Setter(RadWindow.HideMaximizeButtonProperty, true));
                windowStyle.Setters.Add(new Setter(RadWindow.HideMinimizeButtonProperty, true));
                windowStyle.Setters.Add(new Setter(RadControl.MaxHeightProperty, 600.0));
                windowStyle.Setters.Add(new Setter(RadControl.MaxWidthProperty, 800.0));
                windowStyle.Setters.Add(new Setter(RadWindow.ResizeModeProperty, ResizeMode.NoResize));
            }

            // Each URI is loaded into its own ResourceDictionary and merged in list order. When
            // the same key appears in more than one, WPF uses the dictionary merged last.
            var source = new List<string>() { "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/GeotechnicalStyle.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/ProjectDetails.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/InterpretedData.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/Modelling.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/Fences.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/LayerManagement.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/StrataExport.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/BGS.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/Legend.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/StripLock.xaml",
                                              "pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/Import.xaml"};
            foreach (var src in source)
            {
                var resources = new ResourceDictionary();
                resources.Source = new Uri(src);
                rd.MergedDictionaries.Add(resources);
            }

            return rd;
        }
        #endregion

        #region Open/Save File

        /// <summary>
        /// The open-file dialogs require an existing file and path and hide the read-only checkbox.
        /// </summary>
        private static OpenFileDialog NewOpenFileDialog(bool multiselect)
        {
            return new OpenFileDialog
            {
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = multiselect,
                ReadOnlyChecked = false,
                ShowReadOnly = false
            };
        }

        /// <summary>
        /// Shared by the open and save pickers. It returns true only when the dialog reports true,
        /// and it closes any temporary owner before returning. allowedFileTypes must not be null,
        /// because its Length is read.
        /// </summary>
        private static bool ShowDialog(FileDialog fileDialog, string title, DirectoryInfo startDirectory, IFileTypes[] allowedFileTypes)
        {
            fileDialog.AddExtension = true;
            fileDialog.DereferenceLinks = true;
            // A missing or nonexistent start folder leaves InitialDirectory unset, so the dialog
            // uses its own default.
            if (startDirectory != null && startDirectory.Exists)
                fileDialog.InitialDirectory = startDirectory.FullName;
            fileDialog.Title = title;
            fileDialog.ValidateNames = true;

            if (allowedFileTypes.Length > 0)
            {
                for (int i = 0; i < allowedFileTypes.Length; i++)
                {
                    var fileTypes = allowedFileTypes[i];
                    string allowedExtensions = null;
                    for (int j = 0; j < fileTypes.Extensions.Length; j++)
                    {
                        // Joins one type's extensions with semicolons. For example, "*.txt" and
                        // "*.csv" give "*.txt;*.csv".
                        allowedExtensions =
                            allowedExtensions + ((j == 0) ? null : ";") + fileTypes.Extensions[j];
                    }

                    // Builds "Name (exts)|exts" per type and joins types with "|". For example,
                    // Text with the list above, then Logs with "*.log", gives "Text
                    // (*.txt;*.csv)|*.txt;*.csv|Logs (*.log)|*.log". New text is appended to any
                    // existing Filter.
                    fileDialog.Filter = fileDialog.Filter + ((i == 0) ? null : "|") + string.Format("{0} ({1})|{1}",
                                                                                                    fileTypes.
                                                                                                        FileTypeName,
                                                                                                    allowedExtensions);
                }
                fileDialog.FilterIndex = 0;
            }

            bool closeRequired = true;
            Window window = GetOwnerWindow(out closeRequired);

            // A null result (dialog dismissed) counts as false.
            bool result = fileDialog.ShowDialog(window) == true;

            if (closeRequired)
            {
                window.Close();
            }

            return result;
        }

        /// <summary>
        /// Asks before overwriting an existing file but not before creating a new one. Returns null
        /// on cancel.
        /// </summary>
        protected override FileInfo GetSaveFileImpl(string title, DirectoryInfo startDirectory, string defaultFileName, IFileTypes[] allowedFileTypes)
        {
            FileInfo saveFileInfo = null;

            SaveFileDialog dlg = new SaveFileDialog
            {
                CreatePrompt = false,
                OverwritePrompt = true
            };
            // A null default name leaves the dialog's file name box as it was.
            if (defaultFileName != null)
            {
                dlg.FileName = defaultFileName;
            }

            if (ShowDialog(dlg, title, startDirectory, allowedFileTypes))
                saveFileInfo = new FileInfo(dlg.FileName);

            return saveFileInfo;
        }

        #endregion

        #region Directory Browsing

        /// <summary>
        /// Returns null unless the folder browser reports OK.
        /// </summary>
        protected override DirectoryInfo GetExistingDirectoryImpl(string title)
        {
            DirectoryInfo foundDirectoryInfo = null;

            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog
            {
                Description = title,
                ShowNewFolderButton = true
            };

            bool closeRequired = true;
            Window window = GetOwnerWindow(out closeRequired);

            // The WinForms dialog cannot take a WPF Window directly, so the owner is wrapped as an
            // IWin32Window.
            if (folderBrowserDialog.ShowDialog(new Win32Window(window)) == System.Windows.Forms.DialogResult.OK)
            {
                foundDirectoryInfo = new DirectoryInfo(folderBrowserDialog.SelectedPath);
            }

            if (closeRequired)
            {
                window.Close();
            }

            return foundDirectoryInfo;
        }

        /// <summary>
        /// Adapts a WPF window's native handle to the WinForms owner interface.
        /// </summary>
        private sealed class Win32Window : System.Windows.Forms.IWin32Window
        {
            private readonly IntPtr _handle;
            public Win32Window(Window window)
            {
                // PresentationSource is only available once the window is shown. GetOwnerWindow
                // returns a shown host window or a loaded stack window.
                _handle = ((System.Windows.Interop.HwndSource)PresentationSource.FromVisual(window)).Handle;
            }

            public IntPtr Handle
            {
                get { return _handle; }
            }
        }

        #endregion

        #region Multiple File Browsing

        /// <summary>
        /// Single-selection open. Returns null on cancel.
        /// </summary>
        protected override FileInfo GetExistingFileImpl(string title, DirectoryInfo startDirectory, IFileTypes[] allowedFileTypes)
        {
            FileInfo existingFileInfo = null;

            OpenFileDialog dlg = NewOpenFileDialog(false);

            if (ShowDialog(dlg, title, startDirectory, allowedFileTypes))
                existingFileInfo = new FileInfo(dlg.FileName);

            return existingFileInfo;
        }

        /// <summary>
        /// Multi-selection open. Returns null on cancel. Otherwise returns one FileInfo per
        /// selected name, in the order FileNames lists them.
        /// </summary>
        protected override FileInfo[] GetExistingFilesImpl(string title, DirectoryInfo startDirectory, IFileTypes[] allowedFileTypes)
        {
            FileInfo[] existingFileInfos = null;

            FileDialog dlg = NewOpenFileDialog(true);

            if (ShowDialog(dlg, title, startDirectory, allowedFileTypes))
            {
                string[] fileNames = dlg.FileNames;
                existingFileInfos = new FileInfo[fileNames.Length];
                for (int i = 0; i < fileNames.Length; i++)
                {
                    existingFileInfos[i] = new FileInfo(fileNames[i]);
                }
            }

            return existingFileInfos;
        }

        #endregion


    }
}

// Stand-in for the CAD host's palette windows and UI data (not the real API): a palette set keeps
// its visibility and raises its state events; no host window is shown. Also the host's internal
// utilities the plug-in calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Autodesk.AutoCAD.Windows
{
    public enum DockSides
    {
        None = 0
    }

    public enum StateEventIndex
    {
        Show = 0,
        Hide = 1
    }

    public class PaletteSetStateEventArgs : EventArgs
    {
        internal PaletteSetStateEventArgs(StateEventIndex newState) { NewState = newState; }
        public StateEventIndex NewState { get; }
    }

    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    public class PalettePersistEventArgs : EventArgs { }

    public delegate void PalettePersistEventHandler(object sender, PalettePersistEventArgs e);

    public class PaletteSet
    {
        private bool _visible;

        /// <summary>
        /// The name and toolId are dropped in this stub. AutoCAD shows the name as the palette
        /// set's title and uses the GUID to keep its size and position between sessions.
        /// </summary>
        public PaletteSet(string name, Guid toolId) { }

        public DockSides Dock { get; set; }

        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs(value ? StateEventIndex.Show : StateEventIndex.Hide));
            }
        }

        public event PaletteSetStateEventHandler StateChanged;
        /// <summary>
        /// This stub never raises this event, whereas AutoCAD raises it when it saves the palette
        /// set's settings.
        /// </summary>
        public event PalettePersistEventHandler Save;

        /// <summary>
        /// This does nothing in this stub, unlike AutoCAD, which adds the control as a named
        /// palette in the set.
        /// </summary>
        public void Add(string name, System.Windows.Forms.Control control) { }
    }
}

namespace Autodesk.AutoCAD.Windows.Data
{
    /// <summary>The hatch pattern names the host offers; a stand-in set of common names.</summary>
    public sealed class HatchPatterns
    {
        public static HatchPatterns Instance { get; } = new HatchPatterns();

        public IEnumerable<string> PredefinedPatterns => new[] { "SOLID", "ANGLE", "BOX", "BRICK", "CROSS", "DASH", "DOTS", "EARTH", "GRASS", "GRAVEL", "HONEY", "LINE", "NET", "SQUARE", "SWAMP" };
        public IEnumerable<string> PredefinedANSIPatterns => Enumerable.Range(31, 8).Select(i => "ANSI" + i);
        public IEnumerable<string> PredefinedISOPatterns => Enumerable.Range(2, 14).Select(i => "ISO" + i.ToString("00") + "W100");
        public IEnumerable<string> PredefinedOtherPatterns => new[] { "AR-CONC", "AR-SAND", "AR-HBONE", "AR-B816" };
        public IEnumerable<string> GradientPatterns => new[] { "LINEAR", "CYLIN", "SPHER", "HEMISP", "CURVED" };
        public IEnumerable<string> CustomPatterns => Enumerable.Empty<string>();

        public IEnumerable<string> AllPatterns =>
            PredefinedPatterns.Concat(PredefinedANSIPatterns).Concat(PredefinedISOPatterns).Concat(PredefinedOtherPatterns).Concat(GradientPatterns).Concat(CustomPatterns);
    }
}

namespace Autodesk.AutoCAD.Internal
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;

    public enum UndoBoundaryEnum
    {
        CreateGroup = 0,
        CloseGroup = 1
    }

    [Flags]
    public enum CommandTypeFlags
    {
        UnknownCommand = 0,
        CoreCommand = 1,
        ExtensionCommand = 2
    }

    public static class Utils
    {
        /// <summary>Commands of the host's own modules (here the civil layer's tool space).</summary>
        private static readonly HashSet<string> HostCommands = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "AeccToolSpace" };

        /// <summary>Named undo groups, the latest first.</summary>
        private static readonly ObservableCollection<string> UndoHistory = new ObservableCollection<string>();

        public static CommandTypeFlags IsCommandNameInUse(string name) =>
            HostCommands.Contains(name) ? CommandTypeFlags.CoreCommand :
            Application.IsCommand(name) ? CommandTypeFlags.ExtensionCommand : CommandTypeFlags.UnknownCommand;

        public static void FlushGraphics() => Autodesk.AutoCAD.Runtime.Overrule.Draw(HostApplicationServices.WorkingDatabase);

        /// <summary>
        /// This does nothing in this stub, while AutoCAD zooms the view to the objects.
        /// </summary>
        public static void ZoomObjects(bool selected) { }

        public static void WriteUndoBoundary(Database database, UndoBoundaryEnum boundary, string name)
        {
            if (boundary == UndoBoundaryEnum.CreateGroup) UndoHistory.Insert(0, name);
        }

        public static ObservableCollection<string> GetUndoHistory() => new ObservableCollection<string>(UndoHistory);
    }
}

// Stand-in for the CAD host's editor (not the real API): messages go to the console, and each
// prompt takes the next answer a host or test has queued in Editor.Answers (an empty queue, or
// a queued null, cancels the prompt). Answers: Point3d for points, ObjectId for entities,
// ObjectId[] for selections, int for integers, a keyword's name for a keyword, and an empty
// string for Enter where the prompt allows none.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        None = 5000,
        Keyword = -5005,
        Cancel = -5002,
        Error = -5001,
        OK = 5100
    }

    public class KeywordCollection : List<string> { }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
        public bool UseBasePoint { get; set; }
        public Point3d BasePoint { get; set; }
    }

    public class PromptIntegerOptions : PromptOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }
        public int LowerLimit { get; set; } = int.MinValue;
        public int UpperLimit { get; set; } = int.MaxValue;
    }

    public class PromptEntityOptions : PromptOptions
    {
        private readonly List<Tuple<Type, bool>> _allowed = new List<Tuple<Type, bool>>();

        public PromptEntityOptions(string message) : base(message) { }

        public void SetRejectMessage(string message) => RejectMessage = message;

        internal string RejectMessage { get; private set; }

        /// <summary>
        /// A class can be added here without a reject message. AutoCAD throws if SetRejectMessage
        /// was not called before AddAllowedClass.
        /// </summary>
        public void AddAllowedClass(Type type, bool exactMatch) => _allowed.Add(Tuple.Create(type, exactMatch));

        internal bool Allows(DBObject o) =>
            _allowed.Count == 0 || _allowed.Any(a => a.Item2 ? o.GetType() == a.Item1 : a.Item1.IsInstanceOfType(o));
    }

    public class PromptSelectionOptions
    {
        public bool SingleOnly { get; set; }
        public bool AllowDuplicates { get; set; }
        public string MessageForAdding { get; set; }
        public string MessageForRemoval { get; set; }
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult = null)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value, string keyword = null) : base(status, keyword) { Value = value; }
        public Point3d Value { get; }
    }

    public class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, int value) : base(status) { Value = value; }
        public int Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id) : base(status) { ObjectId = id; }
        public ObjectId ObjectId { get; }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public class PromptSelectionResultEventArgs : EventArgs
    {
        internal PromptSelectionResultEventArgs(PromptSelectionResult result) { Result = result; }
        public PromptSelectionResult Result { get; }
    }

    public class SelectedObject
    {
        internal SelectedObject(ObjectId id) { ObjectId = id; }
        public ObjectId ObjectId { get; }
    }

    public class SelectionSet : IEnumerable<SelectedObject>
    {
        private readonly ObjectId[] _ids;

        private SelectionSet(ObjectId[] ids) { _ids = ids; }

        public int Count => _ids.Length;

        public SelectedObject this[int index] => new SelectedObject(_ids[index]);

        public IEnumerator<SelectedObject> GetEnumerator() => _ids.Select(id => new SelectedObject(id)).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public static SelectionSet FromObjectIds(ObjectId[] ids) => new SelectionSet(ids.ToArray());

        public ObjectId[] GetObjectIds() => _ids.ToArray();
    }

    /// <summary>Keeps the objects whose kind (DxfCode.Start) is one of the comma-separated names.</summary>
    public class SelectionFilter
    {
        private readonly TypedValue[] _values;

        public SelectionFilter(TypedValue[] value) { _values = value; }

        /// <summary>
        /// Only DxfCode.Start entries are checked here, and a name matches only exactly or as a
        /// lone "*". AutoCAD's filter also applies the other group codes, logical operators such as
        /// "&lt;or", and wildcard patterns within names.
        /// </summary>
        internal bool Allows(ObjectId id)
        {
            foreach (var v in _values.Where(v => v.TypeCode == (int)DxfCode.Start))
            {
                var names = ((string)v.Value).Split(',').Select(n => n.Trim());
                if (!names.Any(n => n == "*" || string.Equals(n, id.Object?.DxfName, StringComparison.OrdinalIgnoreCase))) return false;
            }
            return true;
        }
    }

    public class PointMonitorEventArgs : EventArgs
    {
        internal PointMonitorEventArgs(Point3d point) { Context = new InputPointContext(point); }
        public InputPointContext Context { get; }
    }

    public class InputPointContext
    {
        internal InputPointContext(Point3d point) { ComputedPoint = point; }
        public Point3d ComputedPoint { get; }
    }

    public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);

    public delegate void PromptSelectionResultEventHandler(object sender, PromptSelectionResultEventArgs e);

    /// <summary>The document's command line. See the file header for how prompts are answered.</summary>
    public sealed class Editor
    {
        private ObjectId[] _implied = new ObjectId[0];

        internal Editor(ApplicationServices.Document document) { Document = document; }

        internal ApplicationServices.Document Document { get; }

        /// <summary>Answers for the coming prompts, taken first in, first out.</summary>
        public Queue<object> Answers { get; } = new Queue<object>();

        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        public event EventHandler EnteringQuiescentState;
        public event PointMonitorEventHandler PointMonitor;
        public event PromptSelectionResultEventHandler PromptedForSelection;

        internal void OnQuiescent() => EnteringQuiescentState?.Invoke(this, EventArgs.Empty);

        public void WriteMessage(string message) => Console.Write(message);

        private object Next(string message)
        {
            if (!string.IsNullOrEmpty(message)) Console.Write(message);
            var answer = Answers.Count > 0 ? Answers.Dequeue() : null;
            Console.WriteLine(answer == null ? " *Cancel*" : answer is Array a ? $" {a.Length} object(s)" : " " + answer);
            return answer;
        }

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));

        /// <summary>
        /// AllowArbitraryInput, UseBasePoint and BasePoint have no effect here. AutoCAD draws a
        /// rubber-band line from the base point when UseBasePoint is set.
        /// </summary>
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            var a = Next(options.Message);
            if (a is Point3d p)
            {
                PointMonitor?.Invoke(this, new PointMonitorEventArgs(p));
                return new PromptPointResult(PromptStatus.OK, p);
            }
            if (a is string k && options.Keywords.Any(x => string.Equals(x, k, StringComparison.OrdinalIgnoreCase)))
                return new PromptPointResult(PromptStatus.Keyword, default(Point3d), k);
            if (a is string s && s.Length == 0 && options.AllowNone) return new PromptPointResult(PromptStatus.None, default(Point3d));
            return new PromptPointResult(PromptStatus.Cancel, default(Point3d));
        }

        public PromptIntegerResult GetInteger(PromptIntegerOptions options)
        {
            var a = Next(options.Message);
            // An out-of-range integer ends the prompt with Error here. AutoCAD reports the limits
            // and prompts again.
            if (a is int i && i >= options.LowerLimit && i <= options.UpperLimit) return new PromptIntegerResult(PromptStatus.OK, i);
            return new PromptIntegerResult(a == null ? PromptStatus.Cancel : PromptStatus.Error, 0);
        }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            var a = Next(options.Message);
            if (a is ObjectId id && !id.IsNull && !id.IsErased)
            {
                if (options.Allows(id.Object)) return new PromptEntityResult(PromptStatus.OK, id);
                // A disallowed pick ends the prompt with Error here. AutoCAD shows the reject
                // message and prompts again.
                WriteMessage(options.RejectMessage ?? string.Empty);
                return new PromptEntityResult(PromptStatus.Error, ObjectId.Null);
            }
            return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null);
        }

        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter) =>
            Select(options.MessageForAdding, filter, options.SingleOnly);

        private PromptSelectionResult Select(string message, SelectionFilter filter, bool single)
        {
            var a = Next(message);
            if (!(a is ObjectId[] ids)) return new PromptSelectionResult(PromptStatus.Cancel, null);
            var kept = ids.Where(id => !id.IsNull && !id.IsErased && (filter == null || filter.Allows(id))).Distinct().ToArray();
            if (single) kept = kept.Take(1).ToArray();
            return kept.Length == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, SelectionSet.FromObjectIds(kept));
        }

        /// <summary>The pick-first set a host or test set with SetImpliedSelection.</summary>
        public PromptSelectionResult SelectImplied()
        {
            var ids = _implied.Where(id => !id.IsErased).ToArray();
            return ids.Length == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, SelectionSet.FromObjectIds(ids));
        }

        public void SetImpliedSelection(ObjectId[] selectedObjects) => _implied = selectedObjects ?? new ObjectId[0];

        public void SetImpliedSelection(SelectionSet selectionSet) => _implied = selectionSet?.GetObjectIds() ?? new ObjectId[0];

        /// <summary>Echoes the command; a "\" argument pauses for a queued selection answer.</summary>
        public Task CommandAsync(params object[] parameter)
        {
            // No command runs here: the call only echoes its arguments and returns a completed
            // task. AutoCAD executes the command, and its task completes when the command does.
            Console.WriteLine("Command: " + string.Join(" ", parameter.Select(p => p?.ToString())));
            if (parameter.Any(p => p as string == "\\"))
                PromptedForSelection?.Invoke(this, new PromptSelectionResultEventArgs(Select(null, null, false)));
            return Task.FromResult(0);
        }

        public void Regen() => Runtime.Overrule.Draw(Document.Database);

        public void UpdateScreen() => Runtime.Overrule.Draw(Document.Database);

        /// <summary>
        /// Does nothing here. AutoCAD updates the display to show changes made to the layer table.
        /// </summary>
        public void ApplyCurDwgLayerTableChanges() { }

        public ViewTableRecord GetCurrentView() => _view ?? new ViewTableRecord();

        public void SetCurrentView(ViewTableRecord value) => _view = value;

        private ViewTableRecord _view;
    }
}

// Stand-in for the CAD host's application and documents (not the real API): one open document
// with an in-memory database and a console editor. Windows are shown as plain WPF windows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public enum DocumentLockMode
    {
        ProtectedAutoWrite = 4,
        ForReadAndWriteGlobal = 8
    }

    public sealed class DocumentLock : IDisposable
    {
        /// <summary>
        /// Does nothing, and LockDocument takes no lock in this stub, unlike the host, where the
        /// document stays locked until its lock is disposed.
        /// </summary>
        public void Dispose() { }
    }

    public class CommandEventArgs : EventArgs
    {
        internal CommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }
        public string GlobalCommandName { get; }
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs { }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public sealed class Document
    {
        internal Document(Database database, string name)
        {
            Database = database;
            Name = name;
            Editor = new Editor(this);
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; }
        public TransactionManager TransactionManager => Database.TransactionManager;

        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;

        public DocumentLock LockDocument() => new DocumentLock();

        public DocumentLock LockDocument(DocumentLockMode lockMode, string globalCommandName, string localCommandName, bool promptIfFails) =>
            new DocumentLock();

        /// <summary>Echoes the command line; a command the host has registered runs, others only raise the command events.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            Console.WriteLine("Command: " + command);
            var name = command.Trim().Split(' ')[0].TrimStart('_', '.');
            // Runs the command at once and then always raises CommandEnded, unlike the host, which
            // queues the string to run later when the command line is idle.
            Application.RunCommand(name);
            CommandEnded?.Invoke(this, new CommandEventArgs(name));
        }
    }

    /// <summary>The open documents; the host starts with one, which is the active one.</summary>
    public sealed class DocumentCollection : IEnumerable
    {
        private readonly List<Document> _documents = new List<Document>();
        private Document _active;

        internal DocumentCollection() { Add(new Document(new Database(true, false), "Drawing1.dwg")); }

        public Document MdiActiveDocument
        {
            get => _active;
            set
            {
                if (_active == value) return;
                if (_active != null) DocumentToBeDeactivated?.Invoke(this, new DocumentCollectionEventArgs());
                _active = value;
                HostApplicationServices.WorkingDatabase = value?.Database;
                if (value != null) DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs());
            }
        }

        public Document CurrentDocument => _active;

        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;

        internal Document Add(Document document)
        {
            _documents.Add(document);
            if (_active == null) MdiActiveDocument = document;
            return document;
        }

        public IEnumerator GetEnumerator() => _documents.ToList().GetEnumerator();
    }

    public static class DocumentCollectionExtension
    {
        /// <summary>Opens a drawing saved earlier in this session with Database.SaveAs.</summary>
        public static Document Open(this DocumentCollection documents, string fileName, bool forReadOnly)
        {
            var db = Database.Saved(fileName) ?? throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "no drawing at " + fileName);
            return documents.Add(new Document(db, fileName));
        }
    }

    /// <summary>The host's main window stand-in: a handle for owning dialogs.</summary>
    public sealed class Window
    {
        /// <summary>
        /// Always zero in this stub, unlike the host, which gives its main window's handle.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
    }

    public class Application
    {
        private static readonly Dictionary<string, Action> Commands = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>
        /// A fixed value in this stub, unlike the host, where it reports the running release.
        /// </summary>
        public static Version Version => new Version(23, 1);

        public static Window MainWindow { get; } = new Window();

        /// <summary>A host registers each command method by its global name.</summary>
        public static void RegisterCommand(string globalName, Action command) => Commands[globalName] = command;

        internal static bool IsCommand(string name) => Commands.ContainsKey(name);

        /// <summary>Runs a registered command, then lets the editor go quiescent.</summary>
        public static bool RunCommand(string globalName)
        {
            if (!Commands.TryGetValue(globalName, out var command)) return false;
            command();
            DocumentManager.MdiActiveDocument?.Editor.OnQuiescent();
            return true;
        }

        public static bool? ShowModalWindow(IntPtr owner, System.Windows.Window formToShow, bool persistSizeAndPosition)
        {
            new System.Windows.Interop.WindowInteropHelper(formToShow).Owner = owner;
            return formToShow.ShowDialog();
        }

        public static void ShowModelessWindow(IntPtr owner, System.Windows.Window formToShow, bool persistSizeAndPosition)
        {
            new System.Windows.Interop.WindowInteropHelper(formToShow).Owner = owner;
            formToShow.Show();
        }
    }

    namespace Core
    {
        /// <summary>The same application, under the name the core services use.</summary>
        public sealed class Application : ApplicationServices.Application { }
    }
}

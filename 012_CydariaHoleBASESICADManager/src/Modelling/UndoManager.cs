/*
 * Groups the edits made in one session into a single named undo group and lets that session's work
 * be undone later. Creating an instance writes a group-start boundary whose name ends with the
 * session id, and Dispose writes the matching close, so the edits belong inside a using block. The
 * static methods scan the host's undo history for entries that start with "CYTEZA " and end with
 * the session id. Undo issues an UNDO command sized from the first such entry.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using System;
using System.Collections.ObjectModel;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// This class writes an undo boundary and provides the ability to undo
    /// all actions from that point forward
    /// </summary>
    public class UndoManager : IDisposable
    {
        private string _name;
        private int _sessionId = -1;

        public UndoManager(string undoBoundaryName, int sessionId)
        {
            // The session id must be set before the name is built, because GetUndoBoundaryName
            // reads it.
            _sessionId = sessionId;
            _name = GetUndoBoundaryName(undoBoundaryName);
            Utils.WriteUndoBoundary(HostApplicationServices.WorkingDatabase,
                UndoBoundaryEnum.CreateGroup, _name);
        }

        public void Dispose()
        {
            Utils.WriteUndoBoundary(HostApplicationServices.WorkingDatabase,
                UndoBoundaryEnum.CloseGroup, _name);
        }

        /// <summary>
        /// The name looks like "CYTEZA cmd 7". The session id at the end is what the history
        /// search below matches on.
        /// </summary>
        private string GetUndoBoundaryName(string commandName)
        {
            return $"CYTEZA {commandName} {_sessionId}";
        }

        public static int GetUndoIndex(int sessionId)
        {
            int undoIndex = -1;
            ObservableCollection<string> undoHistory = Utils.GetUndoHistory();
            if (undoHistory?.Count > 0)
            {
                for (int i = 0; i < undoHistory.Count; i++)
                {
                    // The leading space in the suffix stops session 7 from matching an entry that
                    // ends in "17". Only the prefix test ignores case.
                    if (undoHistory[i].StartsWith("CYTEZA ", StringComparison.CurrentCultureIgnoreCase) &&
                        undoHistory[i].EndsWith($" {sessionId}"))
                    {
                        undoIndex = i;
                        break;
                    }
                }
            }
            return undoIndex;
        }

        public static int GetUndoCount(int sessionId)
        {
            int undoCount = 0;
            ObservableCollection<string> undoHistory = Utils.GetUndoHistory();
            if (undoHistory?.Count > 0)
            {
                for (int i = 0; i < undoHistory.Count; i++)
                {
                    if (undoHistory[i].StartsWith("CYTEZA ", StringComparison.CurrentCultureIgnoreCase) &&
                        undoHistory[i].EndsWith($" {sessionId}"))
                    {
                        // Every matching entry is counted, unlike GetUndoIndex, which stops at the
                        // first match.
                        undoCount ++;
                    }
                }
            }
            return undoCount;
        }

        public static void Undo(int sessionId)
        {
            int undoIndex = GetUndoIndex(sessionId);
            if (undoIndex > -1)
            {
                // Undoes index + 1 steps, so a match at index 0 sends "_.UNDO 1 ". The trailing
                // space ends the command input. SendStringToExecute queues the command, so it runs
                // after this method returns rather than inside it.
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute($"_.UNDO {undoIndex + 1} ", false, false, false);
            }
        }

    }
}

/*
 * Carries one import message and its severity (information, warning or error) to handlers of a
 * document-import event, both settable after construction.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Import.Documents
{
    public class DocumentImportEventArgs : EventArgs
    {
        public enum MessageType
        {
            Information = 0,
            Warning = 1,
            Error = 2
        }

        public string Message { get; set; }

        public MessageType Type { get; set; }

        public DocumentImportEventArgs(string message, MessageType type)
        {
            Message = message;
            Type = type;
        }
    }
}

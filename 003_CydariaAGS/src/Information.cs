/*
 * Adds constructors that fill a COMInformation in one call, each taking more of the fields than
 * the one before. Each sets CharacterEnd before CharacterStart, which the setters need on a new
 * object.
 */
using System;


namespace Cydaria.AGS
{
    /// <summary>
    /// Information is a class used to add messages.
    /// These Information objects are retrived by the GetDiagnostics()
    /// function located in Editor class.
    /// </summary>
    public class Information : COMInformation
    {
        #region "Construction"

        public Information() 
        {

        }

        /// <summary>
        /// The end comes before the start in the parameter list, and FilePath is not set, so
        /// FileName returns empty.
        /// </summary>
        public Information(COMInformation.Type informationType, int lineNumber, int characterEnd, int characterStart, int messageNumber)
        {
            ObjectType = informationType;
            this.LineNumber = lineNumber;
            // For (Error, 3, 10, 4, 7), End becomes 10 while start is still 0, then Start 4 passes
            // the check against 10; setting Start first would throw, because the end would still
            // be 0.
            this.CharacterEnd = characterEnd;
            this.CharacterStart = characterStart;
            this.MessageNumber = messageNumber;
        }

        public Information(COMInformation.Type informationType, int lineNumber, int characterEnd, int characterStart, int messageNumber, string groupName)
        {
            ObjectType = informationType;
            this.LineNumber = lineNumber;
            this.CharacterEnd = characterEnd;
            this.CharacterStart = characterStart;
            this.MessageNumber = messageNumber;
            // Replaces the default group "General".
            this.GroupName = groupName;
        }

        /// <summary>
        /// The only constructors that set FilePath, so FileName can return a name.
        /// </summary>
        public Information(COMInformation.Type informationType, string filePath, int lineNumber, int characterEnd, int characterStart, int messageNumber, string groupName)
        {
            ObjectType = informationType;
            this.FilePath = filePath;
            this.LineNumber = lineNumber;
            this.CharacterEnd = characterEnd;
            this.CharacterStart = characterStart;
            this.MessageNumber = messageNumber;
            this.GroupName = groupName;
        }

        public Information(COMInformation.Type informationType, string filePath, int lineNumber, int characterEnd, int characterStart, int messageNumber, string groupName, string extraMessage)
        {
            ObjectType = informationType;
            this.FilePath = filePath;
            this.LineNumber = lineNumber;
            this.CharacterEnd = characterEnd;
            this.CharacterStart = characterStart;
            this.MessageNumber = messageNumber;
            this.GroupName = groupName;
            // Supplies the text put in place of "%%" when the message is looked up.
            this.ExtraMessage = extraMessage;
        }

       #endregion

    }
}

/*
 * Holds one diagnostic, an error or a warning, with its file path, group, line, character span and
 * a message number. The message number is turned into text by RetrieveMessage, which reads an XML
 * resource embedded in the running assembly and puts ExtraMessage wherever the text has "%%".
 * ToString, ComToString and ToStringOptions return the fields joined by "~", with the looked-up
 * message last; ToStringMissing uses a separator the caller chooses and leaves out the message
 * text. CharacterStart and CharacterEnd both start at 0 and each setter checks against the other's
 * current value, so the order in which they are set matters.
 */
using System;
using System.Xml;
using System.IO;
using Cydaria.AGS;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Cydaria.AGS
{
    [Guid("1C8418CD-05FE-468b-BB0B-636C37102D55"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    /// <summary>
    /// Information is a class used to add messages.
    /// These Information objects are retrived by the GetDiagnostics()
    /// function located in Editor class.
    /// </summary>
    public class COMInformation
    {
        #region Attributes
        /// <summary>
        /// Filled in only as a side effect of reading FileName; nothing else reads it.
        /// </summary>
        string fileName= "";
        string filePath="";
        /// <summary>
        /// Until ObjectType is set this holds the enum's first member, Error, so a new object
        /// reports itself as an error.
        /// </summary>
        Type informationType;
        int lineNumber;
        int characterStart;
        int characterEnd;
        /// <summary>
        /// Stays -1 until a caller sets MessageNumber; Message and the ToString methods look this
        /// number up as an element ID in the message resource.
        /// </summary>
        int messageNumber = -1;
        string groupName = "General";
        string extraMessage = "";
        #endregion

        #region "Construction"
        public COMInformation()
        {
            
        }

       #endregion
        
        #region methods
        public override string ToString()
        {
            string output = "";

            // Any value other than Error is shown as "Warning".
            if (this.informationType == COMInformation.Type.Error)
                output = "Error";
            else
                output = "Warning";


            // Gives for example "FilePath: x~Group Name: General~Information Type:
            // Error~LineNumber: 3~...~Message: text", with "~" between fields, and reads the
            // message resource on every call.
            return "FilePath: " + this.FilePath + 
                "~Group Name: " + this.GroupName +
                "~Information Type: " + output +
                "~LineNumber: " + this.LineNumber +
                "~Character Start: " + this.CharacterStart +
                "~Character End: " + this.CharacterEnd + 
                "~Message: " + RetrieveMessage(this.messageNumber, this.extraMessage);
        }


        /// <summary>
        /// Same text as ToString, except that the "FilePath: ...~" part comes first only when
        /// filePath is true.
        /// </summary>
        public string ToStringOptions(bool filePath)
        {
            string output = "";

            if (this.informationType == COMInformation.Type.Error)
                output = "Error";
            else
                output = "Warning";

            string filePathText = string.Empty;
            if (filePath)
                filePathText = "FilePath: " + this.FilePath + "~";
            

            return filePathText +
                "Group Name: " + this.GroupName +
                "~Information Type: " + output +
                "~LineNumber: " + this.LineNumber +
                "~Character Start: " + this.CharacterStart +
                "~Character End: " + this.CharacterEnd +
                "~Message: " + RetrieveMessage(this.messageNumber, this.extraMessage);
        }


        /// <summary>
        /// Builds exactly the same string as ToString.
        /// </summary>
        public string ComToString()
        {
            string output = "";

            if (this.informationType == COMInformation.Type.Error)
                output = "Error";
            else
                output = "Warning";


            return "FilePath: " + this.FilePath +
                "~Group Name: " + this.GroupName +
                "~Information Type: " + output +
                "~LineNumber: " + this.LineNumber +
                "~Character Start: " + this.CharacterStart +
                "~Character End: " + this.CharacterEnd +
                "~Message: " + RetrieveMessage(this.messageNumber, this.extraMessage);
        }

        /// <summary>
        /// Puts newLineString between the fields and ends with an empty "Message: ", so it never
        /// reads the message resource.
        /// </summary>
        public string ToStringMissing(string newLineString)
        {
            string output = string.Empty;

            if (this.informationType == COMInformation.Type.Error)
                output = "Error";
            else
                output = "Warning";


            return "FilePath: " + this.FilePath + newLineString +
                "Group Name: " + this.GroupName + newLineString +
                "Information Type: " + output + newLineString +
                "LineNumber: " + this.LineNumber + newLineString +
                "Character Start: " + this.CharacterStart + newLineString +
                "Character End: " + this.CharacterEnd + newLineString +
                "Message: ";
        }


        
        /// <summary>
        /// The file name is extracted from the file path and returned.
        /// </summary>
        public string FileName
        {
            get
            {
                // Takes the text between the last backslash and the last dot; for
                // "C:\data\site.ags" that is index 7 to 12, giving "site".
                int beginChar = this.filePath.LastIndexOf('\\');
                int endChar = this.filePath.LastIndexOf('.');

                // With no backslash or no dot in the path the name is empty, and the cached field
                // keeps its old value.
                if (beginChar < 0 || endChar < 0)
                    return String.Empty;

                this.fileName = this.filePath.Substring(beginChar + 1, endChar - beginChar - 1);

                return this.fileName;

            }
        }

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }

        }
       
        public int LineNumber
        {
            get
            {
                return lineNumber;
            }
            set
            {
                // Zero is allowed; only negative line numbers are rejected.
                if (value < 0)
                    throw new AGSException("Line number can not be less than zero");

                lineNumber = value;
            }

        }

        public int CharacterStart
        {
            get
            {
                return characterStart;
            }

            set
            {
                // Because characterEnd is still 0 on a new object, any positive start set before
                // the end throws here, so set CharacterEnd first.
                if (value > this.characterEnd)
                    throw new AGSException("Start character can not be beyond end character");

                characterStart = value;
            }
        }

        public int CharacterEnd
        {
            get
            {
                return characterEnd;
            }
            set
            {
                // A negative end throws on a new object, since characterStart starts at 0.
                if (value < this.characterStart)
                    throw new AGSException("End character can not be before start character");

                characterEnd = value;
            }
        }

        public int MessageNumber
        {
            get { return messageNumber; }
            set { messageNumber = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public COMInformation.Type ObjectType
        {
            get { return this.informationType; }
            set { this.informationType = value; }
        }

        public string ExtraMessage
        {
            get { return extraMessage; }
            set { extraMessage = value; }
        }

        public string Message
        {
            get { return RetrieveMessage(this.messageNumber, this.extraMessage); }
        }

        
        /// <summary>
        /// Opens the AGS XML file (the message file). A XmlDocument class is
        /// used to manipulate the file. The message is formatted by inserting
        /// the corrosponding extra message to the invalid ordering sYmbol.
        /// </summary>
        /// <param name="messNumber">The message ID</param>
        /// <param name="extraMess">The extra message contents</param>
        /// <returns>The string message</returns>
        public static string RetrieveMessage(int messNumber, string extraMess)
        {
            XmlDocument xmlFile = new XmlDocument();

            // The resource name is the assembly name followed by ".ags.ErrorMessages.xml", so the
            // file must be embedded under that path.
            string fname = Assembly.GetExecutingAssembly().GetName().Name + ".ags.ErrorMessages.xml";

            using (Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream(fname))
            {
                // The whole resource is loaded again on each call; nothing is cached between
                // lookups.
                xmlFile.Load(str);
            }


            // XmlDocument.GetElementById only matches attributes declared as ID type in the
            // document's DTD; with message "Group %% missing" and extraMess "ABC" the result is
            // "Group ABC missing".
            return xmlFile.GetElementById(messNumber.ToString()).InnerText.Replace("%%", extraMess);
        }

        #endregion

        /// <summary>
        /// Nested type, referred to elsewhere as COMInformation.Type.
        /// </summary>
        public enum Type
        {
            Error,
            Warning
        }

    }
}

using System;
using System.Collections;
using System.Text;
using System.Data.Common;
using System.Xml;
using System.IO;

namespace Cydaria.AGS
{
    /// <summary>
    /// Base for savers that report progress. The defaults do nothing, report failure, and claim one
    /// progress event, so subclasses override what they support.
    /// </summary>
    public abstract class Saving
    {
        /// <summary>
        /// Delegate for events
        /// </summary>
        public delegate void EventHandler();

        /// <summary>
        /// Event to be fired to notify subscribers of new phase (called at end of multiple events)
        /// </summary>
        public virtual event Saving.EventHandler SavePhase;

        /// <summary>
        /// Event to be fired to notify subscribers of all events ended (can only be called once)
        /// </summary>
        public virtual event Saving.EventHandler SaveEnded;

        /// <summary>
        /// Constructor
        /// </summary>
        public Saving()
        {
        }

        /// <summary>
        /// Save to a file (with the compression)
        /// </summary>
        /// <param name="b">Use compression</param>
        /// <param name="fileName">File path</param>
        public virtual void Save(bool b, string fileName)
        {
        }

        /// <summary>
        /// Save to a file (with the compression and on the cite)
        /// </summary>
        /// <param name="b">Use compression</param>
        /// <param name="fileName">File path</param>
        public virtual void Save(bool b, string fileName, bool o)
        {
        }

        /// <summary>
        /// Save to a file (with the compression and for the ags version)
        /// </summary>
        /// <param name="b">Use compression</param>
        /// <param name="fileName">File path</param>
        /// <param name="o">On cite</param>
        public virtual void Save(bool b, string fileName, bool o, double agsVersion)
        {
        }

        /// <summary>
        /// Starts save as a thread
        /// </summary>
        /// <param name="b">Use compression</param>
        /// <param name="fileName">File path</param>
        public virtual void BeginSave(bool b, string fileName)
        {
        }

        /// <summary>
        /// Starts save as a thread with a cite flag
        /// </summary>
        /// <param name="b">Use compression</param>
        /// <param name="fileName">File path</param>
        /// <param name="o">On cite</param>
        public virtual void BeginSave(bool b, string fileName, bool o)
        {
        }

        /// <summary>
        /// If the event is a file save event the result is the return value (true or false)
        /// </summary>
        /// <returns>Did the save work</returns>
        public virtual bool Result()
        {
            return false;
        }

        /// <summary>
        /// The total number of called events to SavePhase (Used for display listeners)
        /// </summary>
        /// <returns>Event total</returns>
        public virtual int EventTotal()
        {
            return 1; //number of file paths
        }
    }

    /// <summary>
    /// Class to produce AGS Submission CompareInfo, Warning or Error messages
    /// </summary>
    public class SaveMessages : Saving
    {
        private bool _result;
        private string _outputFileName = "";
        private MessageType _messageType;
        private object[] _data = new object[0];
        private bool _compressed;
        private string _subName1 = "";
        private string _subName2 = "";
        private string[] _subFiles1 = new string[0];
        private string[] _subFiles2 = new string[0];

        /// <summary>
        /// Enumeration of message types
        /// </summary>
        public enum MessageType
        {
            Compare,
            ErrorWarn
        }

        /// <summary>
        /// Event to be fired to notify subscribers of
        /// new phase (called at end of multiple events)
        /// </summary>
        public override event Saving.EventHandler SavePhase;

        /// <summary>
        /// Event to be fired to notify subscribers of
        /// all events ended (can only be called once)
        /// </summary>
        public override event Saving.EventHandler SaveEnded;

        /// <summary>
        /// Constructor with no information
        /// </summary>
        public SaveMessages()
        {
        }

        /// <summary>
        /// Constructor for error and warning messages
        /// </summary>
        /// <param name="messageType">The type of message (type Error or Message)</param>
        /// <param name="messages">Information containing the messages</param>
        /// <param name="files">Array of files parsed in sumission 1</param>
        public SaveMessages(MessageType messageType, Information[] messages, string[] files)
        {
            // The messages are stored as plain objects and cast back to Information or CompareInfo
            // on saving. An element of another type becomes null and makes the save fail.
            _data = messages;
            _subFiles1 = files;
            _messageType = messageType;
        }

        /// <summary>
        /// Constructor for CompareInfo messages
        /// </summary>
        /// <param name="messageType">The type a message (type For)</param>
        /// <param name="submissionName1">The name of submission 1</param>
        /// <param name="files1">The files parsed in submission 1</param>
        /// <param name="submissionName2">The name of submission 2</param>
        /// <param name="files2">The files parsed in submission 2</param>
        /// <param name="messages">The CompareInfo information containing messages</param>
        public SaveMessages(MessageType messageType, string submissionName1, string[] files1, string submissionName2, string[] files2, CompareInfo[] messages)
        {
            _subName1 = submissionName1;
            _subName2 = submissionName2;
            _subFiles1 = files1;
            _subFiles2 = files2;
            _data = messages;
            _messageType = messageType;
        }

        /// <summary>
        /// Save to a file
        /// </summary>
        /// <param name="compressed">Use compression</param>
        /// <param name="fileName">File path</param>
        public override void Save(bool compressed, string fileName, bool ordered, double agsVersion)
        {
            Save(compressed, fileName);
        }

        /// <summary>
        /// Save to a file (with the compression)
        /// </summary>
        /// <param name="compressed">Use compression</param>
        /// <param name="fileName">File path</param>
        public override void Save(bool compressed, string fileName)
        {
            _outputFileName = fileName;
            _compressed = compressed;

            // A SaveMessages built with the empty constructor keeps the default type, Compare, so
            // it writes a comparison report with no entries.
            if (_messageType == MessageType.Compare)
            {
                SaveCompareMessages();
            }
            else if (_messageType == MessageType.ErrorWarn)
            {
                SaveErrorMessages();
            }
        }

        /// <summary>
        /// Save Error (and warning) messages
        /// </summary>
        public void SaveErrorMessages()
        {
            try
            {
                XmlDocument errorDoc = new XmlDocument();
                // The error text is read from an XML file embedded in this assembly, located by
                // the assembly's own name. Renaming the assembly or moving the file breaks the
                // lookup and the save fails through the catch below.
                string resourcePath = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".ags.ErrorMessages.xml";

                using (Stream file = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath))
                {
                    errorDoc.Load(file);
                }

                string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The writer is closed only on success. If an exception occurs after this point,
                // the stream stays open until it is collected.
                FileStream fs = File.Create(_outputFileName);
                StreamWriter sw = new StreamWriter(fs);

                ArrayList writtenErrors = new ArrayList();
                ArrayList writtenWarnings = new ArrayList();

                StringBuilder warningText = new StringBuilder();
                StringBuilder errorText = new StringBuilder();
                for (int i = 0; i < _data.Length; i++)
                {
                    Information messageCollection = _data[i] as Information;

                    string messageOut = "";

                    // In compressed mode the line number and character positions are left out, so
                    // messages from different lines of the same file and group become identical
                    // text and can be merged.
                    if (_compressed)
                    {
                        // GetElementById only finds elements whose ID attribute is declared in a
                        // DTD, so the embedded file must declare one that holds the message
                        // number. If no element matches, this throws and the whole report is
                        // abandoned.
                        messageOut += "FilePath: " + messageCollection.FilePath + sw.NewLine + "Group Name: " + messageCollection.GroupName + sw.NewLine + "Message: " + errorDoc.GetElementById(messageCollection.MessageNumber.ToString()).InnerText.Replace("%%", messageCollection.ExtraMessage);
                    }
                    else
                    {
                        // The uncompressed form already ends with two newlines, and the append
                        // below adds two more, so entries are separated by three blank lines.
                        messageOut = messageCollection.ToStringMissing(sw.NewLine) +
                            errorDoc.GetElementById(
                              messageCollection.MessageNumber.ToString()).
                              InnerText.Replace("%%",
                              messageCollection.ExtraMessage)
                            + sw.NewLine + sw.NewLine;
                    }

                    // Messages that are neither errors nor warnings are formatted but not written,
                    // though they still count towards the progress events.
                    if (messageCollection.ObjectType == COMInformation.Type.Error)
                    {
                        if (!_compressed)
                        {
                            errorText.Append(messageOut + sw.NewLine + sw.NewLine);
                        }
                        else if (!writtenErrors.Contains(messageOut))
                        {
                            errorText.Append(messageOut + sw.NewLine + sw.NewLine);
                            writtenErrors.Add(messageOut);
                        }
                    }
                    else if (messageCollection.ObjectType == COMInformation.Type.Warning)
                    {
                        if (!_compressed)
                        {
                            warningText.Append(messageOut + sw.NewLine + sw.NewLine);
                        }
                        else if (!writtenWarnings.Contains(messageOut))
                        {
                            warningText.Append(messageOut + sw.NewLine + sw.NewLine);
                            writtenWarnings.Add(messageOut);
                        }
                    }

                    // SavePhase is raised once for each message, whatever its type, so EventTotal
                    // returning _data.Length matches the number of events raised.
                    if (SavePhase != null)
                    {
                        SavePhase();
                    }
                }

                //Write other stuff
                sw.WriteLine("The output is produced by KeyAGS v4.2 Data Checker, version " + version);
                sw.WriteLine("Date of Report: " + DateTime.Now.ToString());
                sw.WriteLine("Files checked:");

                for (int i = 0; i < _subFiles1.Length; i++)
                {
                    sw.WriteLine(_subFiles1[i]);
                }

                sw.WriteLine(sw.NewLine + "##########################Structural Warnings#######################");

                sw.Write(warningText);
                sw.WriteLine(sw.NewLine + sw.NewLine);
                sw.WriteLine("##########################Integrity Errors##########################");

                sw.Write(errorText);

                sw.Close();

                _result = true;
            }
            catch (Exception e)
            {
                // Failures are reported only through Result, never rethrown. SaveEnded is raised
                // on both paths, so listeners always get exactly one end notification per save.
                AGSAnalyser.StoreError("Error saving error messages", e);
                _result = false;
            }

            if (SaveEnded != null)
            {
                SaveEnded();
            }
        }

        /// <summary>
        /// Save CompareInfo messages
        /// </summary>
        private void SaveCompareMessages()
        {
            try
            {
                XmlDocument compareDoc = new XmlDocument();
                String resourcePath = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".ags.CompareMessages.xml";

                using (Stream file = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath))
                {
                    compareDoc.Load(file);
                }

                string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                FileStream fs = File.Create(_outputFileName);
                StreamWriter sw = new StreamWriter(fs);

                //Write the info
                StringBuilder builder = new StringBuilder();

                for (int i = 0; i < _data.Length; i++)
                {
                    CompareInfo compareInfo = _data[i] as CompareInfo;

                    // Compare messages are looked up by ID, as the error messages are. A number
                    // with no message throws and aborts the save.
                    builder.Append(compareInfo.ToStringMissing(sw.NewLine) + compareDoc.GetElementById(compareInfo.MessageNumber.ToString()).InnerText.Replace("%%", compareInfo.ExtraMessage) + sw.NewLine + sw.NewLine);

                    if (SavePhase != null)
                        SavePhase();
                }

                //Write other stuff
                sw.WriteLine("This output is produced by KeyAGS v3.2 Data Checker, version " + version);
                sw.WriteLine("Date of Report:" + DateTime.Now.ToString());
                sw.WriteLine(sw.NewLine + "First Submission:" + _subName1);
                sw.WriteLine("Files Present:");

                for (int i = 0; i < _subFiles1.Length; i++)
                {
                    sw.WriteLine(_subFiles1[i]);
                }

                sw.WriteLine(sw.NewLine + "Second Submission:" + _subName2);
                sw.WriteLine("Files Present:");

                for (int i = 0; i < _subFiles2.Length; i++)
                {
                    sw.WriteLine(_subFiles2[i]);
                }

                sw.WriteLine(sw.NewLine + "##########################Submission Differences#######################" + sw.NewLine);
                sw.Write(builder);

                sw.Close();
                _result = true;
            }
            catch (Exception e)
            {
                AGSAnalyser.StoreError("Error saving compare messages", e);
                _result = false;
            }

            if (SaveEnded != null)
                SaveEnded();
        }

        /// <summary>
        /// If the event is a file save event the result is the return value (true or false)
        /// </summary>
        /// <returns>Did the save work</returns>
        public override bool Result()
        {
            return _result;
        }

        /// <summary>
        /// The total number of called events to SavePhase (Used for display listeners)
        /// </summary>
        /// <returns>Event total</returns>
        public override int EventTotal()
        {
            return _data.Length;
        }
    }

    /// <summary>
    /// Class the encapsulates key differences between two
    /// AGS submissions
    /// </summary>
    public class CompareInfo
    {
        private int lineNumber;
        private int characterStart;
        private int characterEnd;
        private string fileName = "";
        private string filePath = "";
        private int messageNumber = -1;
        private string groupName = "General";
        private string extraMessage = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public CompareInfo()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lineNumber">Line number of the difference</param>
        /// <param name="characterEnd">LAST AGS character position for the difference</param>
        /// <param name="characterStart">FIRST AGS character position for the difference</param>
        /// <param name="messageNumber">Original message number</param>
        public CompareInfo(int lineNumber, int characterEnd, int characterStart, int messageNumber)
        {
            this.lineNumber = lineNumber;
            this.characterEnd = characterEnd;
            this.characterStart = characterStart;
            this.messageNumber = messageNumber;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lineNumber">Line number of the difference</param>
        /// <param name="characterEnd">LAST AGS character position for the difference</param>
        /// <param name="characterStart">FIRST AGS character position for the difference</param>
        /// <param name="messageNumber">Original message number</param>
        /// <param name="groupName">Origional group name</param>
        public CompareInfo(int lineNumber, int characterEnd, int characterStart, int messageNumber, string groupName)
        {
            this.lineNumber = lineNumber;
            this.characterEnd = characterEnd;
            this.characterStart = characterStart;
            this.messageNumber = messageNumber;
            this.groupName = groupName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath">File path to the difference</param>
        /// <param name="lineNumber">Line number of the difference</param>
        /// <param name="characterEnd">LAST AGS character position for the difference</param>
        /// <param name="characterStart">FIRST AGS character position for the difference</param>
        /// <param name="messageNumber">Original message number</param>
        /// <param name="groupName">Origional group name</param>
        public CompareInfo(string filePath, int lineNumber, int characterEnd, int characterStart, int messageNumber, string groupName)
        {
            this.filePath = filePath;
            this.lineNumber = lineNumber;
            this.characterEnd = characterEnd;
            this.characterStart = characterStart;
            this.messageNumber = messageNumber;
            this.groupName = groupName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath">File path to the difference</param>
        /// <param name="lineNumber">Line number of the difference</param>
        /// <param name="characterEnd">LAST AGS character position for the difference</param>
        /// <param name="characterStart">FIRST AGS character position for the difference</param>
        /// <param name="messageNumber">Original message number</param>
        /// <param name="groupName">Original group name</param>
        /// <param name="extraMessage">Extra message to be displayed for this message</param>
        public CompareInfo(string filePath, int lineNumber, int characterEnd, int characterStart, int messageNumber, string groupName, string extraMessage)
        {
            this.filePath = filePath;
            this.lineNumber = lineNumber;
            this.characterEnd = characterEnd;
            this.characterStart = characterStart;
            this.messageNumber = messageNumber;
            this.groupName = groupName;
            this.extraMessage = extraMessage;
        }

        /// <summary>
        /// To String
        /// </summary>
        /// <returns>string containing the Compare Information</returns>
        public override string ToString()
        {
            // The same resource that SaveCompareMessages reads.
            XmlDocument file = new XmlDocument();
            string resourcePath = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".ags.CompareMessages.xml";

            using (Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath))
            {
                file.Load(s);
            }

            // Fields are joined with '~' instead of newlines, which keeps the result on one line.
            return "FilePath: " + FilePath + "~Group Name: " + GroupName + "~LineNumber: " + LineNumber + "~Character Start: " + CharacterStart + "~Character End: " + CharacterEnd + "~Message: " + file.GetElementById(messageNumber.ToString()).InnerText.Replace("%%", extraMessage);
        }

        /// <summary>
        /// Collection of info with a new line definition
        /// </summary>
        /// <param name="newLineString">New line string</param>
        /// <returns>Information as a string</returns>
        public string ToStringMissing(string newLineString)
        {
            return "FilePath: " + FilePath + newLineString +
                "Group Name: " + GroupName + newLineString +
                "LineNumber: " + LineNumber + newLineString +
                "Character Start: " + CharacterStart +
                newLineString + "Character End: " +
                this.CharacterEnd +
                newLineString + "Message: ";
        }

        /// <summary>
        /// Getter for filename
        /// </summary>
        public string FileName
        {
            get
            {
                // The name is the text between the last backslash and the last dot. For example,
                // "C:\data\site.ags" gives "site". A path without both characters throws.
                int sInd = this.filePath.LastIndexOf('\\');
                int fInd = this.filePath.LastIndexOf('.');

                if (sInd < 0 || fInd < 0)
                {
                    throw new AGSException("Invalid file path, missing '\\' or '.' character");
                }

                // If the last dot comes before the last backslash, the length becomes negative and
                // Substring throws.
                this.fileName = filePath.Substring(sInd + 1, fInd - sInd - 1);

                return fileName;
            }
        }

        /// <summary>
        /// Getter and setter for filepath
        /// </summary>
        public string FilePath
        {
            set
            {
                filePath = value;
            }

            get
            {
                return filePath;
            }
        }

        /// <summary>
        /// Getter and setter for linenumber
        /// </summary>
        public int LineNumber
        {
            set
            {
                if (value < 0)
                {
                    throw new AGSException("Line number can not be less than zero");
                }

                lineNumber = value;
            }

            get
            {
                return lineNumber;
            }
        }

        /// <summary>
        /// Getter and setter for Character start
        /// </summary>
        public int CharacterStart
        {
            set
            {
                // The bounds are checked against the current opposite field. When widening a range
                // past its old end, set CharacterEnd before CharacterStart.
                if (value > this.characterEnd)
                {
                    throw new AGSException("Start character can not be beyond end character");
                }

                this.characterStart = value;
            }

            get
            {
                return characterStart;
            }
        }

        /// <summary>
        /// Getter and setter for character end
        /// </summary>
        public int CharacterEnd
        {
            set
            {
                if (value < this.characterStart)
                {
                    throw new AGSException("End character can not be before start character");
                }

                this.characterEnd = value;
            }

            get
            {
                return characterEnd;
            }
        }

        /// <summary>
        /// Getter and setter for message number
        /// </summary>
        public int MessageNumber
        {
            set
            {
                messageNumber = value;
            }

            get
            {
                return messageNumber;
            }
        }

        /// <summary>
        /// Group name
        /// </summary>
        public string GroupName
        {
            set
            {
                groupName = value;
            }

            get
            {
                return groupName;
            }
        }

        /// <summary>
        /// Getter and setter for extramessage info
        /// </summary>
        public string ExtraMessage
        {
            set
            {
                extraMessage = value;
            }

            get
            {
                return extraMessage;
            }
        }
    }
}

/*
 * Writes a plain-text report of warning and error items to a file, looking up each item's message
 * text in an XML resource embedded in the assembly. The constructor takes the output path, the
 * items and the checked file names. Save builds the warning and error sections in memory, raising
 * subSave once per item. It then writes the header, the file list and both sections, and raises
 * saveEnded whether or not it succeeded. Result reports the outcome afterwards, and EventTotal
 * gives the number of subSave calls a complete run makes, so a listener can track progress.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using Cydaria.AGS;

namespace Cydaria.AGS
{
    public class SaveErrors
    {
        /// <summary>
        /// Equal to the item count, which is how many times subSave fires when the loop runs to the
        /// end.
        /// </summary>
        private int eventTotal;

        // declare a specific delegate type
        public delegate void SubSave();
        // public event of the above type
        public event SubSave subSave;

        // declare a specific delegate type
        public delegate void SaveEnded();
        // public event of the above type
        public event SaveEnded saveEnded;

        private string outputFileName = "";
        private Information[] warnErr = new Information[0];
        private string[] files = new string[0];
        /// <summary>
        /// Starts true, so Result reports success if it is read before Save has run.
        /// </summary>
        private bool result = true;


        public SaveErrors(string outputFileName, Information[] warnErr, string[] files)
        {
            this.outputFileName = outputFileName;
            this.warnErr = warnErr;
            this.files = files;
            // A null warnErr throws here rather than later in Save.
            this.eventTotal = warnErr.Length;
        }
        
        public void Save()
        {
            try
            {
                // Load errormessages and get the version number

                XmlDocument xmldoc = new XmlDocument();

                // The resource name is the assembly's name followed by a fixed suffix.
                string fileName = Assembly.GetExecutingAssembly().GetName().Name + ".ags.ErrorMessages.xml";

                using (System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
                {
                    xmldoc.Load(stream);
                }

                string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    
                // File.Create replaces any existing file at this path.
                FileStream fs = File.Create(outputFileName);
                StreamWriter sw = new StreamWriter(fs);

                // Both sections are gathered as strings first because items arrive mixed, while
                // the report writes all warnings before all errors.
                string warning = "";
                string error = "";

                // Loop through warnings and errors

                for (int w = 0; w < warnErr.Length; w++)
                {
                    // Errors are in GroupError class
                    if ((int)warnErr[w].ObjectType == (int)GroupError.Type.Error)
                    {
                        // Message text comes from the message whose id is the message number, with
                        // %% replaced by the item's extra text. A missing message throws and the
                        // whole save fails.
                        error += warnErr[w].ToStringMissing(sw.NewLine) + xmldoc.GetElementById(warnErr[w].MessageNumber.ToString()).InnerText.Replace("%%", warnErr[w].ExtraMessage) + sw.NewLine + sw.NewLine;
                    }

                    // Warnings are in COMInformation
                    else if (warnErr[w].ObjectType == COMInformation.Type.Warning)
                    {
                        warning += warnErr[w].ToStringMissing(sw.NewLine) + xmldoc.GetElementById(warnErr[w].MessageNumber.ToString()).InnerText.Replace("%%", warnErr[w].ExtraMessage) + sw.NewLine + sw.NewLine;
                    }

                    // Raised for every item, including those that match neither type and so add no
                    // text.
                    if (subSave != null)
                    {
                        subSave();
                    }
                }

                // Write out to the txt file
                sw.WriteLine("This output is produced by KeyAGS v4 Data Checker, version " + assemblyVersion);
                sw.WriteLine("Date of Report: " + DateTime.Now.ToString());
                sw.WriteLine("Files checked:");

                for (int i = 0; i < files.Length; i++)
                {
                    sw.WriteLine(files[i]);
                }
                
                sw.WriteLine(sw.NewLine + "##########################Structural Warnings#######################");
                sw.Write(warning);

                sw.WriteLine(sw.NewLine + sw.NewLine);
                sw.WriteLine("##########################Integrity Errors##########################");
                sw.Write(error);

                sw.Close();

                result = true;
            }
            catch (System.Exception)
            {
                // Any failure, such as an unwritable path or a message id with no matching
                // element, only sets result false and is not rethrown.
                result = false;
            }

            // Raised after both success and failure, so listeners must call Result to learn which
            // one happened.
            if (saveEnded != null)
            {
                saveEnded();
            }
        }

        public bool Result()
        {
            return result;
        }

        
        public int EventTotal
        {
            get
            {
                return eventTotal;
            }
        }

    }
}

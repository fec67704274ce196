using System.Collections.Generic;
using System.Data;
using Cydaria.AGS.dictionary;
using Cydaria.AGS.Utils;

namespace Cydaria.AGS.excel
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Implementation of the AGSConversion interface.
    /// Interface for the COM conversion object
    /// Allows Excel and other COM interop compatible applications to create AGS Files
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("FF0A0EC8-EB00-4fbd-B646-57E133A0463F")]
    [ComVisible(true)]                            
    public class AGSConversion
    {        
        /// <summary>
        /// Holds the stored sheet data, version and errors; every save reads from this object, so
        /// StoreData must run before CreateAGSFile.
        /// </summary>
        private ProjectSubmission _projectSubmission;
        /// <summary>
        /// Starts as an empty dictionary until AddDictionary replaces it; sheets made before that
        /// call keep the dictionary they were given.
        /// </summary>
        private Dict _dictionary = new Dict();
        private List<AGSExcelSheet> _sheets = new List<AGSExcelSheet>();
        /// <summary>
        /// Sheets flagged as abbreviation, code, unit or dictionary sheets are kept apart so they
        /// can be stored before the data sheets.
        /// </summary>
        private List<AGSExcelSheet> _definedSheets = new List<AGSExcelSheet>();
        
        /// <summary>
        /// Class constructor
        /// </summary>
        public AGSConversion(DataSet initialDataSet = null)
        {
            _projectSubmission = new ProjectSubmission("newProject", initialDataSet);
        }

        
        /// <summary>
        /// Method to add a new dictionary to the project
        /// </summary>
        /// <param name="dict">Dictionary to be added to the project</param>
        public void AddDictionary(Cydaria.AGS.dictionary.Dict dict)
        {
            _dictionary = dict;
        }


        /// <summary>
        /// Method to create a new sheet
        /// </summary>
        /// <param name="sheetName">Name to give the new sheet</param>
        /// <returns></returns>
        public AGSExcelSheet CreateNewSheet(string sheetName)
        {
            // The sheet is only created here; it plays no part in the output until it is passed to
            // AddSheet.
            return new AGSExcelSheet(_dictionary, sheetName);
        }


        /// <summary>
        /// Method to add a sheet to the project
        /// </summary>
        /// <param name="newSheet">Sheet to be added</param>
        public void AddSheet(AGSExcelSheet newSheet)
        {
            // A sheet with any one of the four definition flags set counts as a defined sheet,
            // whatever data it holds.
            if (newSheet.SheetAbbr || newSheet.SheetCode || newSheet.SheetUnit || newSheet.SheetDict)
            {
                _definedSheets.Add(newSheet);
            }
            else
            {
                _sheets.Add(newSheet);
            }
        }
                

        /// <summary>
        /// Method to store the data of all added sheets within the project submission object
        /// </summary>
        /// <returns>Boolean to identify if storing was successful or not</returns>
        public bool StoreData()
        {
            //Add all of the defined sheets first
            for (int counter = 0; counter < _definedSheets.Count; counter++)
            {
                // Defined sheets go in first, so their groups reach the submission ahead of any
                // data sheet.
                _projectSubmission.AddFileData(new Cydaria.AGS.file.AGSFile(_definedSheets[counter].SheetName, _definedSheets[counter].ReturnAGSGroups()));
            }

            //Add all of the data sheets
            for (int counter = 0; counter < _sheets.Count; counter++)
            {
                _projectSubmission.AddFileData(new Cydaria.AGS.file.AGSFile(_sheets[counter].SheetName, _sheets[counter].ReturnAGSGroups()));
            }
            // Runs once, after every sheet has been added, so it sees the whole set in the order
            // above.
            _projectSubmission.storeFiles();
            
            // Always returns true; a failure here appears as an exception or through IsErrors, not
            // through this value.
            return true;
        }

        /// <summary>
        /// Method to store a new AGS version within the project submission object and then store the data of all added sheets
        /// </summary>
        /// <param name="version">AGS version</param>
        /// <returns>Boolean to identify if storing was successful or not</returns>
        public bool StoreData(string version)
        {
            // The version is set before storing so the stored files are handled under it.
            _projectSubmission.SetVersion(version);
            return StoreData();
        }

        public bool IsErrors()
        {
            return _projectSubmission.IsErrors();
        }

        public COMInformation[] ReturnErrors()
        {
            System.Collections.ArrayList errors = _projectSubmission.ReturnErrors();
            // The error list holds Information objects, so the array is built with that element
            // type and then cast to the COM-facing array type.
            return (COMInformation[])errors.ToArray(typeof(Information));
        }

        /// <summary>
        /// Method to create an AGS File based upon the data already stored in the project submission.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CreateAGSFile(string fileName, bool expanded) { return this.CreateAGSFile(fileName, expanded, false); }

        /// <summary>
        /// Method to create an AGS File based upon the data already stored in the project submission.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CreateAGSFile(string fileName, bool expanded, bool order) { return this.CreateAGSFile(fileName, expanded, order, null); }

        /// <summary>
        /// Method to create an AGS File based upon the data already stored in the project submission.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CreateAGSFile(string fileName, bool expanded, bool order, Dictionary<DataTable, List<DataRow>> blankableRowTable)
        {
            SaveAGS aSave = new SaveAGS(new DataAnalysis(this._projectSubmission));
            // The format version comes from the dictionary, not from the value given to StoreData;
            // only a v4 dictionary selects the 4.0 save.
            if (this._dictionary.Version != Cydaria.AGS.dictionary.Dict.VersionType.v4)
            {
                aSave.Save(expanded, fileName, order, blankableRowTable);
            }
            else
            {
                aSave.Save(expanded, fileName, order, 4.0, blankableRowTable);
            }

            // Success is whatever the saver reports, not this method's own check.
            return aSave.Result();
        }

        public System.Data.DataSet SubmissionData
        {
            get { return this._projectSubmission.Data; }
        }

        /// <summary>
        /// Static, so the setting is shared by every converter instance in the process.
        /// </summary>
        public static bool StoreDictionaries { get; set; }   
    }
}

/*
 * A COM-visible builder for an AGS export fed with delimited text. The caller sets the project ID,
 * declares each group with SpecifyGroup, adds rows with AddLine, calls Validate, and then calls
 * CreateAGS. For every group except PROJ, the project ID is prepended as the first field of the
 * headers and of each row. Sheets wait in a hashtable keyed by group name until Validate hands
 * them to the conversion.
 */
using System;
using Cydaria.AGS.excel;
using Cydaria.AGS.dictionary;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;

namespace Cydaria.AGS.Export
{
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true), Guid("35FBAF7C-FF09-4441-9850-ED7ACE9539CA")]
    public class AGSExport
    {
        /// <summary>
        /// Set only by Validate, and checked by CreateAGS.
        /// </summary>
        bool _valid = false;

        private AGSConversion _newExport = new AGSConversion(null);
        private Hashtable _excelSheets = new Hashtable();

        /// <summary>
        /// Must be set before SpecifyGroup and AddLine, because it is copied into the text at call
        /// time.
        /// </summary>
        private string _projID = string.Empty;

        public AGSExport()
        {            
        }

        public void SetProjectID(string projectID)
        {
            _projID = projectID;
        }

        public void SpecifyGroup(string groupName, string headers, string units, string seperator)
        {
            AGSExcelSheet newsheet = _newExport.CreateNewSheet("groupName");
            if (groupName != "PROJ")
            {
                // For example, ID "P1", separator "," and headers "HOLE_ID" give "P1,HOLE_ID", and
                // units "m" become ",m", an empty unit for the ID column.
                headers = _projID + seperator + headers;
                units = seperator + units;
            }

            newsheet.AddHeaderData(headers, units, seperator);
            newsheet.CreateGroups(groupName, "~");

            // Hashtable.Add throws ArgumentException if a group name is declared twice.
            _excelSheets.Add(groupName, newsheet);
        }

        public string AddLine(string groupName, string lineData, string seperator)
        {
            // A group never passed to SpecifyGroup yields null here.
            AGSExcelSheet newsheet = _excelSheets[groupName] as AGSExcelSheet;
            if (groupName != "PROJ")
            {
                lineData = _projID + seperator + lineData;
            }
            return newsheet.AddDataRow(lineData, seperator, false);
        }

        public string[] Validate()
        {
            foreach (AGSExcelSheet sheet in _excelSheets.Values)
            {
                _newExport.AddSheet(sheet);
            }

            // On success the method returns null, not an empty array.
            if (_newExport.StoreData())
            {
                _valid = true;
                return null;
            }

            COMInformation[] infos = _newExport.ReturnErrors();
            string[] errors = new string[infos.Length];
            for (int i = 0; i < infos.Length; i++)
                errors[i] = infos[i].ToString();

            _valid = false;
            return errors;

        }

        public bool CreateAGS(string fileName, bool expanded)
        {
            // Because of the short-circuit, no file is written unless the most recent Validate
            // succeeded.
            return _valid && _newExport.CreateAGSFile(fileName, expanded);
        }
    }
}

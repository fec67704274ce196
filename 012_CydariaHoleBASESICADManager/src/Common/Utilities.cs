using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public static class Utilities
    {
        private const string UNDERSCORE = "_";

        /// <summary>
        /// Anything other than letters, digits and + _ - $ ( ) [ ] is replaced, so spaces and dots
        /// become underscores.
        /// </summary>
        private static Regex _regex = new Regex(@"[^0-9A-Za-z\+_\-\$\(\)\[\]]", RegexOptions.Compiled);

        /// <summary>
        /// Null or empty input is returned unchanged; a result still rejected as a symbol name is
        /// logged and returned as an empty string.
        /// </summary>
        public static string ReplaceInvalidChars(string input, string replacement = UNDERSCORE)
        {
            var output = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(input))
                {
                    output = input;
                }
                else
                {
                    output = _regex.Replace(input, replacement);
                    SymbolUtilityServices.ValidateSymbolName(output, false);
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Error creating symbol/layer name. Original name: {0}, modified name: {1} ", ex, input, output);
                output = string.Empty;
            }

            return output;
        }

        /// <summary>
        /// False for dates outside the SQL datetime range, e.g. DateTime.MinValue, which is before
        /// 1753.
        /// </summary>
        public static bool IsDateTimeSqlSave(DateTime dateTime)
        {
            var result = true;

            if (dateTime < SqlDateTime.MinValue.Value || dateTime > SqlDateTime.MaxValue.Value)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Tries "prefix - 1" to "prefix - 100" in order and returns the first unused; if all are
        /// taken it appends a new GUID instead.
        /// </summary>
        public static string GetNewName(string prefix, HashSet<string> existingNames)
        {
            var newName = prefix;
            var found = false;

            for (int i = 0; i < 100; i++)
            {
                var name = String.Format("{0} - {1}", newName, i + 1);

                if (!existingNames.Contains(name))
                {
                    newName = name;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                newName = String.Format("{0} - {1}", newName, Guid.NewGuid());
            }

            return newName;
        }

        /// <summary>
        /// Docs.autodesk.com: Causes the graphics system to regenerate its display lists, or to flush and then regenerate its caches when the Final option is used.
        /// Regens render the display consistent with the database, so after changing display resolution or changing entity colors by entity override, it's necessary to regen.
        /// </summary>
        public static void RegenBySendStringToExecute()
        {
            try
            {
                // The trailing space ends the command line entry; the command runs after the
                // current command returns, not immediately.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("REGEN ", true, false, false);
            }
            catch (Exception ex)
            {
                Log.Error("Failed to REGEN by SendStringToExecute. Exception: {0}", ex);
            }
        }

        /// <summary>
        /// Docs.autodesk.com: UNDO Reverses the effects of commands and groups of commands, including Start, Mark, and Back markers for smart undo.
        /// Options: Undoes all operations back to the last mark placed on the undo stack by the MARK option.
        /// </summary>
        public static void UndoBySendStringToExecute(string parameter)
        {
            try
            {
                // The parameter, such as an undo option, is inserted between the command and the
                // closing space, so it must be valid undo command input.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_.UNDO "+parameter+" ", false, false, false);
            }
            catch (Exception ex)
            {
                Log.Error("Failed to UNDO by SendStringToExecute. Exception: {0}", ex);
            }
        }
    }
}

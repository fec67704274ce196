using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace Cydaria.Shared.Utilities
{
    public static class Helpers
    {
        #region "Helper Functions"

        /// <summary>
        /// Accepts digits, any number of '.' and one leading '-'. "-1.5", "1.2.3" and "-" give
        /// true, while "1e5" and " 1" give false. Char.IsNumber also accepts non-ASCII numerals
        /// such as '½'.
        /// </summary>
        public static bool IsNumeric(string numberString)
        {
            if (!string.IsNullOrEmpty(numberString))
            {
                char[] charArray = numberString.ToCharArray();
                for (int counter = 0; counter < charArray.Length; counter++)
                {
                    if (!Char.IsNumber(charArray[counter]) && charArray[counter] != '.')
                    {
                        //Allow minus sign at the beginning
                        if (counter == 0 && charArray[0] == '-')
                        {
                            //Fine
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only for ASCII digits 0 to 9, so signs, decimal points and spaces fail. "007" gives
        /// true and "-1" gives false. Length is not limited, so the text may exceed int range.
        /// </summary>
        public static bool IsWholeNumber(string stringToCheck)
        {
            if (!string.IsNullOrEmpty(stringToCheck))
            {
                Regex regExp = new Regex(@"[^0-9]");
                return !(regExp.IsMatch(stringToCheck));
            }
            return false;
        }

        public static void MoveWithReplace(string sourceFileName,string destFileName)
        {
            //The standard operation does not overwrite an existing file
            //http://support.microsoft.com/default.aspx/kb/316472/EN-US/ 
            //therefore we need to delete and then move the file. 

            if (File.Exists(destFileName))
            {
                // The delete comes before the move. If the move then fails, for example because
                // the source is missing, the old destination is already gone.
                File.Delete(destFileName);
            }
            File.Move(sourceFileName, destFileName);
        }

        #endregion

        #region "String Functions"

        /// <summary>
        /// Return true if the passed guid string is in a valid guid format and false if not. 
        /// http://www.codeproject.com/KB/cs/GenerateUUID.aspx
        /// </summary>
        /// <param name="guidString"> String to check was of a correct format to a Guid object</param>
        public static bool CheckGUID(string guidString)
        {
            try
            {
                // The Guid constructor accepts hyphenated, braced, parenthesised and plain
                // 32-digit forms. Null or malformed input is caught and gives false.
                Guid guid = new Guid(guidString);

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary> 
        /// The function replaces the first character of each word of 
        /// the passed argument's string with Upper Case 
        /// This function name is taken for the function available in VB. 
        /// </summary> 
        public static string ConvertToTitleCase(string TextToFormat)
        {
            // A fixed "en" culture keeps the casing rules independent of the thread culture.
            // Lowercasing first matters because ToTitleCase leaves all-uppercase words alone, so
            // "HELLO WORLD" only becomes "Hello World" this way. Null input throws.
            System.Globalization.CultureInfo info = new System.Globalization.CultureInfo("en"); 
            return info.TextInfo.ToTitleCase(TextToFormat.ToLower()); 
        }

        /// <summary>
        /// Converts a string array to a string list seperated by comma (",")
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <returns>Converted string representation of the string list seperated by comma</returns>
        public static string ToStringList(int[] list)
        {
            return ToStringList(list,",");
        }

        /// <summary>
        /// Converts a string array to a string list seperated by delimiter specified
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <param name="delimiter">Delimiter to be used as seperating characters within the string</param>
        /// <returns>Converted string representation of the string list seperated by delimiter</returns>
        public static string ToStringList(int[] list, string delimiter)
        {
            return ToStringList(list,delimiter,null);
        }

        /// <summary>
        /// Converts a string array to a string list seperated by delimiter specified with values encased by the encaseWith value
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <param name="delimiter">Delimiter to be used as seperating characters within the string</param>
        /// <param name="encaseWith">String to be used to encase each list item</param>
        /// <returns>Converted string representation of the string list seperated by delimiter with overall list item encased by encaseWith value</returns>
        public static string ToStringList(int[] list, string delimiter, string encaseWith)
        {
            List<string> listOfString = new List<string>();
            // A null array throws here. Each int goes through ToString, which uses the current
            // culture.
            foreach (int i in list)
            {
                listOfString.Add(i.ToString());
            }
            return ToStringList(listOfString, delimiter, encaseWith);
        }

        /// <summary>
        /// Converts a string array to a string list seperated by comma (",")
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <returns>Converted string representation of the string list seperated by comma</returns>
        public static string ToStringList(List<int> list)
        {
            return ToStringList(list, ",");
        }

        /// <summary>
        /// Converts a string array to a string list seperated by delimiter specified
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <param name="delimiter">Delimiter to be used as seperating characters within the string</param>
        /// <returns>Converted string representation of the string list seperated by delimiter</returns>
        public static string ToStringList(List<int> list, string delimiter)
        {
            return ToStringList(list, delimiter,null);
        }

        /// <summary>
        /// Converts a string array to a string list seperated by delimiter specified with values encased by the encaseWith value
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <param name="delimiter">Delimiter to be used as seperating characters within the string</param>
        /// <param name="encaseWith">String to be used to encase each list item</param>
        /// <returns>Converted string representation of the string list seperated by delimiter with overall list item encased by encaseWith value</returns>
        public static string ToStringList(List<int> list, string delimiter, string encaseWith)
        {
            List<string> listOfString = new List<string>();
            foreach (int i in list)
            {
                listOfString.Add(i.ToString());
            }
            return ToStringList(listOfString, delimiter, encaseWith);
        }
        
        /// <summary>
        /// Converts a string array to a string list seperated by comma (",")
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <returns>Converted string representation of the string list seperated by comma</returns>
        public static string ToStringList(List<string> list)
        {
            return ToStringList(list, ",");
        }

        /// <summary>
        /// Converts a string array to a string list seperated by delimiter specified
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <param name="delimiter">Delimiter to be used as seperating characters within the string</param>
        /// <returns>Converted string representation of the string list seperated by delimiter</returns>
        public static string ToStringList(List<string> list, string delimiter)
        {
            return ToStringList(list, delimiter,null);
        }

        /// <summary>
        /// Converts a string array to a string list seperated by delimiter specified with values encased by the encaseWith value
        /// </summary>
        /// <param name="list">String list to be converted</param>
        /// <param name="delimiter">Delimiter to be used as seperating characters within the string</param>
        /// <param name="encaseWith">String to be used to encase each list item</param>
        /// <returns>Converted string representation of the string list seperated by delimiter with overall list item encased by encaseWith value</returns>
        public static string ToStringList(List<string> list, string delimiter, string encaseWith)
        {            
            // An empty list gives an empty string, and a null list throws. Each item is wrapped in
            // encaseWith on both sides, so ["a","b"] with "," and "'" gives "'a','b'". A null item
            // adds only its wrapping.
            if (list.Count == 0)
            {
                return string.Empty;
            }
            else
            {
                StringBuilder result = new StringBuilder();

                foreach (string s in list)
                {
                    if (!string.IsNullOrEmpty(encaseWith))
                    {
                        result.Append(encaseWith);
                    }
                    result.Append(s);
                    if (!string.IsNullOrEmpty(encaseWith))
                    {
                        result.Append(encaseWith);
                    }
                    if (!string.IsNullOrEmpty(delimiter))
                    {
                        result.Append(delimiter);
                    }
                }

                if (!string.IsNullOrEmpty(delimiter))
                {
                    // Drops the delimiter added after the last item. The list is non-empty here,
                    // so exactly one trailing delimiter exists.
                    result.Remove(result.Length - delimiter.Length,delimiter.Length);
                }

                return result.ToString();
            }
        }

        
        #endregion
    }
}

namespace Cydaria.AGS.Utils {
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public class TextTools {

        #region CONSTANTS

        private const char DOUBLE_QUOTE = '"';
        private const short DOUBLE_QUOTE_SKIP_DISTANCE = 2;
        /// <summary>
        /// Anchored at both ends so the whole code has to match; the DP, SF and SCI codes take
        /// exactly one leading digit, so 2DP matches but 12DP does not.
        /// </summary>
        private const string REGEX_DATA_TYPES = "^(ID|PA|PT|PU|X|XN|T|DT|MC|[0-9]DP|[0-9]SF|[0-9]SCI|DMS|YN|U|RL)$";
        private const short START_QUOTE_POSITION = 1;

        #endregion

        #region variables
        private static Regex _typeRegex = null;
        #endregion

        #region Public Methods

        /// <summary>
        /// Splits a string at every occurrence of the given separator text
        /// </summary>
        /// <param name="inputString"></param>
        /// <param name="characters"></param>
        /// <returns></returns>
        public static string[] StringSplit(string inputString, string characters) {

            List<string> list = new List<string>();
            int start = 0;
            int end;

            while (true) {
                // An empty separator would match at the same place forever, so callers must pass
                // at least one character.
                end = inputString.IndexOf(characters, start);
                if (end == -1) {
                    // Text after the last separator is always added, so a trailing separator gives
                    // a final empty element and an input with no separator gives a single element.
                    list.Add(inputString.Substring(start, inputString.Length - start));
                    break;
                } else {
                    list.Add(inputString.Substring(start, end - start));
                    // Continues past the whole separator, so for "a::b" with "::" the result is a
                    // and b.
                    start = end + characters.Length;
                }
            }

            return list.ToArray();
        }
        
        /// <summary>
        /// This method takes a string line that contains a fields and then 
        /// splits it, returning each field. 
        /// 
        /// A field is a piece of data within the overall text tring. 
        /// Every piece of data in AGS has string of pieces of data
        /// split up by commas ",", for example
        /// "a,b,c" will contain a, b and c.
        /// 
        /// A string can also use double quotes to enclose text, a string with double
        /// quotes will contains the text inside as one piece or one field. So
        /// <code>"a,b,c"</code> will actually contain one field <code>a,b,c</code>.
        /// A problem can occur where text enclosed with double quotes in the above
        /// example may also split the text into fields. 
        /// <code>'"a,b,c",','d'</code> will actually be split into 3 or even four
        /// fields with 'a,b,c' being split even though it is enclosed in double quotes.
        /// 
        /// This method will split the line into fields while being aware of double
        /// quotes and ensuring that any quoted text with commas are not split into
        /// smaller fields.
        /// </summary>
        /// <param name="line">A text line to split into fields based on commas</param>
        /// <returns>An array or each field found</returns>
        public static string[] Split(string line) {
            if (line == null) {
                throw new ArgumentNullException("line", "line cannot be null");
            }

            List<string> fields = new List<string>();
            int startPosition = 0, endPosition = 0;
            int currentPosition = 0;

            if (line.Length > 0) {
                // Scan quoted fields one at a time until the last character; text between a
                // closing quote and the next opening quote (such as the separating comma) is never
                // added as a field.
                while (currentPosition >= 0 &&
                       currentPosition < line.Length - 1) {



                    // Each field starts at the next double quote, so fields are returned with
                    // their quotes still attached; PrepareFields removes them afterwards.
                    startPosition = line.IndexOf(DOUBLE_QUOTE, startPosition);

                    if (startPosition >= 0) {

                        // found the first double quote
                        endPosition = line.IndexOf(DOUBLE_QUOTE, startPosition + START_QUOTE_POSITION);
                        // found a 2nd double quote so we need to make sure we do some processing
                        if (endPosition > 0) {

                            // check if we are at the end of the string
                            if (endPosition + 1 < line.Length) {
                                // if there are no pairs then just grab the field at the low commas end
                                if (line[endPosition + 1] != DOUBLE_QUOTE) {
                                    // A quote not followed by another quote closes the field; for
                                    // "a","b" the first field is "a" including both quotes, and
                                    // the next search begins after index 2.
                                    currentPosition = endPosition + 1;
                                    fields.Add(line.Substring(startPosition, currentPosition - startPosition));
                                    startPosition = line.IndexOf(DOUBLE_QUOTE, endPosition + 1);
                                    if (startPosition < 0) {
                                        break;
                                    }
                                } else {
                                    // there could be embedded with double quotes so 
                                    // need to double check to see if there is any
                                    endPosition = endPosition + DOUBLE_QUOTE_SKIP_DISTANCE;
                                    // making sure that we haven't reached the end by skiiping, 
                                    // then do a round of searching
                                    if (endPosition + 1 < line.Length) {

                                        do {

                                            // Stops at the first quote that is not followed by
                                            // another; a trailing quote on the last character
                                            // leaves the loop with endPosition on that quote.
                                            endPosition = line.IndexOf(DOUBLE_QUOTE, endPosition);
                                            // make sure we did find a close quote and still have string left
                                            if (endPosition > 0 && endPosition + 1 < line.Length) {
                                                // no more pairs
                                                if (line[endPosition + 1] != DOUBLE_QUOTE) {
                                                    break;
                                                }
                                                // found another pair so skip again (loop)
                                                else {
                                                    endPosition = endPosition + DOUBLE_QUOTE_SKIP_DISTANCE;
                                                }
                                            }
                                        } while (endPosition > 0 && endPosition < line.Length - 1);
                                        // we have reached the end of the pairs and the close tag is in endPos
                                        if (endPosition > 0 && endPosition < line.Length) {
                                            // Substring length counts the closing quote, so the
                                            // field keeps both enclosing quotes just as in the
                                            // unescaped case.
                                            currentPosition = endPosition + 1;
                                            fields.Add(line.Substring(startPosition, endPosition - startPosition + 1));
                                            startPosition = line.IndexOf(DOUBLE_QUOTE, endPosition + 1);
                                            if (startPosition < 0) {
                                                break;
                                            }
                                        } else {
                                            // No closing quote was found after the escaped pairs,
                                            // so the rest of the line becomes the final field.
                                            currentPosition = line.Length;
                                            fields.Add(line.Substring(startPosition, line.Length - startPosition));
                                            break;
                                        }

                                    }// reached the end - just grab the field as there are no pairs
                                    else {
                                        fields.Add(line.Substring(startPosition, endPosition - startPosition));
                                        break;
                                    }
                                }
                            }// reached the end of the string - just grab the field as there are no pairs
                            else {
                                // The closing quote is the last character of the line, so the
                                // remainder is the last field.
                                fields.Add(line.Substring(startPosition, line.Length - startPosition));
                                break;
                            }
                        } else {
                            // only 1 double quote, just grab the field
                            fields.Add(line.Substring(startPosition, line.Length - startPosition));
                            break;
                        }
                    } else {
                        // this feild may have no double quotes and no commas
                        fields.Add(line);
                        break;
                    }
                }
            }

            return fields.ToArray();
        }

        /// <summary>
        /// Checks to see if a data line contains valid data - namely if the 
        /// fields are enclosed in double quotes
        /// </summary>
        /// <param name="line"></param>
        /// <returns>
        /// true if the string is allowed to contain a single double quote due to its 
        /// length or if the contents are double quoted.
        /// </returns>
        public static bool ValidateLine(string line) {

            // Trailing whitespace is ignored so that line endings or padding do not make a quoted
            // line invalid.
            line = line.TrimEnd();

            // An empty or blank line counts as valid.
            if (line.Length == 0) {
                return true;
            }

            if (line.StartsWith(DOUBLE_QUOTE.ToString()) &&
                line.EndsWith(DOUBLE_QUOTE.ToString())) {
                // The length check stops a lone quote character, which both starts and ends with a
                // quote, from passing.
                return line.Length >= DOUBLE_QUOTE_SKIP_DISTANCE;
            }

            return false;
        }

        /// <summary>
        /// takes an array of fields generated by the Split method and ensures
        /// that each field is enclosed in double quotes
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static bool ValidateFields(string[] fields) {
            if (fields == null) {
                throw new ArgumentNullException("fields", "cannot be null.");
            }

            string DOUBLE_QUOTE_STR = DOUBLE_QUOTE.ToString();
            bool valid = true;
            foreach (string field in fields) {
                // Once one field fails, valid stays false and the loop ends; an empty array is
                // valid.
                valid = valid &&
                        (field != null &&
                         field.StartsWith(DOUBLE_QUOTE_STR) &&
                         field.EndsWith(DOUBLE_QUOTE_STR) &&
                         field.Length >= 2);

                if (!valid) {
                    break;
                }
            }

            return valid;
        }

        /// <summary>
        /// Strips each quotes from the beginning and end of each
        /// element in the array and also replaces all double quotes 
        /// with a single double
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static string[] PrepareFields(string[] fields) {
            if (fields == null) {
                throw new ArgumentNullException("fields", "cannot be null");
            }

            string[] returnValue = new string[fields.Length];
            string DOUBLE_DOUBLE_QUOTE, DOUBLE_QUOTE_STR, strippedText = null;
            int counter;

            // code to remove the quotes from each field when being read in
            DOUBLE_DOUBLE_QUOTE = DOUBLE_QUOTE.ToString() + DOUBLE_QUOTE.ToString();
            DOUBLE_QUOTE_STR = DOUBLE_QUOTE.ToString();
            for (counter = 0; counter < returnValue.Length; counter++) {
                strippedText = fields[counter];

                if (strippedText != null) {
                    if (strippedText.Length >= 2) {
                        // Drops the first and last character without checking that they are
                        // quotes, so fields should pass ValidateFields first; for "ab""c" this
                        // gives ab""c.
                        strippedText = strippedText.Substring(START_QUOTE_POSITION, strippedText.Length - DOUBLE_QUOTE_SKIP_DISTANCE);
                    }
                    // Escaped pairs become single quotes after stripping, so ab""c becomes ab"c; a
                    // field shorter than two characters is only unescaped.
                    strippedText = strippedText.Replace(DOUBLE_DOUBLE_QUOTE, DOUBLE_QUOTE_STR);
                    returnValue[counter] = strippedText;
                } else {
                    // A null element stops the whole conversion instead of giving a partial
                    // result.
                    throw new ArgumentException("fields", "element is null: " + counter);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Checks whether a given string value is a valid AGS 
        /// data type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsDataTypeValid(string type) {
            if (type == null) {
                return false;
            }
            // The regex is built lazily on first use and reused; this check is not locked, so two
            // threads may each build one, which only wastes work.
            if (_typeRegex == null) {
                _typeRegex = new Regex(REGEX_DATA_TYPES, RegexOptions.Singleline);
            }

            return _typeRegex.IsMatch(type);
        }

        #endregion

    }
}

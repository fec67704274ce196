using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Documents;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Dictionary
{
    /// <summary>
    /// Manager for custom and ignore word dictionaries.
    /// </summary>
    public class DictionaryCPM
    {
        #region Constants

        /// <summary>
        /// The custom words dictionary document name.
        /// </summary>
        private static readonly string CUSTOM_WORDS_DOCUMENT_NAME = "CustomWordsDictionary";

        /// <summary>
        /// The document type used.
        /// </summary>
        private static readonly Cydaria.HolebaseSI.Model.Documents.DocumentType DOCUMENT_TYPE = DocumentType.Dictionary;

        /// <summary>
        /// The empty string array.
        /// </summary>
        private static readonly string[] EMPTY_STRING_ARRAY = new string[0];

        /// <summary>
        /// The ignore words dictionary document name.
        /// </summary>
        private static readonly string IGNORE_WORDS_DOCUMENT_NAME = "IgnoreWordsDictionary";

        /// <summary>
        /// The separators.
        /// </summary>
        private static readonly string[] SEPARATORS = { Environment.NewLine };

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="DictionaryCPM"/> class.
        /// </summary>
        public DictionaryCPM()
        {
        }

        #endregion

        #region Member Methods

        /// <summary>
        /// Cleans the word.
        /// </summary>
        /// <param name="word">The word.</param>
        /// <returns></returns>
        public string CleanWord(string word)
        {
            // A null word becomes an empty string, so callers never have to check for null.
            return (word ?? string.Empty).Trim();
        }

        /// <summary>
        /// Gets the custom words.
        /// </summary>
        /// <returns></returns>
        public HashSet<string> GetCustomWords()
        {
            return GetWords(CUSTOM_WORDS_DOCUMENT_NAME);
        }

        /// <summary>
        /// Gets the ignore words.
        /// </summary>
        /// <returns></returns>
        public HashSet<string> GetIgnoreWords()
        {
            return GetWords(IGNORE_WORDS_DOCUMENT_NAME);
        }

        /// <summary>
        /// Deletes the custom words dictionary.
        /// </summary>
        public void DeleteCustomWordsDictionary()
        {
            Cydaria.HolebaseSI.Model.Documents.Document document = null;
            if (GetWordsDictionary(CUSTOM_WORDS_DOCUMENT_NAME, out document))
            {
                ServiceLocator.Manager.Document.DeleteDocument(document);
            }
        }

        /// <summary>
        /// Deletes the ignore words dictionary.
        /// </summary>
        public void DeleteIgnoreWordsDictionary()
        {
            Cydaria.HolebaseSI.Model.Documents.Document document = null;
            if (GetWordsDictionary(IGNORE_WORDS_DOCUMENT_NAME, out document))
            {
                ServiceLocator.Manager.Document.DeleteDocument(document);
            }
        }

        /// <summary>
        /// Gets the words.
        /// </summary>
        /// <param name="documentName">Name of the document.</param>
        /// <returns></returns>
        private static HashSet<string> GetWords(string documentName)
        {
            HashSet<string> words = new HashSet<string>();

            Cydaria.HolebaseSI.Model.Documents.Document customWordsDocument = null;
            if (GetWordsDictionary(documentName, out customWordsDocument))
            {
                // Words are one per line, and blank lines are dropped. For example,
                // "a\r\n\r\nb\r\n" becomes {a, b} on Windows.
                string[] dictionaryWords = ServiceLocator.Manager.Document.RetrieveDataToString(customWordsDocument).Split(SEPARATORS, StringSplitOptions.RemoveEmptyEntries);

                foreach (string dictionaryWord in dictionaryWords)
                {
                    words.Add(dictionaryWord);
                }
            }

            // A missing document gives an empty set rather than null.
            return words;
        }

        /// <summary>
        /// Gets the words dictionary.
        /// </summary>
        /// <param name="documentName">Name of the document.</param>
        /// <param name="customWordsDocument">The document.</param>
        /// <returns></returns>
        private static bool GetWordsDictionary(string documentName, out Cydaria.HolebaseSI.Model.Documents.Document customWordsDocument)
        {
            // The out parameter is always assigned, and is null when the return value is false.
            return (customWordsDocument = ServiceLocator.Manager.Document.GetDocument(documentName, DOCUMENT_TYPE)) != null;
        }

        /// <summary>
        /// Saves the custom words.
        /// </summary>
        /// <param name="customWords">The custom words.</param>
        public void SaveCustomWords(HashSet<string> customWords)
        {
            SaveWords(CUSTOM_WORDS_DOCUMENT_NAME, customWords);
        }

        /// <summary>
        /// Saves the ignore words.
        /// </summary>
        /// <param name="ignoreWords">The ignore words.</param>
        public void SaveIgnoreWords(HashSet<string> ignoreWords)
        {
            SaveWords(IGNORE_WORDS_DOCUMENT_NAME, ignoreWords);
        }

        /// <summary>
        /// Saves the words.
        /// </summary>
        /// <param name="documentName">Name of the document.</param>
        /// <param name="words">The words.</param>
        private static void SaveWords(string documentName, HashSet<string> words)
        {
            StringBuilder customWords = new StringBuilder();
            foreach (string word in words)
            {
                // AppendLine uses Environment.NewLine, the same separator GetWords splits on, so
                // saved words load back the same.
                customWords.AppendLine(word);
            }

            Cydaria.HolebaseSI.Model.Documents.Document customWordsDocument = null;
            if (!GetWordsDictionary(documentName, out customWordsDocument))
            {
                customWordsDocument = new Cydaria.HolebaseSI.Model.Documents.Document
                {
                    FileName = documentName,
                    Name = documentName,
                    Type = DOCUMENT_TYPE
                };
            }
            // The pack id is set on both new and existing documents, and the reset is turned off
            // so this id is kept.
            customWordsDocument.uui_ConfigPack = ServiceLocator.ConfigPackId;
            customWordsDocument.DisableConfigPackIdReset = true;

            // The async save is waited on through Task.Run, so the call blocks until the save
            // ends, and a failure comes back as an AggregateException.
            Task.Run(async () => await ServiceLocator.Manager.Document.SaveDocumentAsync(customWordsDocument, customWords.ToString())).Wait();
        }

        #endregion
    }
}

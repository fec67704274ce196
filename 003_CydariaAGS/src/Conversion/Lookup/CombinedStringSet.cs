/*
 * Keeps a sorted copy of a set of strings and the concatenation of that sorted copy. Equality uses
 * the sorted list and hashing uses the concatenation's hash, so two sets with the same members in
 * any order compare equal. Both the concatenation and the hash are fixed at construction.
 * ForwardLookup starts as an empty dictionary for callers or subclasses to fill.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Cydaria.AGS.Conversion.Lookup
{
    public class CombinedStringSet
    {
        /// <summary>
        /// Empty, so the one-argument constructor joins sorted values with nothing between them:
        /// {"b","a"} gives "ab".
        /// </summary>
        public static readonly string DELIMITER = string.Empty;

        private List<string> _sorted;
        private string _concatenated;
		/// <summary>
		/// Hash code of the concatenated values; null until assigned.
		/// </summary>
        private int? _hashcode = null;

        /// <summary>
        /// Leaves _concatenated and _hashcode unset, so a subclass that relies on it alone makes
        /// GetHashCode throw.
        /// </summary>
        protected CombinedStringSet()
        {
            _sorted = new List<string>();
            this.ForwardLookup = new Dictionary<string, string>();
        }

        public CombinedStringSet(IEnumerable<string> values)
            : this(values, DELIMITER)
        { }

        public CombinedStringSet(IEnumerable<string> values, string delimiter) : this()
        {
            if (values != null)
            {
                foreach (string s in values)
                    _sorted.Add(s);
                // Sorting makes input order irrelevant to Values, SortedAndConcatenated and
                // Equals.
                _sorted.Sort();
                StringBuilder sb = new StringBuilder();
                // Each value is followed by the delimiter, the last one included: {"b","a"} with
                // "," gives "a,b,". A null delimiter joins the values with nothing between them.
                if (delimiter != null)
                    foreach (string s in _sorted)
                        sb.Append(s + delimiter);
                else
                    foreach (string s in _sorted)
                        sb.Append(s);
                _concatenated = sb.ToString();
                _hashcode = _concatenated.GetHashCode();
            }
            else
            {
                throw new ArgumentNullException("fields");
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made through it are not reflected in
        /// SortedAndConcatenated or the hash.
        /// </summary>
        public IList<string> Values
        {
            get { return _sorted; }
        }

        public string SortedAndConcatenated
        {
            get { return _concatenated; }
        }

        public Dictionary<string, string> ForwardLookup { get; private set; }

        /// <summary>
        /// Compares the sorted lists position by position with ordinal string equality; the
        /// delimiter plays no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CombinedStringSet)
            {
                CombinedStringSet s = (CombinedStringSet)obj;
                if (this.Values.Count == s.Values.Count)
                {
                    for (int i = 0; i < this.Values.Count; i++)
                        if (this.Values[i] != s.Values[i])
                            return false;
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
			if (!_hashcode.HasValue) {
				throw new ApplicationException("_hashcode was never assigned.");
			}
        	return _hashcode.Value;
        }
    }
}

/*
 * Tracks a connection's tooltip properties as a set of existing values plus pending additions and
 * removals. Add and Remove change only the two pending sets and leave the existing set as it was
 * loaded, so the pending sets describe the changes relative to it. Equality against a sequence
 * compares only the existing values, while object equality and hashing stay reference-based.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public sealed class WmsConnectionSimpleXmlToolTips : IEquatable<IEnumerable<WmsConnectionSimpleXmlToolTip>>
	{
		private readonly HashSet<WmsConnectionSimpleXmlToolTip> _values;
		private readonly HashSet<WmsConnectionSimpleXmlToolTip> _valuesToAdd;
		private readonly HashSet<WmsConnectionSimpleXmlToolTip> _valuesToRemove;
		private readonly WmsConnection _wmsConnection;

		public WmsConnectionSimpleXmlToolTips(WmsConnection wmsConnection,
			IEnumerable<WmsConnectionSimpleXmlToolTip> existingValues)
		{
			_values = new HashSet<WmsConnectionSimpleXmlToolTip>(existingValues);
			_valuesToAdd = new HashSet<WmsConnectionSimpleXmlToolTip>();
			_valuesToRemove = new HashSet<WmsConnectionSimpleXmlToolTip>();
			_wmsConnection = wmsConnection;
		}

		public IEnumerable<WmsConnectionSimpleXmlToolTip> Values
		{
			get { return _values; }
		}

		public IEnumerable<WmsConnectionSimpleXmlToolTip> ValuesToAdd
		{
			get { return _valuesToAdd; }
		}

		public IEnumerable<WmsConnectionSimpleXmlToolTip> ValuesToRemove
		{
			get { return _valuesToRemove; }
		}

		public WmsConnection WmsConnection
		{
			get { return _wmsConnection; }
		}

		public bool Add(WmsConnectionSimpleXmlToolTip value)
		{
			// Adding a value that already exists cancels any pending removal of it and returns
			// false, because nothing new needs to be added.
			if (_values.Contains(value))
			{
				_valuesToRemove.Remove(value);
				return false;
			}

			// A new value goes into the pending additions, and the result is true only the first
			// time; it is also dropped from the pending removals, where Remove may have queued it.
			var added = _valuesToAdd.Add(value);
			_valuesToRemove.Remove(value);
			return added;
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public bool Equals(IEnumerable<WmsConnectionSimpleXmlToolTip> other)
		{
			return _values.SetEquals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public bool Remove(WmsConnectionSimpleXmlToolTip value)
		{
			// A pending addition is cancelled first and returns true; otherwise the value is
			// queued for removal, which returns false if it was already queued. Example: existing
			// {a}; Add(b) gives true and A{b}; Remove(b) gives true and A{}; Remove(a) gives true
			// and R{a}; Add(a) gives false and R{}.
			return _valuesToAdd.Remove(value) || _valuesToRemove.Add(value);
		}

		public override string ToString()
		{
			// The doubled braces emit literal braces, giving output such as E{a, b} A{c} R{}.
			return string.Format("E{{{0}}} A{{{1}}} R{{{2}}}", string.Join(", ", _values),
				string.Join(", ", _valuesToAdd), string.Join(", ", _valuesToRemove));
		}
	}
}

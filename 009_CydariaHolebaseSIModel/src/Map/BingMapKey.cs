/*
 * An immutable holder that pairs a map key string with a status and a boolean flag, all fixed at
 * construction and returned unchanged.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class BingMapKey
	{
		private readonly BingMapStatus _bingMapStatus;
		private readonly bool _isCydariaKey;
		private readonly string _key;

		/// <summary>
		/// No argument is validated, so each value is stored exactly as passed.
		/// </summary>
		public BingMapKey(bool isCydariaKey, string key, BingMapStatus bingMapStatus)
		{
			_bingMapStatus = bingMapStatus;
			_isCydariaKey = isCydariaKey;
			_key = key;
		}

		public BingMapStatus BingMapStatus
		{
			get { return _bingMapStatus; }
		}

		public bool IsCydariaKey
		{
			get { return _isCydariaKey; }
		}

		public string Key
		{
			get { return _key; }
		}
	}
}

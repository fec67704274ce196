using System;

namespace Cydaria.HolebaseSI.Model.Persistance
{
	/// <summary>
	/// Main = HoleBASE_SI
	/// Documents = HoleBASE_SI_Documents
	/// Map = HoleBASE_SI_Map
	/// </summary>
	[Serializable]
	public enum TargetDatabase
	{
		Main = 0,
		Documents = 1,
		Map = 2,
		/// <summary>
		/// Snapshot is 3 and is not listed in the summary above.
		/// </summary>
		Snapshot = 3
	}
}

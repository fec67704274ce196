using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	/// <summary>
	/// Class to represent a CPMEntity import type.
	/// </summary>
	public class CPMEntityImportType
	{
		/// <summary>
		/// The Type (as per the DB) for this entity type.
		/// </summary>
		public Type CLRType { get; set; }

		/// <summary>
		/// Friendly name for this type.
		/// </summary>
		public string UserFriendlyName { get; set; }

		/// <summary>
		/// Determines if this type should be shown in the import
		/// summary
		/// </summary>
		public bool ShowInImportSummary { get; set; }

		/// <summary>
		/// Constructs a new instance of the <see cref="CPMEntityImportType" />
		/// class.
		/// </summary>
		/// <param name="t">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.CPMEntityImportType.CLRType" />
		///  property.</param>
		/// <param name="userFriendlyName"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.CPMEntityImportType.UserFriendlyName"
		/// /> property.</param>
		/// <param name="showInImportSummary"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.CPMEntityImportType.ShowInImportSummary"
		/// /> property.</param>
		public CPMEntityImportType(Type t, string userFriendlyName, bool showInImportSummary)
		{
			// Stored as given; a null type is not rejected here.
			CLRType = t;
			UserFriendlyName = userFriendlyName;
			ShowInImportSummary = showInImportSummary;
		}
	}
}

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	/// <summary>
	/// Class to represent an item contained within a <see cref="CPMImportPackage" />
	/// </summary>
	public class CPMImportPackageItem
	{
		/// <summary>
		/// Gets or sets a value indicating whether this item has successfully been validated.
		/// </summary>
		public bool IsSuccessfullyValidated { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the item has been selected for exclusion
		/// from the import set.
		/// </summary>
		public bool Exclude { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this item was successfully imported.
		/// </summary>
		public bool Imported { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this item requires additional
		/// processing, i.e. data import / index file update.
		/// </summary>
		public bool RequiredAdditionalProcessing { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this item is new or an existing
		/// versioned one. Will only be set after import, may be null if the item
		/// failed validation.
		/// </summary>
		public bool? IsNew { get; set; }

		/// <summary>
		/// Gets the entity held by this item.
		/// </summary>
		public CPMEntity Item { get; private set; }

		/// <summary>
		/// Gets or sets the type of this item.
		/// </summary>
		public CPMEntityImportType ItemType { get; set; }

		/// <summary>
		/// Constructs a new instance of the <see cref="CPMImportPackageItem" />
		/// class.
		/// </summary>
		/// <param name="item">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.CPMImportPackageItem.Item"
		///  /> property.</param>
		/// <param name="importType"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.CPMImportPackageItem.ItemType"
		/// /> property.</param>
		public CPMImportPackageItem(CPMEntity item, CPMEntityImportType importType)
		{
			// The private setter means the entity cannot be swapped after construction, while the
			// type can.
			Item = item;
			ItemType = importType;
		}
	}
}

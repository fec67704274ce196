using System;
using System.Collections.Generic;
using System.IO;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Upgrade;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	/// <summary>
	/// Class to represent a configuration pack import package,
	/// the objects contained within and a summary of the these contents.
	/// </summary>
	public class CPMImportPackage
	{
		/// <summary>
		/// Set only by the constructor; there is no setter.
		/// </summary>
		private IEnumerable<string> _packageContents;
		private Stream _packageData;
		/// <summary>
		/// Starts false and is only ever set to true, by SetPopulated; nothing here resets it.
		/// </summary>
		private bool _populated;

		/// <summary>
		/// Gets the file names of all CPME files in the package.
		/// </summary>
		public IEnumerable<string> PackageContents { get { return _packageContents; } }

		/// <summary>
		/// Gets the names of all the document files in the package.
		/// </summary>
		public List<string> Documents { get { return _documents; } }

		/// <summary>
		/// Gets the stream containing the package data.
		/// </summary>
		public Stream PackageData { get { return _packageData; } }

		/// <summary>
		/// Gets the dictionary containing the number of each imported type.
		/// </summary>
		public Dictionary<CPMEntityImportType, int> TypeCounts { get { return _typeCounts; } }

		/// <summary>
		/// Gets a look up collection matching historical ids to the current
		/// imported config objects.
		/// </summary>
		public Dictionary<Guid, CPMEntity> IdHistoryLookup { get { return _idHistoryLookup; } }

		/// <summary>
		/// Gets a value indicating whether the population of this package is complete.
		/// </summary>
		public bool Populated { get { return _populated; } }

		/// <summary>
		/// Gets or sets a list of the items held in this package.
		/// </summary>
		public List<CPMImportPackageItem> Items { get { return _items; } set { _items = value; } }

		/// <summary>
		/// Gets or sets a value indicating whether entity validation should be disabled.
		/// </summary>
		public bool DisableValidation { get; set; }

		/// <summary>
		/// Gets a list of the upgrade history items contained in this package.
		/// </summary>
		public List<UpgradeHistory> UpgradeHistroy { get { return _upgradeHistory; } }

		/// <summary>
		/// These collections are created up front, so their getters never return null unless Items
		/// is assigned null.
		/// </summary>
		private List<string> _documents = new List<string>();
		/// <summary>
		/// Keyed by the import type object, so two separate instances describing the same type
		/// count as different keys unless that class overrides equality.
		/// </summary>
		private Dictionary<CPMEntityImportType, int> _typeCounts = new Dictionary<CPMEntityImportType, int>();
		private Dictionary<Guid, CPMEntity> _idHistoryLookup = new Dictionary<Guid, CPMEntity>();
		private List<CPMImportPackageItem> _items = new List<CPMImportPackageItem>();
		private List<UpgradeHistory> _upgradeHistory = new List<UpgradeHistory>();

		/// <summary>
		/// Constructs a new instance of the <see cref="CPMImportPackage" />
		/// class.
		/// </summary>
		/// <param name="packageData">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.CPMImportPackage.PackageData"
		///  /> property.</param>
		/// <param name="packageFiles"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.CPMImportPackage.PackageContents"
		/// /> property.</param>
		public CPMImportPackage(Stream packageData, IEnumerable<string> packageFiles)
		{
			// The stream is held, not copied; whoever passes it in still owns it and must keep it
			// open while the package is used.
			_packageData = packageData;
			_packageContents = packageFiles;
		}
		
		/// <summary>
		/// Marks this import package as being fully populated.
		/// </summary>
		public void SetPopulated()
		{
			// This is a one-way flag; calling it twice changes nothing.
			_populated = true;
		}
	}
}

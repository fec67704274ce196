using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HoleBASESI_CAD.Resources.UI.Import;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import.Steps
{
	/// <summary>
	/// First step of the import wizard: the files to import, their format and the mapping to read
	/// them with.
	/// </summary>
	public class FileSelectionStepViewModel : AbstractImportStep
	{
		private readonly ImportOptions _options;
		private RelayCommand _addFilesCommand;
		private RelayCommand _clearCommand;

		public FileSelectionStepViewModel(ImportOptions options)
		{
			_options = options;
			StepName = ImportWizard.FileSelectionStep;
			Files = new ObservableCollection<string>(options.Files);
			Formats = MappingTypes.Keys.ToList();
			SelectedFormat = options.Format;
		}

		/// <summary>
		/// The formats that can be imported, with the kind of mapping each is read with.
		/// </summary>
		private static readonly Dictionary<SourceFormat, XMLMappingType> MappingTypes = new Dictionary<SourceFormat, XMLMappingType>
		{
			{ SourceFormat.AGS31, XMLMappingType.ImportAGS31 },
			{ SourceFormat.AGS4, XMLMappingType.ImportAGS4 },
			{ SourceFormat.CSV, XMLMappingType.ImportCSV },
			{ SourceFormat.gINT, XMLMappingType.ImportGint },
			{ SourceFormat.pLog, XMLMappingType.ImportPLog },
			{ SourceFormat.Geodasy, XMLMappingType.ImportGeodasy },
			{ SourceFormat.RapidCPT, XMLMappingType.ImportRapidCPT }
		};

		public ObservableCollection<string> Files { get; private set; }

		public IList<SourceFormat> Formats { get; private set; }

		/// <summary>
		/// Choosing a format offers its mappings, the first chosen.
		/// </summary>
		public SourceFormat SelectedFormat
		{
			get { return _options.Format; }
			set
			{
				_options.Format = value;
				OnPropertyChanged(nameof(SelectedFormat));
				XMLMappingType mappingType;
				Mappings = MappingTypes.TryGetValue(value, out mappingType)
					? ServiceLocator.CPM.XMLMapping.GetMappingsForType(mappingType, true)
					: new List<XMLMappingDefinition>();
				OnPropertyChanged(nameof(Mappings));
				SelectedMapping = Mappings.FirstOrDefault();
			}
		}

		public IList<XMLMappingDefinition> Mappings { get; private set; }

		public XMLMappingDefinition SelectedMapping
		{
			get { return _options.XMLMapping; }
			set { _options.XMLMapping = value; OnPropertyChanged(nameof(SelectedMapping)); Update(); }
		}

		public RelayCommand AddFilesCommand
		{
			get { return _addFilesCommand ?? (_addFilesCommand = new RelayCommand(AddFiles)); }
		}

		public RelayCommand ClearCommand
		{
			get { return _clearCommand ?? (_clearCommand = new RelayCommand(() => { Files.Clear(); Update(); }, () => Files.Count > 0)); }
		}

		private void AddFiles()
		{
			var files = Interactions.GetExistingFiles(ImportWizard.FileSelectionDialogTitle, null, FileType.AGS_FILES, FileType.CSV_FILES, FileType.ALL_FILES);
			if (files != null)
			{
				foreach (var file in files.Where(x => !Files.Contains(x.FullName)))
				{
					Files.Add(file.FullName);
				}
				Update();
			}
		}

		/// <summary>
		/// The wizard's options always hold the listed files; the step may continue once there are
		/// files and a mapping.
		/// </summary>
		private void Update()
		{
			_options.Files.Clear();
			_options.Files.AddRange(Files);
			CanNavigate = true;
			CanContinue = Files.Count > 0 && _options.XMLMapping != null;
		}
	}
}

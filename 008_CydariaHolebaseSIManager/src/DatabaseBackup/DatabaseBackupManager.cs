using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.DatabaseBackup;
using Cydaria.HolebaseSI.Model.DatabaseBackup.History;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;

namespace Cydaria.HolebaseSI.Manager.DatabaseBackup
{
	public class DatabaseBackupManager
	{
		public const string SERVICE_NAME = "CydariaHoleBASEBackupService";
		public const string SERVICE_DISPLAY_NAME = "Cydaria HoleBASE Backup Service";
		public const string SERVICE_DESCRIPTION = "Schedules database backups for Cydaria HoleBASE";
		private const char FIELD_DELIMITER = '|';
		private static readonly string _backupHistoryDirectory = Path.Combine(ServiceLocator.ProgramDataDirectory, "Backup");
		private static readonly string _backupHistoryFilePath = Path.Combine(_backupHistoryDirectory, "BackupHistory.log");

		private static readonly Dictionary<string, string> _defaultConfigValueDictionary = new[]
		{
			new KeyValuePair<string, string>("DATABASE_BACKUP_DATABASE_NAMES", string.Empty),
			new KeyValuePair<string, string>("DATABASE_BACKUP_FREQUENCY", DatabaseBackupFrequency.Daily.ToString()),
			new KeyValuePair<string, string>("DATABASE_BACKUP_DAY_OF_WEEK", DayOfWeek.Monday.ToString()),
			new KeyValuePair<string, string>("DATABASE_BACKUP_TIME_OF_DAY", TimeSpan.Zero.ToString()),
			new KeyValuePair<string, string>("DATABASE_BACKUP_DIRECTORY", string.Empty),
			new KeyValuePair<string, string>("DATABASE_BACKUP_DAYS_TO_SAVE", "30"),
			new KeyValuePair<string, string>("DATABASE_BACKUP_DAYS_TO_SAVE_HISTORY", "30"),
			new KeyValuePair<string, string>("DATABASE_BACKUP_IS_COMPRESSION_SELECTED", "False"),
		}.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

		private static readonly string[] _databaseExtensions = new[] { "_docs", "_map", "_ss" };

		#region Properties

		public string ServiceName => SERVICE_NAME;
		public string ServiceDisplayName => SERVICE_DISPLAY_NAME;
		public string ServiceDescription => SERVICE_DESCRIPTION;
		public string BackupHistoryDirectory => _backupHistoryDirectory;
		public string BackupHistoryFilePath => _backupHistoryFilePath;

		#endregion

		#region Non-static public methods

		/// <summary> 
		/// Save backup settings to config file. If the database
		/// backup service is installed, a new backup schedule will be applied.
		/// </summary>
		public void SaveBackupSettings(DatabaseBackupSettings settings, bool saveNextBackupDate)
		{
			// Serialize database names to string with | delimiter
			string databaseNamesSerialized = string.Empty;
			if (settings.BackupDatabaseNames.Count > 0)
			{
				// Names are joined with '|' and split on it again when read. A database name
				// containing '|' would come back as two names.
				databaseNamesSerialized = settings.BackupDatabaseNames.Aggregate((result, next) => result + '|' + next);
			}

			try
			{
				// Save values in config file
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_DATABASE_NAMES", databaseNamesSerialized, false);
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_FREQUENCY", settings.BackupFrequency.ToString(), false);
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_DAY_OF_WEEK", settings.BackupDay.ToString(), false);
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_TIME_OF_DAY", settings.BackupTime.ToString(), false);
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_DIRECTORY", settings.BackupDirectory, false);
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_DAYS_TO_SAVE", settings.DaysToSaveBackups.ToString(), false);
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_DAYS_TO_SAVE_HISTORY", settings.DaysToSaveHistory.ToString(), false);
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_IS_COMPRESSION_SELECTED", settings.IsCompressionSelected.ToString(), false);

				if (saveNextBackupDate)
				{
					// The next backup time is computed from the settings being saved, not from the
					// file, so it reflects the new values immediately.
					SaveNextBackupDateTime(CalculateNextBackupDateTime(settings));
				}
			}
			catch (Exception ex)
			{
				throw new DatabaseBackupException(DatabaseBackupException.ErrorType.ConfigError, "Error saving backup settings to config file", ex);
			}
		}

		/// <summary>
		/// Get backup settings from the config file.
		/// </summary>
		public DatabaseBackupSettings GetBackupSettings(bool reloadConfigSettings = false)
		{
			try
			{
				DatabaseBackupSettings settings = new DatabaseBackupSettings();

				if (reloadConfigSettings)
				{
					ServiceLocator.GlobalConfiguration.ReloadConfiguration();
				}

				string[] databaseNames = GetConfigSetting<string[]>("DATABASE_BACKUP_DATABASE_NAMES",
					val => val.Split(new[] { FIELD_DELIMITER }, StringSplitOptions.RemoveEmptyEntries));
				settings.BackupDatabaseNames.AddRange(databaseNames);

				settings.BackupFrequency = GetConfigSetting<DatabaseBackupFrequency>("DATABASE_BACKUP_FREQUENCY",
					val => (DatabaseBackupFrequency)Enum.Parse(typeof(DatabaseBackupFrequency), val));

				settings.BackupDay = GetConfigSetting<DayOfWeek>("DATABASE_BACKUP_DAY_OF_WEEK",
					val => (DayOfWeek)Enum.Parse(typeof(DayOfWeek), val));

				settings.BackupTime = GetConfigSetting<TimeSpan>("DATABASE_BACKUP_TIME_OF_DAY",
					val => TimeSpan.Parse(val));

				settings.BackupDirectory = GetConfigSetting<string>("DATABASE_BACKUP_DIRECTORY",
					val => val);

				settings.DaysToSaveBackups = GetConfigSetting<int>("DATABASE_BACKUP_DAYS_TO_SAVE",
					val => int.Parse(val));

				settings.DaysToSaveHistory = GetConfigSetting<int>("DATABASE_BACKUP_DAYS_TO_SAVE_HISTORY",
					val => int.Parse(val));

				settings.IsCompressionSelected = GetConfigSetting<bool>("DATABASE_BACKUP_IS_COMPRESSION_SELECTED",
					val => bool.Parse(val));

				return settings;
			}
			catch (Exception ex)
			{
				throw new DatabaseBackupException(DatabaseBackupException.ErrorType.ConfigError, "Error reading backup settings from config file", ex);
			}
		}

		/// <summary>
		/// Gets the running status of the backup service.
		/// </summary>
		public BackupServiceStatus GetServiceStatus()
		{
			BackupServiceStatus status;
			// The installed service is matched by exact service name. If none is found, it is
			// reported as not installed, and any state other than Running counts as Stopped.
			ServiceController sc = ServiceController.GetServices().Where(s => s.ServiceName == ServiceLocator.Manager.DatabaseBackup.ServiceName).FirstOrDefault();

			if (sc == null)
			{
				status = BackupServiceStatus.NotInstalled;
			}
			else
			{
				status = sc.Status == ServiceControllerStatus.Running ? BackupServiceStatus.InstalledRunning : BackupServiceStatus.InstalledNotRunning;
			}

			return status;
		}

		/// <summary>
		/// Estimate the size of the backup in kilobytes.
		/// </summary>
		public int GetEstimatedBackupSize(DatabaseConnectionSQL mainConnection)
		{
			double estimatedSize = 0;

			// Get all connections for the project and the associated databases (map, docs, ss)
			List<DatabaseConnectionSQL> allConnections = new List<DatabaseConnectionSQL>();
			allConnections.Add(mainConnection);
			// The main database plus one database per suffix is sized, four in all. The main name
			// "Proj" also covers Proj_docs, Proj_map and Proj_ss.
			foreach (string extension in _databaseExtensions)
			{
				// The clone is what receives the suffix, so mainConnection keeps its own database
				// name.
				DatabaseConnectionSQL clone = mainConnection.Clone();
				clone.Database += extension;
				allConnections.Add(clone);
			}

			foreach (DatabaseConnectionSQL connection in allConnections)
			{
				using (DirectSQLManager manager = new DirectSQLManager(connection))
				{
					// Messages name the main connection even when a derived database (_docs, _map,
					// _ss) is the one that failed.
					string statusFormat = $"Unable to calculate estimated backup size for connection '{mainConnection.Name}':{Environment.NewLine}";

					// Get test result
					DatabaseConnectionStatusDetails details = manager.TestConnection();
					if (details.Status != DatabaseConnectionStatus.Ok)
					{
						statusFormat += details.Message;
						throw new DatabaseBackupException(DatabaseBackupException.ErrorType.Other, statusFormat);
					}

					try
					{
						string query = "sp_spaceused";
						using (IDataReader reader = manager.ExecuteReader(query, null))
						{
							// The first returned set is information for the connected database
							reader.NextResult();
							reader.Read();

							// Get estimated size
							long dbSize = Int64.Parse(Convert.ToString(reader["reserved"]).Replace("KB", string.Empty).Trim());
							estimatedSize += dbSize;
						}
					}
					catch (Exception ex)
					{
						statusFormat += ex.Message;
						throw new DatabaseBackupException(DatabaseBackupException.ErrorType.Other, statusFormat, ex);
					}
				}
			}

			// The sp_spaceused values are summed in KB and then divided by 1024 and rounded up.
			// For example, 1500 KB + 600 KB = 2100, and 2100 / 1024 = 2.05, which returns 3.
			return (int)Math.Ceiling(estimatedSize / 1024);
		}

		/// <summary>
		/// Perform the database backup for the specified connection.
		/// The directory specified must not have a trailing slash.
		/// </summary>
		public void CreateBackup(DatabaseConnectionSQL mainConnection, string backupDirectory, bool compressFiles, BackupScheduleType scheduleType)
		{
			// Get all connections for the project and the associated databases (map, docs, ss)
			Queue<DatabaseConnectionSQL> allConnections = new Queue<DatabaseConnectionSQL>();
			allConnections.Enqueue(mainConnection);

			foreach (string extension in _databaseExtensions)
			{
				DatabaseConnectionSQL clone = mainConnection.Clone();
				clone.Database += extension;
				allConnections.Enqueue(clone);
			}

			// Track status of the operation. Since multiple database connections are operated on,
			// there will invariably be some failures and some successes. A single history event
			// will for all failures and a single history event for all deletions.
			bool isFailure = false;
			bool isHistorySuccess = true;
			string failureReason = null;
			Exception exception = null;
			string innerStackTrace = null;
			DatabaseConnectionStatusDetails status = null;

			// List for keeping track of backed up databases
			List<BackupDetails> allBackedUpDatabases = new List<BackupDetails>();

			// Peek, and Dequeue only after a successful backup. When the loop breaks, the queue
			// holds exactly the failed database and those never attempted. That list is reported
			// in the failure event.
			while (allConnections.Count > 0)
			{
				// Use the database datafile for the name
				DatabaseConnectionSQL connection = allConnections.Peek();

				using (DirectSQLManager manager = new DirectSQLManager(connection))
				{
					// SQL Server such as Map and Docs can be connected yet no databases selected
					// This needs to be checked (otherwise references a NULL database name)
					status = manager.TestConnection();
					if (status.Status != DatabaseConnectionStatus.Ok)
					{
						isFailure = true;
						failureReason = $"Connection error whilst attempting database backup: {status.Message}";
						// The first failure stops the whole run, so later databases in the queue
						// are not backed up.
						break;
					}

					try
					{
						// Construct the database backup command
						string currentDate = DateTime.Now.ToString("yyyy-MM-ddTHH-mm-ss-fff");
						string backupFileName = connection.Database + "_" + currentDate + ".bak";
						string backupFilePath = Path.Combine(backupDirectory, backupFileName);

						// Closing brackets are doubled inside the bracketed identifier, and single
						// quotes are doubled inside the N'' literals. This keeps names containing
						// those characters inside their quoting.
						string backupCommand = $"BACKUP DATABASE [{connection.Database?.Replace("]", "]]")}] TO DISK=N'{backupFilePath.Replace("'", "''")}' WITH NAME=N'Full database backup of {connection.Database?.Replace("'", "''")} on {currentDate}', {(compressFiles ? "COMPRESSION" : "NO_COMPRESSION")}, CHECKSUM, INIT, STATS=5";
						manager.ExecuteNonQuery(backupCommand, null);

						allBackedUpDatabases.Add(new BackupDetails() { DatabaseName = connection.Database, FileName = backupFileName });

						// Remove database for successful backup
						allConnections.Dequeue();
					}
					catch (Exception ex)
					{
						isFailure = true;
						failureReason = $"Error performing database backup: {ex.Message}";
						exception = ex;
						innerStackTrace = ex.StackTrace;
						break;
					}
				}
			}

			// A success event is written whenever at least one database was backed up, even if a
			// later one failed. A partial run can therefore log both a success and a failure.
			if (allBackedUpDatabases.Count > 0)
			{
				isHistorySuccess = AddHistoryEvent(new BackupCreationSuccessEvent(DateTime.Now, backupDirectory, mainConnection.Name, allBackedUpDatabases, scheduleType));
			}

			// Check if failure was due to performing a backup or adding to the history log
			if (isFailure && isHistorySuccess)
			{
				// Each remaining database name is put on its own line. The trailing newline is
				// trimmed.
				string failedDatabaseNames = allConnections.Select(x => x.Database).Aggregate(string.Empty, (result, next) => result + next + Environment.NewLine).TrimEnd();
				isHistorySuccess = AddHistoryEvent(new BackupCreationFailureEvent(DateTime.Now, backupDirectory, mainConnection.Name, failedDatabaseNames, scheduleType, failureReason, innerStackTrace));
			}

			// One of the following two scenarios has happened
			//	1. A failure occured when trying to create a database backup AND the history file save was successful
			//	2. A failure occured when trying to save to the history file
			if (isFailure || !isHistorySuccess)
			{
				DatabaseBackupException.ErrorType errorType = DatabaseBackupException.ErrorType.Other;
				if (!isHistorySuccess)
				{
					// A history write failure takes precedence over the backup error message. The
					// original backup exception, if any, is still passed as the inner exception.
					failureReason = "Failed to update backup history file after " + (isFailure ? "failing to perform database backup." : "successfully performing database backup.");
					errorType = DatabaseBackupException.ErrorType.HistoryError;
				}

				throw new DatabaseBackupException(errorType, failureReason, exception);
			}
		}

		/// <summary>
		/// Delete .bak files in the specified directory that are at least the cutoff age.
		/// The backup directory must not have a trailing slash.
		/// </summary>
		public void DeleteExpiredBackupFiles(string backupDirectory, int cutoffAgeInDays)
		{
			Queue<FileInfo> filesToDelete = null;

			// Track status of the operation. Since multiple database connections are operated on,
			// there will invariably be some failures and some successes. A single history event
			// will for all failures and a single history event for all deletions.
			bool isFailure = false;
			bool isHistorySuccess = true;
			string failureReason = null;
			Exception exception = null;
			string innerStackTrace = null;

			// List for keeping track of deleted files
			List<string> deletedFiles = new List<string>();

			// Search the directory for backup files
			try
			{
				DirectoryInfo dir = new DirectoryInfo(backupDirectory);
				// Only .bak files written before now minus the cutoff are selected. With a cutoff
				// of 30, a file last written 31 days ago is deleted, and one written 29 days ago
				// is kept. A cutoff of 0 selects every .bak file older than this moment.
				filesToDelete = new Queue<FileInfo>(dir.EnumerateFiles("*.bak").Where(fi => fi.LastWriteTime < DateTime.Now.AddDays(-cutoffAgeInDays)));
			}
			catch (Exception ex)
			{
				failureReason = "Failed to search directory for files: " + ex.Message;
				// The file-names argument is "N/A" because no files were found when the search
				// itself failed.
				isHistorySuccess = AddHistoryEvent(new BackupDeletionFailureEvent(DateTime.Now, backupDirectory, "N/A", failureReason, ex.StackTrace));

				DatabaseBackupException.ErrorType errorType = DatabaseBackupException.ErrorType.Other;
				if (!isHistorySuccess)
				{
					failureReason = "Failed to update backup history file after failing to search directory for files.";
					errorType = DatabaseBackupException.ErrorType.HistoryError;
				}

				throw new DatabaseBackupException(errorType, failureReason, ex);
			}

            // Return if there are no files to delete
            if (filesToDelete.Count == 0)
            {
                return;
            }

            // The same Peek/Dequeue pattern is used here. After a break, the queue holds the file
            // that failed plus the files not yet tried.
            while (filesToDelete.Count > 0)
			{
				FileInfo fi = filesToDelete.Peek();
				try
				{
					fi.Delete();
					deletedFiles.Add(fi.Name);
					filesToDelete.Dequeue();
				}
				catch (Exception ex)
				{
					isFailure = true;
					failureReason = "Error removing expired database backup files: " + ex.Message;
					exception = ex;
					innerStackTrace = ex.StackTrace;
					break;
				}
            }

			// Save history information if any backup files were deleted
			if (deletedFiles.Count > 0)
			{
				string deletedFileNames = deletedFiles.Aggregate(string.Empty, (result, next) => result + next + Environment.NewLine).TrimEnd();
				isHistorySuccess = AddHistoryEvent(new BackupDeletionSuccessEvent(DateTime.Now, backupDirectory, deletedFileNames));
			}

			// FileInfo is turned into text by ToString when it is concatenated. The list is empty
			// when every deletion succeeded.
			string failedDeletionsFileNames = filesToDelete.Aggregate(string.Empty, (result, next) => result + next + Environment.NewLine).TrimEnd();
			
			// Check if failure was due to performing a deletion or adding to the history log
			if (isFailure && isHistorySuccess)
			{
				isHistorySuccess = AddHistoryEvent(new BackupDeletionFailureEvent(DateTime.Now, backupDirectory, failedDeletionsFileNames, failureReason, innerStackTrace));
			}

			// One of the following two scenarios has happened
			//	1. A failure occured when trying to delete a file AND the history file save was successful
			//	2. A failure occured when trying to save to the history file
			if (isFailure || !isHistorySuccess)
			{
				DatabaseBackupException.ErrorType errorType = DatabaseBackupException.ErrorType.Other;
				if (!isHistorySuccess)
				{
					failureReason = "Failed to update backup history file after " + (isFailure ? "failing to remove expired backup files." : "successfully removing expired backup files.");
					errorType = DatabaseBackupException.ErrorType.HistoryError;
				}

				throw new DatabaseBackupException(errorType, failureReason, exception);
			}
		}

		/// <summary>
		/// Calculate the next date the database backup will take place based on the
		/// day of the week, time of day and frequency stored in the config file.
		/// </summary>
		public DateTime CalculateNextBackupDateTime(DatabaseBackupSettings backupSettings)
		{
			DateTime currentDate = DateTime.Now;

			// Start with a clean DateTime for storing calculations.
			// Using the current time of day as the scheduled time of day is futile as SaveNextBackupDateTime removes seconds and milliseconds.
			// This can create problems in comparison checks in such tests.
			DateTime nextDate = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, backupSettings.BackupTime.Hours, backupSettings.BackupTime.Minutes, 0);

			if (backupSettings.BackupFrequency == DatabaseBackupFrequency.Daily)
			{
				// If the scheduled time has already been reached or passed, consider the next backup for the next day
				if (backupSettings.BackupTime < currentDate.TimeOfDay)
				{
					nextDate = nextDate.AddDays(1);
				}
			}
			else
			{
				// Days forward to the scheduled weekday, wrapped into 0..6. Adding 7 keeps the
				// left side non-negative before the modulo. For example, a Monday (1) schedule
				// read on a Friday (5) gives (1 - 5 + 7) % 7 = 3 days.
				int incrementDays = ((int)backupSettings.BackupDay - (int)currentDate.DayOfWeek + 7) % 7;

				// If the current day of the week is the same as the scheduled backup day, but the scheduled time has already
				// been reached or passed, consider the next backup for next week, otherwise just add the increment days
				if (incrementDays == 0 && backupSettings.BackupTime < currentDate.TimeOfDay)
				{
					incrementDays = 7;
				}

				nextDate = nextDate.AddDays(incrementDays);
			}

			return nextDate;
		}

		/// <summary>
		/// Saves the specified date/time as the next time the database backup will run.
		/// </summary>
		public void SaveNextBackupDateTime(DateTime nextDate)
		{
			try
			{
				// The sortable "s" format has no fractional seconds and no offset. DateTime.Parse
				// in GetNextBackupDateTime reads it back.
				ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_BACKUP_NEXT_BACKUP_DATETIME", nextDate.ToString("s"), false);
			}
			catch (Exception ex)
			{
				throw new DatabaseBackupException(DatabaseBackupException.ErrorType.ConfigError, "Error saving Next Backup Time", ex);
			}
		}

		/// <summary>
		/// Get the next date the database backup will take place calculated by
		/// the database backup service the last time it started.
		/// </summary>
		public DateTime? GetNextBackupDateTime()
		{
			try
			{
				string key = "DATABASE_BACKUP_NEXT_BACKUP_DATETIME";

				// Read serialised DateTime
				DateTime? dateTime = null;

				if (ServiceLocator.GlobalConfiguration.ContainsKey(key))
				{
					string dateTimeSerialized = ServiceLocator.GlobalConfiguration.GetConfiguration(key);

					// Attempt to parse serialised DateTime
					try
					{
						// An unparsable value is logged and its key removed, so the method returns
						// null. The next read finds no key instead of failing again.
						dateTime = DateTime.Parse(dateTimeSerialized);
					}
					catch (Exception ex)
					{
						Log.Error("Invalid value '{0}' found for configuration key '{1}'. The Key will now be removed.", ex, dateTimeSerialized, key);

						// Remove DateTime from config file
						ServiceLocator.GlobalConfiguration.Remove(key);
					}
				}

				return dateTime;
			}
			catch (Exception ex)
			{
				throw new DatabaseBackupException(DatabaseBackupException.ErrorType.ConfigError, "Error reading next backup date from config file", ex);
			}
		}

		/// <summary>
		/// Return the content of the backup history file.
		/// </summary>
		public BackupHistoryFileDetails GetBackupHistoryDetails()
		{
			BackupHistoryFileDetails fileDetails = null;
			if (!File.Exists(BackupHistoryFilePath))
			{
				// No history file yet, return an empty set of file details
				fileDetails = new BackupHistoryFileDetails();
			}
			else
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(BackupHistoryFileDetails));

				try
				{
					using (Stream stream = File.OpenRead(BackupHistoryFilePath))
					{
						fileDetails = (BackupHistoryFileDetails)serializer.ReadObject(stream);
					}
				}
				catch (Exception ex)
				{
					string errorMsg = "Error reading backup history file.";
					throw new DatabaseBackupException(DatabaseBackupException.ErrorType.HistoryError, errorMsg, ex);
				}
			}

			return fileDetails;
		}

		/// <summary>
		/// Remove old history events based on age.
		/// </summary>
		public void ClearOldHistoryEvents()
		{
			// History entries are kept for DaysToSaveHistory days after their date. With 30 days,
			// an event dated 31 days ago is removed.
			BackupHistoryFileDetails history = GetBackupHistoryDetails();
			int maxAgeInDays = GetConfigSetting<int>("DATABASE_BACKUP_DAYS_TO_SAVE_HISTORY",
				val => int.Parse(val));

			DateTime now = DateTime.Now;
			Func<BackupHistoryEventBase, bool> oldnessPredicate = x => x.Date.AddDays(maxAgeInDays) < now;

			// List of old events
			List<BackupCreationSuccessEvent> oldCreationSuccessEvents = history.CreationSuccessEvents
				.Where(x => oldnessPredicate(x)).ToList();

			List<BackupCreationFailureEvent> oldCreationFailureEvents = history.CreationFailureEvents
				.Where(x => oldnessPredicate(x)).ToList();

			List<BackupDeletionSuccessEvent> oldDeletionSuccessEvents = history.DeletionSuccessEvents
				.Where(x => oldnessPredicate(x)).ToList();

			List<BackupDeletionFailureEvent> oldDeletionFailureEvents = history.DeletionFailureEvents
				.Where(x => oldnessPredicate(x)).ToList();

			// Keep track if any changes take place
			bool updateHistoryFile = oldCreationSuccessEvents.Count + oldCreationFailureEvents.Count + oldDeletionSuccessEvents.Count + oldDeletionFailureEvents.Count > 0;

			// Remove old events
			oldCreationSuccessEvents.ForEach(x => history.CreationSuccessEvents.Remove(x));
			oldCreationFailureEvents.ForEach(x => history.CreationFailureEvents.Remove(x));
			oldDeletionSuccessEvents.ForEach(x => history.DeletionSuccessEvents.Remove(x));
			oldDeletionFailureEvents.ForEach(x => history.DeletionFailureEvents.Remove(x));

			// Only update the history file if something has actually been removed
			if (updateHistoryFile)
			{
				UpdateBackupHistoryFile(history);
			}
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Get a setting from the config file.
		/// </summary>
		/// <typeparam name="TConverted">The destination type of the setting value.</typeparam>
		/// <param name="key">The key of the setting as used in the config file.</param>
		/// <param name="typedConfigStringConverter">The conversion function to return the value of the setting in the correct type.</param>
		/// <returns></returns>
		private TConverted GetConfigSetting<TConverted>(string key, Func<string, TConverted> typedConfigStringConverter)
		{
			// Read value from config file
			// If the value is not present, write out a value and use the default value
			string result = null;
			if (ServiceLocator.GlobalConfiguration.ContainsKey(key))
			{
				result = ServiceLocator.GlobalConfiguration.GetConfiguration(key);
			}
			else
			{
				// The key is not found in the configuration file or environmental override
				result = _defaultConfigValueDictionary[key];
				Log.Information("Config key '{0}' not present. Creating default entry.", key);
				// A missing key is written back with its default so that the config file lists
				// every setting after the first read.
				ServiceLocator.GlobalConfiguration.SetConfiguration(key, result, false);
			}

			TConverted convertedResult = default(TConverted);
			try
			{
				convertedResult = typedConfigStringConverter(result);
			}
			catch (Exception ex)
			{
				// Update configuration with default value
				// The value is present but incorrectly formatted.
				// Catch the parsing errors and replace the invalid settings with the default.
				Log.Error("Invalid value '{0}' found for configuration key '{1}'. A default value will now be written.", ex, result, key);
				// The stored value failed to convert, so it is overwritten with the default. The
				// default must itself convert, because the call below is not guarded.
				result = _defaultConfigValueDictionary[key];
				ServiceLocator.GlobalConfiguration.SetConfiguration(key, result, false);
				convertedResult = typedConfigStringConverter(result);
			}

			return convertedResult;
		}

		/// <summary>
		/// Update the backup history file with the latest list of events.
		/// </summary>
		private void UpdateBackupHistoryFile(BackupHistoryFileDetails updatedHistory)
		{
			DataContractSerializer serializer = new DataContractSerializer(typeof(BackupHistoryFileDetails));

			try
			{
				// Check for existence of the history file with appropriate permissions
				CheckForHistoryFile();

				// File.Create truncates the existing file, so the whole history is rewritten from
				// updatedHistory each time.
				using (Stream stream = File.Create(BackupHistoryFilePath))
				{
					serializer.WriteObject(stream, updatedHistory);
				}
			}
			catch (Exception ex)
			{
				string errorMsg = "Error writing to backup history file.";
				throw new DatabaseBackupException(DatabaseBackupException.ErrorType.HistoryError, errorMsg, ex);
			}
		}

		/// <summary>
		/// Add a new creation success event in the history file.
		/// </summary>
		private bool AddHistoryEvent(BackupCreationSuccessEvent ev)
		{
			// Each event is saved as read, append, write of the whole file. Failures are logged
			// and reported as false instead of thrown, so callers decide how to report them.
			bool result = true;

			try
			{
				// Read from file
				BackupHistoryFileDetails currentFileDetails = GetBackupHistoryDetails();

				// Add new event
				currentFileDetails.CreationSuccessEvents.Add(ev);

				// Save to file
				UpdateBackupHistoryFile(currentFileDetails);
			}
			catch (Exception ex)
			{
				Log.Error("Error adding backup history event.", ex);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Add a new creation failure event in the history file.
		/// </summary>
		private bool AddHistoryEvent(BackupCreationFailureEvent ev)
		{
			bool result = true;

			try
			{
				// Read from file
				BackupHistoryFileDetails currentFileDetails = GetBackupHistoryDetails();

				// Add new event
				currentFileDetails.CreationFailureEvents.Add(ev);

				// Save to file
				UpdateBackupHistoryFile(currentFileDetails);
			}
			catch (Exception ex)
			{
				Log.Error("Error adding backup history event.", ex);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Add a new deletion success event in the history file.
		/// </summary>
		private bool AddHistoryEvent(BackupDeletionSuccessEvent ev)
		{
			bool result = true;

			try
			{
				// Read from file
				BackupHistoryFileDetails currentFileDetails = GetBackupHistoryDetails();

				// Add new event
				currentFileDetails.DeletionSuccessEvents.Add(ev);

				// Save to file
				UpdateBackupHistoryFile(currentFileDetails);
			}
			catch (Exception ex)
			{
				Log.Error("Error adding backup history event.", ex);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Add a new deletion failure event in the history file.
		/// </summary>
		private bool AddHistoryEvent(BackupDeletionFailureEvent ev)
		{
			bool result = true;

			try
			{
				// Read from file
				BackupHistoryFileDetails currentFileDetails = GetBackupHistoryDetails();

				// Add new event
				currentFileDetails.DeletionFailureEvents.Add(ev);

				// Save to file
				UpdateBackupHistoryFile(currentFileDetails);
			}
			catch (Exception ex)
			{
				Log.Error("Error adding backup history event.", ex);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Ensure the history file exists and it has the correct permissions for all users.
		/// </summary>
		private void CheckForHistoryFile()
		{
			try
			{
				// If the backup file directory or file does not exist, create it
				if (!Directory.Exists(BackupHistoryDirectory))
				{
					Directory.CreateDirectory(BackupHistoryDirectory);
				}

				if (!File.Exists(BackupHistoryFilePath))
				{
					// Create file
					using (File.Create(BackupHistoryFilePath))
					{
						// No-Op
					}
				}

				//backup history file exists, set the read/write access for everyone

				SetFileSecurityOnHistoryLogFile();
			}
			catch (Exception ex)
			{
				throw new DatabaseBackupException(DatabaseBackupException.ErrorType.HistoryError, "Error checking for backup history log file: " + ex.Message, ex);
			}
		}

		public void SetFileSecurityOnHistoryLogFile()
		{
			try
			{
				// The rule is only added when no Everyone Modify rule is found, so repeated calls
				// do not keep changing the file's security.
				if (!CheckHasAllUserReadWrite(BackupHistoryFilePath))
                {
					Log.Information("Setting backup history log file security : " + BackupHistoryFilePath);
					// WorldSid is the Everyone group. Modify lets every user read, write and
					// delete the history log.
					SecurityIdentifier everyoneSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
					FileSecurity fSecure = File.GetAccessControl(BackupHistoryFilePath);
					fSecure.AddAccessRule(new FileSystemAccessRule(everyoneSid, FileSystemRights.Modify, AccessControlType.Allow));
					File.SetAccessControl(BackupHistoryFilePath, fSecure);
				}
			}
			catch (Exception ex)
			{
				Log.Error("Error setting windows file security on backup history log file at path : " + BackupHistoryFilePath, ex);
				throw;
			}
		}

		public static bool CheckHasAllUserReadWrite(string filePath)
        {
			var hasReadWritePermission = false;
            try
            {
				// Both explicit and inherited rules are checked. Identities are returned as SIDs,
				// so the well-known check does not depend on the language of account names.
				AuthorizationRuleCollection rules = File.GetAccessControl(filePath).GetAccessRules(true, true, typeof(SecurityIdentifier));
				for (int i = 0; i < rules.Count; i++)
				{
					var rule = ((FileSystemAccessRule)rules[i]);
					var accessControlType = rule.AccessControlType;
					var securityIdentifier = rule.IdentityReference as SecurityIdentifier;
					// Any single Allow rule for Everyone that includes Modify is enough to return
					// true.
					if (securityIdentifier !=null && securityIdentifier.IsWellKnown(WellKnownSidType.WorldSid) && accessControlType == AccessControlType.Allow && rule.FileSystemRights.HasFlag(FileSystemRights.Modify))
					{
						hasReadWritePermission = true;
						break;
					}
				}
			}
			catch (Exception ex)
            {
				Log.Error("Error check if everyone has modify access to : " + filePath, ex);
				throw;
			}
			return hasReadWritePermission;
		}

		#endregion
	}
}

using System;
using System.Diagnostics;
using System.IO;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.SystemConfiguration;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HoleBASESI_CAD.ViewModel
{
	/// <summary>
	/// Makes sure SQL Server Express LocalDB, which the geotechnical module keeps its projects in,
	/// is installed: when its tool is not found, the installer shipped beside the plug-in is run.
	/// It then makes the module's LocalDB instance and database and saves them as the default
	/// connection, which the log-in opens; the log-in's start-up fills a new database.
	/// </summary>
	public class LocalDB
	{
		private const string LOCALDB_TOOL = "SqlLocalDB.exe";
		private const string LOCALDB_INSTALLER = "SqlLocalDB.msi";
		private const string LOCALDB_INSTANCE = "GeotechnicalModule";
		private const string DATABASE_NAME = "GeotechnicalModule";
		private const string CONNECTION_NAME = "LocalDB";

		private readonly string _moduleTitle;

		public LocalDB(string moduleTitle)
		{
			_moduleTitle = moduleTitle;
		}

		/// <summary>
		/// True when LocalDB is, or has now been, installed and its database made and saved as the
		/// connection. Otherwise message tells why not.
		/// </summary>
		public bool CreateLocalDB2020(out string message)
		{
			message = null;
			if (IsInstalled())
			{
				return CreateDatabase(out message);
			}

			string installer = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), LOCALDB_INSTALLER);
			if (!File.Exists(installer))
			{
				message = string.Format("{0} needs SQL Server Express LocalDB, which is not installed, and its installer {1} was not found.", _moduleTitle, installer);
				return false;
			}

			try
			{
				int exitCode = Run("msiexec.exe", string.Format("/i \"{0}\" /qn IACCEPTSQLLOCALDBLICENSETERMS=YES", installer));
				if (exitCode != 0 || !IsInstalled())
				{
					message = string.Format("{0} could not install SQL Server Express LocalDB (exit code {1}).", _moduleTitle, exitCode);
					return false;
				}
			}
			catch (Exception e)
			{
				Log.Error("Installing LocalDB failed", e);
				message = string.Format("{0} could not install SQL Server Express LocalDB: {1}", _moduleTitle, e.Message);
				return false;
			}
			return CreateDatabase(out message);
		}

		/// <summary>
		/// Creates and starts the LocalDB instance, creates the database (with its documents and map
		/// databases) in it and saves it as the default connection. Once the connection is saved
		/// there is nothing more to do.
		/// </summary>
		private bool CreateDatabase(out string message)
		{
			message = null;
			var connections = ServiceLocator.Manager.DatabaseConnection;
			if (connections.GetDatabaseConnectionNames().Contains(CONNECTION_NAME))
			{
				return true;
			}

			try
			{
				// "create" fails when the instance exists already; "start" then decides.
				Run(LOCALDB_TOOL, "create " + LOCALDB_INSTANCE);
				int exitCode = Run(LOCALDB_TOOL, "start " + LOCALDB_INSTANCE);
				if (exitCode != 0)
				{
					message = string.Format("{0} could not start its LocalDB instance {1} (exit code {2}).", _moduleTitle, LOCALDB_INSTANCE, exitCode);
					return false;
				}

				var connection = new DatabaseConnectionSQL(CONNECTION_NAME, @"(localdb)\" + LOCALDB_INSTANCE, DATABASE_NAME, true);
				var master = new DirectSQLManager(ServiceLocator.GlobalConfiguration.GetMasterConnectionString(connection));
				master.CreateDatabase(DATABASE_NAME);
				// The documents and the map layers are kept in databases of their own beside it.
				master.CreateDatabase(DATABASE_NAME + HBConfigurationManager.DOCUMENTS_DB_NAME_EXTENSION);
				master.CreateDatabase(DATABASE_NAME + HBConfigurationManager.MAP_DB_NAME_EXTENSION);
				connections.SaveDatabaseConnection(connection);
			}
			catch (Exception e)
			{
				Log.Error("Creating the LocalDB database failed", e);
				message = string.Format("{0} could not create its LocalDB database: {1}", _moduleTitle, e.Message);
				return false;
			}
			return true;
		}

		private static bool IsInstalled()
		{
			try
			{
				return Run(LOCALDB_TOOL, "versions") == 0;
			}
			catch (Exception)
			{
				// The tool is not on the path, so LocalDB is not installed.
				return false;
			}
		}

		private static int Run(string fileName, string arguments)
		{
			var startInfo = new ProcessStartInfo(fileName, arguments)
			{
				CreateNoWindow = true,
				UseShellExecute = false
			};
			using (var process = Process.Start(startInfo))
			{
				process.WaitForExit();
				return process.ExitCode;
			}
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.ViewModel
{
	/// <summary>
	/// Makes sure SQL Server Express LocalDB, which the geotechnical module keeps its projects in,
	/// is installed: when its tool is not found, the installer shipped beside the plug-in is run.
	/// </summary>
	public class LocalDB
	{
		private const string LOCALDB_TOOL = "SqlLocalDB.exe";
		private const string LOCALDB_INSTALLER = "SqlLocalDB.msi";

		private readonly string _moduleTitle;

		public LocalDB(string moduleTitle)
		{
			_moduleTitle = moduleTitle;
		}

		/// <summary>
		/// True when LocalDB is, or has now been, installed. Otherwise message tells why not.
		/// </summary>
		public bool CreateLocalDB2020(out string message)
		{
			message = null;
			if (IsInstalled())
			{
				return true;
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

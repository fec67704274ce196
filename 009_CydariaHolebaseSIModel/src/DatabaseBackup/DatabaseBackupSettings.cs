/*
 * Plain settings object naming the databases to back up, the schedule, the target directory,
 * retention periods and whether to compress.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.DatabaseBackup
{
    public class DatabaseBackupSettings
    {
        public List<string> BackupDatabaseNames { get; private set;  }
        public DatabaseBackupFrequency BackupFrequency { get; set; }
        public DayOfWeek BackupDay { get; set;  }
        public TimeSpan BackupTime { get; set;  }
        public string BackupDirectory { get; set;  }
        public int DaysToSaveBackups { get; set;  }
        public int DaysToSaveHistory { get; set; }
        public bool IsCompressionSelected { get; set; }

        public DatabaseBackupSettings()
        {
            // Only the name list is created here, so it is never null; because its setter is
            // private, callers add names instead of replacing the list.
            BackupDatabaseNames = new List<string>();
        }
    }
}

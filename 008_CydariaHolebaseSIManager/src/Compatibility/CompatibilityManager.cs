/*
 * Checks whether the running build is listed as compatible with the connected database for a
 * product, and lists the versions the database accepts for it. Both methods first look in
 * INFORMATION_SCHEMA for a SYS_Compatibility table and treat a missing table as no compatible
 * versions. Versions are stored as longs, converted in both directions through the upgrade
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.License;

#pragma warning disable C1062 // Disable “validate arguments of public methods” for entire file

namespace Cydaria.HolebaseSI.Manager.Compatibility
{
    public class CompatibilityManager
    {
        /// <summary>
        /// Returns true only when SYS_Compatibility exists and holds at least one row for the
        /// product at this build's version; a missing table, zero matching rows or any exception
        /// gives false.
        /// </summary>
        public bool CheckVersion(ProductCode product)
        {
            //Retrieve the version information for a specific file
            var versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType()).Location);

            // Built from the product version fields of the file version info of the assembly that
            // holds the startup class, not from the assembly version.
            Version version = new Version(versionInfo.ProductMajorPart, versionInfo.ProductMinorPart, versionInfo.ProductBuildPart, versionInfo.ProductPrivatePart);

            bool isCompatible = true;

            try
            {
                DirectSQLQuery q = new DirectSQLQuery("SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SYS_Compatibility'");

                Object scalarResult = ServiceLocator.DirectSQLManager.ExecuteScalar(q);

                if (scalarResult != null)
                {
                    Version dbVersion = new Version(version.Major, version.Minor, version.Build, 0);

                    long comparisonValue = ServiceLocator.Manager.Upgrade.VersionNumberToLong(dbVersion);

                    q = new DirectSQLQuery("SELECT Count(Id) FROM SYS_Compatibility WHERE Product = @product AND Version = @version;");

                    q.AddParameter("@product", product.ToString());
                    q.AddParameter("@version", comparisonValue);

                    scalarResult = ServiceLocator.DirectSQLManager.ExecuteScalar(q);

                    if ((scalarResult != null) && ((int)scalarResult > 0))
                    {
                        isCompatible = true;
                    }
                    else
                    {
                        isCompatible = false;
                    }
                }
                else
                {
                    // Without the table nothing can confirm compatibility, so the check reports
                    // incompatible.
                    isCompatible = false;
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error check compatibility of version {0} of {1}", version.ToString(), product, ex);
                isCompatible = false;
            }

            return isCompatible;
        }

        /// <summary>
        /// Unlike CheckVersion there is no catch here, so query failures reach the caller; a
        /// missing table gives an empty list.
        /// </summary>
        public List<Version> GetValidVersions(ProductCode product)
        {
            List<Version> versionList = new List<Version>();

            DirectSQLQuery q = new DirectSQLQuery("SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SYS_Compatibility'");

            Object scalarResult = ServiceLocator.DirectSQLManager.ExecuteScalar(q);

            if (scalarResult != null)
            {
                q = new DirectSQLQuery("SELECT Version FROM SYS_Compatibility WHERE Product = @product");
                q.AddParameter("@product", product.ToString());

                using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(q))
                {
                    while (reader.Read())
                    {
                        // Each stored long is turned back into a Version, so the column value must
                        // unbox as a 64-bit integer for the cast to succeed.
                        versionList.Add(ServiceLocator.Manager.Upgrade.LongToVersionNumber((long)reader["Version"]));
                    }
                }
            }

            return versionList;
        }
    }
}

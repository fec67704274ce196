/*
 * Looks up office records and their logos through the service locator. Every office lookup ends in
 * GetOffice(Guid), which resolves the Office entity definition from the current model and loads
 * one row by Id through the direct SQL manager. The project-based lookups first read the project's
 * office reference field and return null when there is no current project, no project row or no
 * office reference. The logo methods read the office's logo field as bytes, and
 * ConvertBytesToBitmap turns those bytes into a frozen WPF image, yielding null rather than
 * throwing on missing or undecodable data.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Cydaria.HolebaseSI.Manager.Office
{
    public class OfficeManager
    {
        public OfficeManager()
        {
        }

        /// <summary>
        /// Returns the Id of the office that is set for the current project.
        /// <para>If there is no project set and hence no assigned office then null will be returned.</para>
        /// </summary>
        public Guid? GetOfficeId()
        {
            // Stays null when GetOffice finds no current project, no office reference on it or no
            // office row, so callers cannot tell these cases apart.
            Guid? officeId = null;

            DynamicModel currentOffice = GetOffice();
            if (currentOffice != null)
            {
                officeId = currentOffice.Id;
            }
            return officeId;
        }

        /// <summary>
        /// Returns the Id of the office that is assigned to the given project.
        /// <para>If there is no project set and hence no assigned office then null will be returned.</para>
        /// </summary>
        /// <param name="projectId">Id of the project to return the office for.</param>
        public Guid? GetOfficeId(Guid projectId)
        {
            Guid? officeId = null;

            // Unlike the parameterless overload, this ignores whatever project is currently
            // selected.
            DynamicModel currentOffice = GetOfficeForProject(projectId);
            if (currentOffice != null)
            {
                officeId = currentOffice.Id;
            }
            return officeId;
        }

        public DynamicModel GetOffice(Guid officeId)
        {
            // The entity definition is resolved by name from ServiceLocator.CPM.Model on each
            // call, then used to load the single row keyed by officeId.
            var officeEntityDef = ServiceLocator.CPM.Model.GetEntity(ModelNames.Office.EntityName);
            return ServiceLocator.DirectSQLManager.Load(officeEntityDef, officeId);
        }

        /// <summary>
        /// Returns the office for the current project. If there is NO current project (i.e. nothing selected in combo) then null will be returned.
        /// </summary>
        public DynamicModel GetOffice()
        {
            DynamicModel office = null;

            // CurrentProjectID is nullable; with no project selected, the method returns null
            // without querying anything.
            if (ServiceLocator.Manager.Project.CurrentProjectID != null)
            {
                office = GetOfficeForProject(ServiceLocator.Manager.Project.CurrentProjectID.Value);
            }
            return office;
        }

        public DynamicModel GetOfficeForProject(Guid projectId)
        {
            DynamicModel office = null;
            var project = ServiceLocator.Manager.Project.GetProject(projectId);
            if (project != null)
            {
                // The project's uui_Office field holds the office Guid. A null value yields a null
                // office without any log entry.
                var officeId = project.Get<Guid?>(ModelNames.Project.PROJ_OFF);
                if (officeId != null)
                {
                    office = GetOffice(officeId.Value);
                }
            }
            else
            {
                // Only a missing project is logged as an error; a project without an office is
                // treated as a normal null result.
                Log.Error(String.Format("Can't get Office Name for Project with Id: {0} as unable to find Project.", projectId.ToString()));
            }

            return office;
        }

        public DynamicModel GetOfficeFromName(string name)
        {
            // Builds a query on the Office entity under alias "o", filtering the Name column by
            // the given value.
            SQLCriteria criteria = SQLCriteria.ForEntity(ModelNames.Office.EntityName, "o");
            criteria.AddWhere(ModelNames.Office.NAME, name, true);
            // This raw clause keeps rows whose sysAction is NULL or anything other than 'delete',
            // so rows marked deleted never match.
            criteria.AddWhere("sysAction is NULL OR sysAction != 'delete'", true);
            return ServiceLocator.DirectSQLManager.Load<DynamicModel>(criteria);
        }

        public byte[] GetLogoBytes()
        {
            // Goes through ServiceLocator.Manager.Office rather than this instance, so the
            // registered office manager performs the lookup.
            return GetLogoBytes(ServiceLocator.Manager.Office.GetOffice());
        }

        public byte[] GetLogoBytes(Guid officeId)
        {
            return GetLogoBytes(ServiceLocator.Manager.Office.GetOffice(officeId));
        }

        /// <summary>
        /// Returns null for a null office or for a logo value that is not a byte array. The message
        /// is logged both when the logo field is null and when it holds another type.
        /// </summary>
        private byte[] GetLogoBytes(DynamicModel office)
        {
            byte[] logoBytes = null;
            if (office != null)
            {
                object office_Logo = office[ModelNames.Office.LOGO];
                if (office_Logo != null && office_Logo is byte[])
                {
                    logoBytes = office_Logo as byte[];
                }
                else
                {
                    Log.Information("Data retrieved for Office Logo was not bytes.");
                }
            }
            return logoBytes;
        }

        public BitmapImage GetLogo()
        {
            return ConvertBytesToBitmap(GetLogoBytes());
        }

        public BitmapImage GetLogo(Guid officeId)
        {
            return ConvertBytesToBitmap(GetLogoBytes(officeId));
        }

        public BitmapImage ConvertBytesToBitmap(byte[] data)
        {
            BitmapImage bmp = null;
            // Null or zero-length data returns null before any stream or image is created.
            if (data != null && data.Length > 0)
            {
                MemoryStream memoryStream = new MemoryStream(data);
                try
                {
                    bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.StreamSource = memoryStream;
                    // OnLoad makes EndInit read the whole stream immediately, which lets the
                    // finally block close the stream without losing the image.
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.EndInit();
                    // Freezing makes the image immutable, so it can be used on threads other than
                    // the one that created it.
                    bmp.Freeze();
                }
                catch (Exception exception)
                {
                    // Decoding failures are logged at info level and become a null result, so
                    // callers get null for corrupt data as well as for missing data.
                    ServiceLocator.GlobalLogger.LogInfo("Unable to create BitmapImage from data", exception);
                    bmp = null;
                }
                finally
                {
                    memoryStream.Close();
                }
            }
            return bmp;
        }
    }
}

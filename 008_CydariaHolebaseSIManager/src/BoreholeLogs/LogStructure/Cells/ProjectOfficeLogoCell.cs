/*
 * Picks the logo image for a log cell from the cell's Value. "Project" uses the current project's
 * logo, "Office" uses the office logo, and "Automatic" tries the project logo and falls back to
 * the office logo. Any other value, or no current project, gives null. The byte and image paths
 * follow the same rules, except for when the fallback happens.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cydaria.HolebaseSI.Manager.IOC;

using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class ProjectOfficeLogoCell : LogoCell
    {
        public ProjectOfficeLogoCell(string value) : base(value)
        {
        }

        protected override byte[] GetImageBytes()
        {
            byte[] buffer = null;

            // Without a current project every mode returns null, including "Office", even though
            // the office logo does not need a project.
            if (ServiceLocator.Manager.Project.CurrentProjectID != null)
            {
                switch (Value)
                {
                    case "Automatic":
                    case "Project":
                        buffer = ServiceLocator.Manager.Project.GetProjectLogoBytes(ServiceLocator.Manager.Project.CurrentProjectID.Value);
                        break;
                }

                // For bytes, "Automatic" falls back when the project logo is null or an empty
                // array, so a project with zero logo bytes still shows the office logo.
                if (((Value == "Automatic" && (buffer == null || buffer.Length == 0)) || Value == "Office"))
                {
                    buffer = ServiceLocator.Manager.Office.GetLogoBytes();
                }
            }

            return buffer;
        }

        protected override ImageSource GetImageSource()
        {
            BitmapImage result = null;
            if (ServiceLocator.Manager.Project.CurrentProjectID != null)
            {
                switch (Value)
                {
                    case "Automatic":
                    case "Project":
                        result = ServiceLocator.Manager.Project.GetProjectLogo(ServiceLocator.Manager.Project.CurrentProjectID.Value);
                        break;
                }

                // For images only a null result triggers the fallback, unlike the byte path, which
                // also treats an empty array as missing.
                if (((Value == "Automatic" && result == null) || Value == "Office"))
                {
                    result = ServiceLocator.Manager.Office.GetLogo();
                }
            }

            return result;
        }


    }
}

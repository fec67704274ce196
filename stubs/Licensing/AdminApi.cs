// Stand-in for the licence manager's admin client (namespace SafeNet.Sentinel). There is no
// licence manager here: every call answers that none could be reached.
namespace SafeNet.Sentinel
{
    public enum AdminStatus
    {
        OK = 0,
        LicenseManagerNotFound = 7,
        CallFailed,
        NoRecordFound,
    }

    public class AdminApi
    {
        public AdminApi(string host)
        {
        }

        public AdminStatus connect()
        {
            return AdminStatus.LicenseManagerNotFound;
        }

        public AdminStatus adminSet(string config, ref string status)
        {
            return AdminStatus.LicenseManagerNotFound;
        }
    }
}

// Stand-in for the hardware-key licensing client (namespace Aladdin.HASP). There is no key and no
// licence manager here: every call that would reach one answers that none was found. Nothing in
// this file can return a successful login.
using System;

namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0,
        LicenseManagerNotFound = 33,
        LocalCommunicationError,
        LicenseInvalid,
        InvalidVendorCode,
        InsufficientMemory,
        NoUsersAvailable,
        TooManySessions,
        LicenseInUse,
        LicenseExpired,
    }

    public class HaspFeature
    {
        private HaspFeature()
        {
        }

        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature();
        }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature)
        {
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            return HaspStatus.LicenseManagerNotFound;
        }

        public static HaspStatus Update(string updateData, ref string acknowledge)
        {
            return HaspStatus.LicenseManagerNotFound;
        }

        public HaspStatus Login(string vendorCode, string scope)
        {
            return HaspStatus.LicenseManagerNotFound;
        }

        public bool IsLoggedIn()
        {
            return false;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.LicenseManagerNotFound;
        }

        public HaspStatus GetSessionInfo(string format, ref string info)
        {
            return HaspStatus.LicenseManagerNotFound;
        }

        public HaspStatus GetRtc(ref DateTime time)
        {
            return HaspStatus.LicenseManagerNotFound;
        }
    }
}

/*
 * Maps the running AutoCAD release number to a product year string and reports whether Civil 3D is
 * loaded. The year lookup is a nested switch on Application.Version, major number first and then
 * minor number, and any combination not listed yields null. The Civil 3D check asks AutoCAD
 * whether the command name AeccToolSpace is in use. The two methods share no state and need no
 * call order.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Model;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public class AutoCADCivil3D
    {
        /// <summary>
        /// Returns a year string such as "2019", or null for unlisted versions, for example major
        /// 18, major 24, or 19.2.
        /// </summary>
        public string GetACADVersion()
        {
            var v = Application.Version;
            string output = null;

            switch (v.Major)
            {
                case 19:
                    switch (v.Minor)
                    {
                        case 0:
                            output = "2013";
                            break;

                        case 1:
                            output = "2014";
                            break;
                    }

                    break;

                // Major 20 with minor 2 gives "2017", the same as 21.0 and 21.1, so several
                // versions map to one year string.
                case 20:

                    switch (v.Minor)
                    {
                        case 0:
                            output = "2015";
                            break;

                        case 1:
                            output = "2016";
                            break;

                        case 2:
                            output = "2017";
                            break;
                    }
                    break;

                case 21:
                    switch (v.Minor)
                    {
                        case 0:
                            output = "2017";
                            break;

                        case 1:
                            output = "2017";
                            break;
                    }
                    break;

                // Both listed minors of major 22 give "2018".
                case 22:
                    switch (v.Minor)
                    {
                        case 0:
                            output = "2018";
                            break;
                        case 1:
                            output = "2018";
                            break;
                    }
                    break;

                // Major 23 is the only case where the minor number changes the year: 23.0 gives
                // "2019" and 23.1 gives "2020".
                case 23:
                    switch (v.Minor)
                    {
                        case 0:
                            output = "2019";
                            break;
                        case 1:
                            output = "2020";
                            break;
                    }
                    break;
            }

            return output;
        }

        public bool IsCivil3D()
        {
            // Any non-zero flag value counts as the command being registered.
            var commandFlags = Utils.IsCommandNameInUse("AeccToolSpace");
            if (commandFlags != 0)
                return true;
            else
                return false;
        }
    }
}

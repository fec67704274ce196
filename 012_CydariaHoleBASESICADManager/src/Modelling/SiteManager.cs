/*
 * Looks up Civil 3D sites by name and creates any that are missing, using a prefixed naming
 * scheme. GetSites builds a name-to-id dictionary from the active document. GetSite then reads and
 * extends that same dictionary, so callers should reuse one dictionary across repeated calls.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public static class SiteManager
    {
        public static Dictionary<string, ObjectId> GetSites()
        {
            Dictionary<string, ObjectId> sites = new Dictionary<string, ObjectId>();
            ObjectIdCollection sitesIds = CivilApplication.ActiveDocument.GetSiteIds();

            using (Transaction trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in sitesIds)
                {
                    Site site = trans.GetObject(id, OpenMode.ForRead) as Site;
                    // Dictionary.Add throws if two sites in the drawing share a name.
                    sites.Add(site.Name, id);
                }

                trans.Commit();
            }

            return sites;
        }

        public static ObjectId GetSite(string name, ref Dictionary<string, ObjectId> sites)
        {
            // The bare name is wrapped before lookup, so the dictionary keys are always full
            // prefixed names.
            string newName = GetSiteName(name);

            ObjectId site;
            if (sites.ContainsKey(newName))
            {
                site = sites[newName];
            }
            else
            {
                site = Site.Create(CivilApplication.ActiveDocument, newName);
                // Recording the new site here stops a later call with the same name from creating
                // a second site.
                sites.Add(newName, site);
            }

            return site;
        }

        public static string GetSiteName(string name)
        {
            // For name "P1" this yields "CYTEZA_P1_Site".
            return string.Format("CYTEZA_{0}_Site", name);
        }
    }
}

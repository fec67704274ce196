/*
 * Export destination path and flags choosing which object groups StrataExportManager.Export
 * gathers.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    public class StrataExportOptions
    {
        public string Path { get; set; }

        public bool ModelBoreholes { get; set; }

      

        public bool PlanBoreholes { get; set; }

        public bool FenceDiagrams { get; set; }
    }
}

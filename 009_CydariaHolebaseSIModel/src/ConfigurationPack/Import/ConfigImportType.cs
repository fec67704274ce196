/*
 * Kinds of configuration item that can be imported: mappings, logs, templates, coordinate systems,
 * whole packs, and system or project updates. Values are implicit from zero, so inserting a member
 * shifts the numbers of every member after it.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
    public enum ConfigImportType
    {
        Import_Export_Mapping,
        Borehole_LOG,
        Civil_Ext_Profile,
        Section,
        Site_Plan,
        Report_View,
        Coordinate_System,
        Config_Pack,
        System_Update,
        ProjectUpdate,
        Point_Symbols,
        Linear_Symbols,
        Excel_Report,
        Data_Contract,
        TemplateStudio,
        TemplateStudioStrip,
        MasterTemplateStrip,
    }
}

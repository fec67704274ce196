/*
 * Holds a document type's name, with a static property that supplies a "pLogDataMap" type.
 */
namespace Cydaria.HoleBASESI.HBSIPluginInterface.Documents
{
    public class HBSIPluginDocumentType
    {
        public static HBSIPluginDocumentType PLogDataMapDocumentType
        {
            // Each read creates a new instance, so two reads are distinct objects under reference
            // equality.
            get { return new HBSIPluginDocumentType("pLogDataMap"); }
        }

        public string Name { get; private set; }
        public HBSIPluginDocumentType(string name)
        {
            Name = name;
        }
    }
}

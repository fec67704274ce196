using System.Xml.Serialization;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
}

/*
 * Contracts for items placed across a fixed scale, with an X position string and a Y log property.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public interface IHorizontallyScaledItem {
        string XPos { get; set; }
        LogProperty YPos { get; set; }
        IFixedScale FixedScale { get; set; }
    }

    /// <summary>
    /// Internal extension that adds a second X position string, X2Pos, to the scaled item contract.
    /// </summary>
    internal interface IHorizontallyScaledItemX2 : IHorizontallyScaledItem {
        string X2Pos { get; set; }
    }
}

/*
 * Pairs a drawn symbol block reference with the scale it was drawn at, so the symbol cache can
 * tell whether a requested scale can reuse that reference as it is.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips.SymbolsManagement
{
    public class CachedSymbol
    {
        private Scale3d _scale3d;
        private BlockReference _symbol;

        public Scale3d Scale3d { get { return _scale3d; } }

        public BlockReference Symbol { get { return _symbol; } set { _symbol = value; } }

        public CachedSymbol(BlockReference symbol, Scale3d scale)
        {
            _symbol = symbol;
            _scale3d = scale;
        }
    }
}

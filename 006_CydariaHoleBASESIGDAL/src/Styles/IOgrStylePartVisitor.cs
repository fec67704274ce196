/*
 * Declares one Visit overload for each style part type: brush, label, pen and symbol.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public interface IOgrStylePartVisitor
    {
        void Visit(OgrBrushStyle ogrBrushStyle);

        void Visit(OgrLabelStyle ogrLabelStyle);

        void Visit(OgrPenStyle ogrPenStyle);

        void Visit(OgrSymbolStyle ogrSymbolStyle);
    }
}

/*
 * Fills a style part from tool parameters and renders it back as text.
 */
using System.Collections.Generic;

namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public interface IStylePart
    {
        void FromString(IEnumerable<ToolParam> toolParams);

        string ToString();
    }
}

/*
 * Bit flags for a grid column. ViewAndEdit is View plus Edit, which gives the value 3.
 */
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Grid
{
    [Flags]
    public enum GridColumnMode : byte
    {
        None,
        View = 0x01,
        Edit = 0x02,
        ViewAndEdit = View + Edit,
        AddOnly = 0x04,
        Required = 0x08,
    }
}

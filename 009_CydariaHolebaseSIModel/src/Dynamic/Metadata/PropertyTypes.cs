/*
 * Byte flags selecting which kinds of property to include. Properties, References,
 * QueryReferences, Core and Custom are each the sum of two single bits. All is Id plus Core plus
 * Custom, which is 0x1F, so it leaves out both query-reference bits.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Dynamic.Metadata
{
    [Flags]    
    public enum PropertyTypes : byte
    {
        None,
        Id=0x01,
        CoreProperties=0x02,
        CustomProperties=0x04,
        CoreReferences=0x08,
        CustomReferences=0x10,
        CoreQueryReferences=0x20,
        CustomQueryReferences=0x40,
        Properties=CoreProperties+CustomProperties,
        References=CoreReferences+CustomReferences,
        QueryReferences=CoreQueryReferences+CustomQueryReferences,
        Core=CoreProperties+CoreReferences,
        Custom = CustomProperties + CustomReferences,
        All = Id+Core+Custom
    }
}

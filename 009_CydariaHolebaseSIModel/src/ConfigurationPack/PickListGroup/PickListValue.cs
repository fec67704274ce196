/*
 * Plain Id and Value pair with no base class or serialization attributes.
 */
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    public class PickListValue
    {
        public PickListValue()
        {
        }

        public Guid Id { get; set; }

        public string Value { get; set; }
    }
}

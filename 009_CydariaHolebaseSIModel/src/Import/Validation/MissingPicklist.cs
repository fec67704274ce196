/*
 * Serializable record naming a group and a property, each by id and name, together with a value.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Import.Validation
{
    [Serializable]
    public class MissingPicklist
    {
        public MissingPicklist()
        {
        }

        public Guid GroupId { get; set; }
        public string Group { get; set; }
        public Guid PropertyId { get; set; }
        public string Property { get; set; }
        public string Value { get; set; }
    }
}

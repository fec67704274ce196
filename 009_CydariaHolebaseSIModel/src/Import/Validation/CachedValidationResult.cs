/*
 * Serializable, data-contract form of a validation result with its name, pass flag, missing
 * columns and entries. The KnownType attribute lets the serializer handle a HashSet behind the
 * ISet-typed Entries member, the set type the live result creates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Import.Validation
{
    /// <summary>
    /// The cachable version of <see cref="ValidationResult"/>
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.Import.Validation")]
    [KnownType(typeof(HashSet<ValidationResultEntry>))]
    public class CachedValidationResult
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Result { get; set; }

        [DataMember]
        public IEnumerable<MissingColumn> MissingColumns { get; set; }

        /// <summary>
        /// Get the validation entries.
        /// </summary>
        [DataMember]
        public ISet<ValidationResultEntry> Entries { get; set; }
    }
}

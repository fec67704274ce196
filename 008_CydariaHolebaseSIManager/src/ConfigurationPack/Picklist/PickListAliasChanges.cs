/*
 * Carries two settable sequences of pick list aliases, one to delete and one to add, as a plain
 * data holder with no logic of its own.
 */
using System.Collections.Generic;

using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist
{
    /// <summary>
    /// Encapsulates a list of added and deleted <see cref="PickListAlias"/>
    /// </summary>
    public class PickListAliasChanges
    {
        /// <summary>
        /// Neither property has an initializer, so each stays null until assigned rather than being
        /// an empty sequence.
        /// </summary>
        public IEnumerable<PickListAlias> Delete { get; set; }
        public IEnumerable<PickListAlias> Add { get; set; }
    }
}

using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Import.Mapping
{
    /// <summary>
    /// A named source group and the output groups it maps to; OutputGroups starts empty and is
    /// filled by the caller.
    /// </summary>
    public class InputGroup
    {
        /// <summary>
        /// Gets the name of the <see cref="InputGroup"/>.
        /// </summary>
        public string Group { get; private set; }

        /// <summary>
        /// Gets the list of associated <see cref="OutputGroup"/> instances.
        /// </summary>
        public IList<OutputGroup> OutputGroups { get; private set; }
        
        public InputGroup(string name)
        {
            // An empty name is allowed; only null is rejected.
            if (name == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "name");
            }
            Log.Debug("Group = {0}", name);
            

            this.Group = name;
            this.OutputGroups = new List<OutputGroup>();
        }        
    }
}

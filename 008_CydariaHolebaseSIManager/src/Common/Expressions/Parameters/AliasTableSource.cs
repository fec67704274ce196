/*
 * Resolves an alias to the name it stands for through a string dictionary, and returns the input
 * unchanged when it is not a key; derived parameter sources use it for entity names.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters
{
    public abstract class AliasTableSource
    {
        public Dictionary<string, string> AliasTable { get; private set; }

        public AliasTableSource(Dictionary<string, string> table = null)
        {
            AliasTable = table == null ? new Dictionary<string, string>() : table;
        }

        public string GetUsableValue(string valueOrAlias)
        {
            if (AliasTable != null && AliasTable.ContainsKey(valueOrAlias))
            {
                valueOrAlias = AliasTable[valueOrAlias];
            }

            return valueOrAlias;
        }
    }
}

/*
 * An empty class with a parameterless constructor and no state.
 */
using Cydaria.AGS.Conversion;
using Cydaria.AGS.Conversion.Lookup;

namespace Cydaria.AGS
{
    public class Save
    {
        public Save()
        {
        }
    }
}

/*
 * Wraps one settable dictionary of material view models keyed by string.
 */
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
    public class GeotechnicalHatchOptions
    {
        public Dictionary<string, MaterialViewModel> Materials { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using FenceStrings = Cydaria.HoleBASESI_CAD.Resources.UI.Fences.Fences;

namespace Cydaria.HoleBASESI_CAD.Manager.Fences
{
    /// <summary>
    /// Collects the borehole ids whose fence could not be built or could not be thickened, so they
    /// can be reported together.
    /// </summary>
    public class FenceCreationErrors
    {
        /// <summary>
        /// Gets and Sets the ids that failed to fence
        /// </summary>
        public List<string> FailedFences { get; set; }

        /// <summary>
        /// Gets and Sets the ids that failed to loft
        /// </summary>
        public List<string> FailedLofts { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FenceCreationErrors()
        {
            FailedFences = new List<string>();
            FailedLofts = new List<string>();
        }

        /// <summary>
        /// Gets a formatted error message
        /// Takes into account the number of boreholes that failed and lists them if <= 5
        /// </summary>
        /// <returns>string</returns>
        public string GetFormattedErrorMessage()
        {
            // The result is null when nothing failed, which lets callers skip showing a message.
            string errorMessage = null;
            string loftErrorMessage = null;

            if (FailedFences?.Count > 0)
            {
                // Duplicates are removed first, then at most five ids are listed. Further failures
                // are left out of the message without any indication.
                var ids = string.Join(Environment.NewLine, FailedFences.Distinct().Take(5));
                errorMessage = FenceStrings.FailedToFenceErrorMessage + Environment.NewLine + ids;
            }

            if (FailedLofts?.Count > 0)
            {
                var ids = string.Join(Environment.NewLine, FailedLofts.Distinct().Take(5));
                loftErrorMessage = FenceStrings.FailedToThickenErrorMessage + Environment.NewLine + ids;

                if (errorMessage != null)
                {
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + loftErrorMessage;
                }
                else
                {
                    errorMessage = loftErrorMessage;
                }
            }

            return errorMessage;
        }
    }
}

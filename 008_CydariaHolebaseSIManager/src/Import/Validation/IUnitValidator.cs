using Cydaria.HolebaseSI.Model.Import.Validation;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    // IUnitValidator is used by the XmlFormatValidator to validate the units in the xml file against the configuration
    internal interface IUnitValidator
    {
        /// <summary>
        /// Performs validation for units against the configurations units
        /// </summary>
        /// <param name="entries">a collection of errors and/or warnings related to the underlying resource.</param>
        void PerformUnitValidation(ISet<ValidationResultEntry> entries);
    }
}

using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Import {
    /// <summary>
    ///  Interface for a converter to convert values into their corresponding
    ///  enums in the model.</summary>
    public interface IModelValueConverter
    {
        /// <summary>
        /// Attempts to convert the given value into a corresponding model object concretised form.
        /// </summary>
        /// <param name="definition">The property definition for the value to be converted.</param>
        /// <param name="value">The string value to be converted</param>
        /// <param name="converted">The converted object matching the definition's type</param>
        /// <param name="picklistAsString">If true and the property definition is a picklist, returns the string value rather
        /// than trying to convert to PicklistItem</param>
        /// <returns>True if the value was successfully converted.</returns>
        bool TryConvertToModelType(PropertyDefinition definition, object value, out object converted,bool picklistAsString=false);
    }
}

using System;

namespace Cydaria.HolebaseSI.Manager.TaskService.Options.Validation
{
    /// <summary>
    /// Defines the type of validator that should be used for an export that this validator usually validates.
    /// Lets the validator know which export type class definition to check against to check the properties used in
    /// the rules.
    /// </summary>
    public class ExportValidatorTypeAttribute : Attribute
    {
        /// <summary>
        /// The export type validator class type.
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="ExportValidatorTypeAttribute"/> 
        /// </summary>
        public ExportValidatorTypeAttribute(Type type)
        {
            // The type is stored as given, with no null check and no check that it is an export
            // type. The public setter also lets a named argument replace it.
            Type = type;
        }
    }
}

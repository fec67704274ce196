using System;

namespace Cydaria.HoleBASESI.Web.Model.Import.Validation
{
    /// <summary>
    /// An imported value that the property's picklist does not hold.
    /// </summary>
    public class MissingPicklist
    {
        public Guid GroupId { get; set; }

        public string Group { get; set; }

        public Guid PropertyId { get; set; }

        public string Property { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// An imported value that the model refuses, with the reason.
    /// </summary>
    public class ModelValidationError
    {
        public Guid GroupId { get; set; }

        public string Group { get; set; }

        public string Error { get; set; }

        public string Value { get; set; }
    }
}

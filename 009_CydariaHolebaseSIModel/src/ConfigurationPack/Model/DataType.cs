namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
    /// <summary>
    /// Logical data types of model properties; None is zero.
    /// </summary>
    public enum DataType
    {
        None,
        String,
        Integer,
        Decimal,
        DateTime,
        Boolean,
        Dynamic,
        PickList,
        BoreholeCADDefinition,
        Guid,
        TimeSpan,
        QuickList,
        Image,
        Geometry,
        PlaneCollection,
        ScanCollection,
        /// <summary>
        /// Values of this type are passed through unconverted by the borehole log data reader.
        /// </summary>
        White,
        ReferenceList,
    }
}

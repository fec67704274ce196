/*
 * How a field is shown or edited: text, number and date forms, pick lists, user and document
 * fields, and measurement types. Values are implicit from zero, and the blank lines between groups
 * do not skip any numbers.
 */
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
    public enum DisplayType
    {
        None,
        ShortText,
        LongText,
        Boolean,
        Number,
        PickList,
        DateTime,
        Date,
        Time,
        Duration,
        Trigger,
        QuickList,
        Password,
        Image,
        FeetAndInches,
        DomainList,
        DomainUsernameList,

        Bytes,

		Geometry,
		User,
		UserDateTime,
		Document,

        DataEntry,
        Distance,
        SmallDistance,
        Measurement,
        OptionList,
        RichText,
        SoilBuilder,
    }
}

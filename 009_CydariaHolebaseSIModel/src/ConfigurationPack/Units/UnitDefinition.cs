using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Units
{
    /// <summary>
    /// Defines and manages the unit types that are created in CPM 
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.Units")]
    public class UnitDefinition : PickList
    {
        /// <summary>
        /// The type of the unit.  The unit type defines under what entityType and what grid type the quantity can be expressed.  For example a depth unit would not be appropriate for an owner quantity.  Because of that depth units would have a type Depth and only available to strata and intervals.
        /// </summary>
        [DataMember]
        public virtual UnitType? Type { get; set; }

        /// <summary>
        /// How does the value get printed out - the 0.## full stop defines a decimal, and # is a significant figure
        /// </summary>
        [DataMember]
        public virtual string DisplayFormat { get; set; }

        [DataMember]
        public virtual Guid? uui_UnitGroup { get; set; }

        /// <summary>
        /// Sentinel stored in uui_UnitGroup when a deserialized object carried no unit group value.
        /// </summary>
        static public readonly Guid UNIT_GROUP_NOT_INCLUDED = new Guid("283ac709-33a3-4b18-a2a9-a5d6f95177ec");

        /// <summary>
        /// Returns true if the ConversionToBaseFactor = 1.0 and the ConversionToBaseOffset = 0
        /// </summary>
        [IgnoreDataMember]
        public virtual bool IsBaseUnit
        {
            get
            {
                // new decimal(10, 0, 0, false, 1) is 10 scaled by one decimal place, i.e. 1.0.
                // Decimal equality ignores scale, so 1, 1.0 and 1.00 all match. A null factor or
                // offset makes the lifted comparison false, so a unit with either value unset is
                // never a base unit.
                return this.ConversionToBaseFactor == new decimal(10, 0, 0, false, 1) && this.ConversionToBaseOffset == 0;
            }
        }


        /// <summary>
        /// The multiplier used to convert from the base unit to this unit.  All values are internally stored in metres and cubic metric m3.  For example if this unit is km then ConversionToBaseFactor would be to 0.1. If this unit is ELS then the conversion would be to 10.
        /// </summary>
        [DataMember]
        public virtual decimal? ConversionToBaseFactor { get; set; }

        /// <summary>
        /// Defines the offset from the zero commonly used for temperature where 0c = 273k.  When converting from celius to the base unit the value is plus 273.
        /// </summary>
        [DataMember]
        public virtual decimal? ConversionToBaseOffset { get; set; }


        /// <summary>
        /// Tells the system wether to display the value in a text box, label or combo box.
        /// </summary>
        [DataMember]
        public virtual DisplayType? DisplayType { get; set; }

        public UnitDefinition()
            : base()
        {
        }

        /// <summary>
        /// The group must be non-null. The unit takes the group's Id as its pick list group and
        /// inherits the group's project. Type, display settings and conversion values stay null
        /// until set.
        /// </summary>
        public UnitDefinition(string value, string description, PickListGroupDefinition group)
            : this()
        {
            this.Value = value;
            this.Description = description;
            this.uui_pickListGroupDefinition = group.Id;
            this.uui_Project = group.uui_Project;
        }

        /// <summary>
        /// Copies the pick list's Id, so the unit keeps the same identity as the pick list it was
        /// built from. Type, DisplayType and both conversion values are left null, so IsBaseUnit is
        /// false until they are set.
        /// </summary>
        public UnitDefinition(PickList picklist)
        {
            this.Id = picklist.Id;
            this.Value = picklist.Value;
            this.Description = picklist.Description;
            this.uui_pickListGroupDefinition = picklist.uui_pickListGroupDefinition;
            this.uui_Project = picklist.uui_Project;
        }

        /// <summary>
        /// Type is part of the key, so the same Value can exist twice in one group when the unit
        /// types differ.
        /// </summary>
        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((UnitDefinition p) => p.Value));
            keyProps.Add(this.GetPropertyName((UnitDefinition p) => p.uui_pickListGroupDefinition));
            keyProps.Add(this.GetPropertyName((UnitDefinition p) => p.Type));

            return keyProps;
        }

        public override string ToString()
        {
            return this.Value;
        }

        /// <summary>
        /// Method for replacing any new versions of the Picklist properties
        /// These are not actually nullable, but as we have V1 objects that could deserialize then we need to communicate this
        /// </summary>
        /// <param name="sc"></param>
        [OnDeserializing]
        void BeforeDeserialization(StreamingContext sc)
        {
            // OnDeserializing runs before any member is read. A stream that carries uui_UnitGroup
            // overwrites this sentinel, and one without it leaves the unit marked as having no
            // group included.
            uui_UnitGroup = UNIT_GROUP_NOT_INCLUDED;
        }
    }




}

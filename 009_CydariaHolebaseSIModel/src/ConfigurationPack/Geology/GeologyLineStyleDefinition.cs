using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Geology
{
	/// <summary>
	/// A geology line style for a straight line style table or the type of a line in a linear component chart.
	/// </summary>
	[DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.Geology")]
	public class GeologyLineStyleDefinition : CPMEntity
	{
		/// <summary>
		/// Gets or sets the name of the line style.
		/// </summary>
		[DataMember]
		public virtual string Name { get; set; }

		/// <summary>
		/// Gets or sets the alpha value of the line colour. This corresponds to the .Net Colour Alpha value
		/// </summary>
		[DataMember]
		public virtual byte LineColourAlpha { get; set; }

		/// <summary>
		/// Gets or sets the red value of the line colour. This corresponds to the .Net Colour Red value
		/// </summary>
		[DataMember]
		public virtual byte LineColourRed { get; set; }

		/// <summary>
		/// Gets or sets the green value of the line colour. This corresponds to the .Net Colour Green value
		/// </summary>
		[DataMember]
		public virtual byte LineColourGreen { get; set; }

		/// <summary>
		/// Gets or sets the blue value of the line colour. This corresponds to the .Net Colour Blue value
		/// </summary>
		[DataMember]
		public virtual byte LineColourBlue { get; set; }

		/// <summary>
		/// Gets or sets the line pattern of the geology line style. 
		/// </summary>
		[DataMember]
		public virtual GeologyLinePattern LinePattern { get; set; }

		/// <summary>
		/// Gets or sets the line weight of the geology line style.
		/// </summary>
		[DataMember]
		public virtual LineWeight LineWeight { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="GeologyLineStyleDefinition" /> class.
		/// </summary>
		public GeologyLineStyleDefinition()
		{
			// Defaults are a solid, thin, opaque black line with an empty name.
			Name = DEFAULT_NAME;
			LinePattern = GeologyLinePattern.Solid;
			LineWeight = LineWeight.Thin;
			IsActive = true;
			LineColourBlue = LineColourGreen = LineColourRed = 0;
			// An alpha of 255 is fully opaque; 0 would make the default line invisible.
			LineColourAlpha = 255;
		}

		/// <summary>
		/// The key properties for this instance.
		/// </summary>
		/// <returns>A list of property names.</returns>
		public override List<string> KeyProperties()
		{
			var keys = new List<string>();
			// Line styles are matched by Name, so the empty default name clashes between unnamed
			// styles.
			keys.Add(this.GetPropertyName<GeologyLineStyleDefinition, string>(source => source.Name));
			return keys;
		}

		/// <summary>
		/// Creates a new instance of a <see cref="GeologyLineStyleDefinition"/> with the same properties.
		/// </summary>
		/// <returns>The new instance.</returns>
		public override object Clone()
		{
			// A shallow copy: the clone keeps the same Id and field values.
			return MemberwiseClone() as Entity;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// Returns the empty name when none is set.
			return Name;
		}

		/// <summary>
		/// The DEFAULT_NAME.
		/// </summary>
		private static readonly string DEFAULT_NAME = string.Empty;
	}

	/// <summary>
	/// Geology line style that includes the picklist id
	/// </summary>
	public class GeologyLineStyleDetails : GeologyLineStyleDefinition
	{
		/// <summary>
		/// Gets or sets the pick list id.
		/// </summary>
		public Guid PickListId { get; set; }
	}
}

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry
{
    /// <summary>
	/// Class for holding the details of a DataEntryProfileDefinition to be used in Data Entry Mode.
	/// </summary>
	[DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry")]
	public class DataEntryProfileDefinition : CPMEntity
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataEntryProfileDefinition" /> class.
		/// </summary>
		public DataEntryProfileDefinition()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataEntryProfileDefinition" /> class.
		/// </summary>
		/// <param name="name">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry.DataEntryProfileDefinition.Name"
		///  /> property.</param>
		public DataEntryProfileDefinition(string name)
		{
			// Does not chain to the default constructor, which does nothing anyway.
			Name = name;
		}

		/// <summary>
		/// Gets or sets the name of this definition.
		/// </summary>
		[DataMember]
		public virtual string Name { get; set; }

		/// <summary>
		/// Gets or sets the LocationType id.
		/// </summary>
		[DataMember]
		public virtual Guid? uui_LocationType { get; set; }

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// The key properties for this instance.
		/// </summary>
		/// <returns>A list of property names.</returns>
		public override List<string> KeyProperties()
		{
			var keys = new List<string>();
			// Profiles are matched by Name alone, whatever the location type.
			keys.Add(this.GetPropertyName<DataEntryProfileDefinition, string>(p => p.Name));
			return keys;
		}
	}
}

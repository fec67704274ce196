using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.Tab;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry
{
	/// <summary>
	/// Flattened definition class for linking a grid to a data entry step,
	/// detailing positional information as well.
	/// </summary>
	[DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry")]
	public class DataEntryGridPositionDefinition : CPMEntity
	{
		#region CTORS
		/// <summary>
		/// Initializes a new instance of the <see cref="DataEntryGridPositionDefinition" /> class.
		/// </summary>
		public DataEntryGridPositionDefinition() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="DataEntryGridPositionDefinition" /> class.
		/// </summary>
		/// <param name="step">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry.DataEntryGridPositionDefinition.uui_DataEntryStepDefinition"
		///  /> property.</param>
		/// <param name="grid"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry.DataEntryGridPositionDefinition.uui_GridDefinition"
		/// /> property.</param>
		/// <param name="isController"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry.DataEntryGridPositionDefinition.IsController"
		/// /> property.</param>
		/// <param name="tabPosition"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry.DataEntryGridPositionDefinition.TabPosition"
		/// /> property.</param>
		/// <param name="order"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry.DataEntryGridPositionDefinition.Order"
		/// /> property.</param>
		public DataEntryGridPositionDefinition(DataEntryStepDefinition step, GridDefinition grid, bool isController, TabPosition tabPosition, decimal order)
		{
			// The step's and grid's Ids are copied now, so both must already be assigned.
			uui_DataEntryStepDefinition = step.Id;
			uui_GridDefinition = grid.Id;
			IsController = isController;
			TabPosition = tabPosition;
			Order = order;
		}
		#endregion

		/// <summary>
		/// Gets or sets the id of the grid definition.
		/// </summary>
		[DataMember]
		public virtual System.Guid? uui_GridDefinition { get; set; }

		/// <summary>
		/// Gets or sets the id of the data entry step.
		/// </summary>
		[DataMember]
		public virtual System.Guid? uui_DataEntryStepDefinition { get; set; }

		/// <summary>
		/// Gets or sets whether this grid is the controller in a step.
		/// Flat file sets controller as 0 and single as 1.
		/// </summary>
		[DataMember]
		public virtual bool IsController { get; set; }

		/// <summary>
		/// Gets or sets the id of the tab position.
		/// </summary>
		[DataMember]
		public virtual TabPosition TabPosition { get; set; }

		/// <summary>
		/// Gets or sets the order of the grid within the step.
		/// </summary>
		[DataMember]
		public virtual decimal Order { get; set; }

		/// <summary>
		/// The key properties for this instance.
		/// </summary>
		/// <returns>A list of property names.</returns>
		public override List<string> KeyProperties()
		{
			// Returns null, so a position has no key properties and is tied to its step and grid
			// only by the two ids.
			return null;
		}
    }
}

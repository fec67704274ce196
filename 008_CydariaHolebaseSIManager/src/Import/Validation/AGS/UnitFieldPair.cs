namespace Cydaria.HolebaseSI.Manager.Import.Validation.AGS {
	/// <summary>
	/// Represents a pair of unit and unit value
	/// </summary>
	public class UnitFieldPair {
		/// <summary>
		/// Gets the field.
		/// </summary>
		/// <value>
		/// The field.
		/// </value>
		public string Field { get; private set; }

		/// <summary>
		/// Gets the unit.
		/// </summary>
		/// <value>
		/// The unit.
		/// </value>
		public string Unit { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="UnitFieldPair" /> class.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="unit">The unit.</param>
		public UnitFieldPair(string field, string unit) {
			Field = field;
			Unit = unit;
		}
	}
}

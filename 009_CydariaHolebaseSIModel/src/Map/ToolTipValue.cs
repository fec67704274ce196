/*
 * A mutable tooltip entry that holds a value and an alternative name, both as strings.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class ToolTipValue
	{
		public ToolTipValue()
		{
		}

		public string AlternativeName { get; set; }

		public string Value { get; set; }
	}
}

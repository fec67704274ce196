/*
 * A grouping step of a search that names an entity property, with an Aggregate that defaults to
 * None.
 */
namespace Cydaria.HoleBASESI.HBSIPluginInterface.Searching
{
	public enum Aggregate
	{
		None,
		Avg,
		Count,
		Max,
		Min,
		Sum,
		Rank
	}

	public class Grouping
	{
		protected Grouping()
		{
		}

		public Grouping(string groupName, string headerName)
			: this()
		{
			this.EntityName = groupName;
			this.PropertyName = headerName;
		}

		public virtual Aggregate Aggregate { get; set; }

		public virtual string EntityName { get; protected set; }

		public virtual string PropertyName { get; protected set; }

		public override string ToString()
		{
			// Grouping("StratumDetails", "DepthTop") renders as "GROUP BY
			// StratumDetails.DepthTop"; the Aggregate is not included in the text.
			return "GROUP BY " + EntityName + "." + PropertyName;
		}
	}
}

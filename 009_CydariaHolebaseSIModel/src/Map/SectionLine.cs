/*
 * A persisted entity for a named section line: a SQL Server geometry, its source, a buffer, a
 * chainage, a colour stored as an int, and a direction flag.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using Microsoft.SqlServer.Types;

	public class SectionLine : Entity
	{
		public virtual SqlGeometry Geometry { get; set; }

		public virtual string Name { get; set; }

		public virtual SectionLineSource Source { get; set; }

		public virtual decimal Buffer { get; set; }

		public virtual decimal Chainage { get; set; }

		public virtual int Colour { get; set; }

		public virtual bool Direction { get; set; }
	}
}

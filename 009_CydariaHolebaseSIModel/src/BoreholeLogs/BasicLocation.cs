/*
 * A minimal location reference: optional project and id Guids, a location id string and a
 * non-nullable type Guid.
 */
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
namespace Cydaria.HolebaseSI.Model.BoreholeLogs
{
    public class BasicLocation
    {
        public Guid? Project { get; set; }
		public Guid? Id { get; set; }
        public string LocationId { get; set; }
        public Guid Type { get; set; }
    }
}

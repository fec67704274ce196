/*
 * Describes a laboratory by Guid, name and manager name; the two-argument constructor sets only Id
 * and LaboratoryName, leaving LabManagerName null.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Scheduling
{
    public class Laboratory
    {
        public Guid Id { get; set; }
        public string LaboratoryName { get; set; }
        public string LabManagerName { get; set; }

        public Laboratory()
        {
        }
        public Laboratory(Guid id, string laboratoryName)
        {
            Id = id;
            LaboratoryName = laboratoryName;
        }
    }
}

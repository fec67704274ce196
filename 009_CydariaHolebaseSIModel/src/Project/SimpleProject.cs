/*
 * Flat data holder pairing a project's Guid with its text id and name.
 */
using System;
namespace Cydaria.HolebaseSI.Model.Project
{
    public class SimpleProject
    {
        public SimpleProject()
        {
        }

        public Guid Id { get; set; }

        public string ProjectId { get; set; }

        public string ProjectName { get; set; }
    }
}

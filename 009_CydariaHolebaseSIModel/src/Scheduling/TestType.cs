/*
 * Describes a laboratory test with display, ordering, count and instruction fields plus Guids for
 * laboratory, category and optional status. Three constructors fill growing subsets, and Clone
 * gives a copy.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Scheduling
{
    public class TestType
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public int Count { get; set; }
        public string Method { get; set; }
        public Guid uid_Laboratory { get; set; }
        public Guid uui_Category { get; set; }
        public decimal TestOrder { get; set; }
        public Guid? uui_Status { get; set; }
        public string TestInstructions { get; set; }

        public TestType()
        {
        }
        /// <summary>
        /// Sets only Id, Name and TestInstructions; every other member keeps its default, such as
        /// zero or null.
        /// </summary>
        public TestType(Guid id, string name, string testInstructions)
        {
            Id = id;
            Name = name;
            TestInstructions = testInstructions;
        }

        /// <summary>
        /// Leaves uid_Laboratory and uui_Category at Guid.Empty and uui_Status null unless set
        /// afterwards.
        /// </summary>
        public TestType(Guid id, string name, string displayName, string code, string description, int count, string method, string testInstructions, decimal testOrder)
        {
            Id = id;
            Name = name;
            DisplayName = displayName;
            Code = code;
            Description = description;
            Count = count;
            Method = method;
            TestInstructions = testInstructions;
            TestOrder = testOrder;
        }

        /// <summary>
        /// MemberwiseClone copies each field; since they are strings, Guids, int and decimal, the
        /// copy shares nothing mutable with the original.
        /// </summary>
        public virtual TestType Clone()
        {
            return (TestType)this.MemberwiseClone();
        }
    }
}

/*
 * Sample entry within a test schedule, keyed by schedule and sample Guids with location, top depth
 * and reference details, plus the test types assigned to it.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Scheduling
{
    public class ScheduledSample 
    {
        public Guid uui_TestScheduleId { get; set; }
        public Guid uui_Sample { get; set; }
        public string LocationId { get; set; }
        public decimal DepthTop { get; set; }
        public string SampleReference { get; set; }
        public string Type { get; set; }
        public string SampleId { get; set; }
        /// <summary>
        /// Private setter: the list is created once in the constructor, so callers add to it rather
        /// than replace it.
        /// </summary>
        public List<TestType> TestTypes { get; private set; }

        public ScheduledSample()
        {
            TestTypes = new List<TestType>();
        }

    }
}

/*
 * One progress report: major counts track steps, minor counts track work within a step, and
 * Indeterminate means no minor counts were given.
 */
namespace Cydaria.HolebaseSI.Manager.Map.Import
{
    public class ImportProgress
    {
        public ImportProgress()
        {
        }

        public ImportStepType? ImportStepType { get; set; }

        public bool Indeterminate { get; set; }

        public long MajorCurrent { get; set; }
        public long MajorTotal { get; set; }

        public long MinorCurrent { get; set; }
        public long MinorTotal { get; set; }
    }
}

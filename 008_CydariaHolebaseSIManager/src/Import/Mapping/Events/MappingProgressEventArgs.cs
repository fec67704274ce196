/*
 * Carries a progress report for one named group, keeping the current value no greater than the
 * maximum.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Import.Mapping.Events
{
    public class MappingProgressEventArgs : EventArgs
    {
        public string Group { get; private set; }
        public Int32 CurrentProgress { get; private set; }
        public Int32 MaximumProgress { get; private set; }

        public MappingProgressEventArgs(string group, Int32 current, Int32 maximum)
        {
            if (group == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "group");
            }

            // Example: a current value of 12 with a maximum of 10 is stored as 10. There is no
            // lower clamp, so negative values are kept.
            if (current > maximum)
            {
                current = maximum;
            }

            Group = group;
            CurrentProgress = current;
            MaximumProgress = maximum;
        }
    }
}

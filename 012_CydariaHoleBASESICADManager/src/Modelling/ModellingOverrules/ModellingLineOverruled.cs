/*
 * Gives polylines multi-mode grip behaviour by passing mode queries and changes through to
 * ModellingLineGripBase grips, which keep their own Modes and CurrentModeId. Grips of any other
 * type get no mode, mode id 0, false, or the Primary type. Reset does nothing.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    using Autodesk.AutoCAD.DatabaseServices;

    /// <summary>
    /// ModellingLineOverruled.
    /// </summary>
    internal class ModellingLineOverruled : MultiModesGripPE
    {
        public override GripMode CurrentMode(Entity entity, GripData gripData)
        {
            var modellingGrip = gripData as ModellingLineGripBase;

            if (modellingGrip == null)
            {
                return null;
            }
            // Mode Add (100) maps to Modes[0] and Remove (101) to Modes[1]. Stretch is not offset
            // this way; an index outside the collection gives no mode.
            var i = (int)modellingGrip.CurrentModeId - (int)ModellingLineGripBase.GripModeId.Add;

            // Example: a VertexGrip in Remove (101) gives i=1, its "Remove" entry. A
            // RestrictedMiddleGrip adds nothing to Modes, so it always gets null.
            if (i < 0 || i >= modellingGrip.Modes.Count)
            {
                return null;
            }

            return modellingGrip.Modes[i];
        }

        public override uint CurrentModeId(Entity entity, GripData gripData)
        {
            uint nowModeId = 0;
            var modellingGrip = gripData as ModellingLineGripBase;

            if (modellingGrip != null)
            {
                nowModeId = (uint)modellingGrip.CurrentModeId;
            }

            return nowModeId;
        }

        public override bool GetGripModes(Entity entity, GripData gripData, GripModeCollection modes, ref uint curMode)
        {
            var modellingGrip = gripData as ModellingLineGripBase;

            if (modellingGrip == null)
            {
                return false;
            }

            // The grip adds its own modes to the given collection and sets curMode. VertexGrip
            // adds Move and Remove; RestrictedMiddleGrip and FixedVertexGrip add none.
            return modellingGrip.GetGripModes(ref modes, ref curMode);
        }

        public override GripType GetGripType(Entity entity, GripData gripData)
        {
            if (gripData is ModellingLineGripBase)
            {
                return GripType.Secondary;
            }
            else
            {
                return GripType.Primary;
            }
        }

        public override void Reset(Entity entity)
        {
           
        }

        public override bool SetCurrentMode(Entity entity, GripData gripData, uint curMode)
        {
            var modellingGrip = gripData as ModellingLineGripBase;

            if (modellingGrip == null)
            {
                return false;
            }
            // Stored without a range check. VertexGrip.Move reads it, so setting Remove (101)
            // makes the next move delete that vertex.
            modellingGrip.CurrentModeId = (GripMode.ModeIdentifier)curMode;
            return true;
        }
    }
}

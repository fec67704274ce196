namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    using System;
    using System.Collections.Generic;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.Civil.DatabaseServices;
    using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;

    /// <summary>
    /// ModellingGripsManager.
    /// </summary>
    public class ModellingGripsManager : IDisposable
    {
        /// <summary>
        /// The grip overruled ids.
        /// </summary>
        private List<ObjectId> _gripOverruledIds = new List<ObjectId>();

        /// <summary>
        /// The grips overrule.
        /// </summary>
        private ModellingGripPointOverrule _gripsOverrule;

        /// <summary>
        /// The alignment overrule
        /// </summary>
        private SelectedAlignmentOverrule _alignmentOverrule;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModellingGripsManager" /> class.
        /// </summary>
        /// <param name="sectionLines">The section lines.</param>
        /// <param name="profileViewId">The profile view.</param>
        /// <param name="fixedPointsDistance">The fixed points distance.</param>
        public ModellingGripsManager(List<ModellingLine> sectionLines, ObjectId profileViewId, double fixedPointsDistance)
        {
            Initialise(sectionLines, profileViewId, fixedPointsDistance);
        }

        /// <summary>
        /// Initialises the specified section lines.
        /// </summary>
        /// <param name="sectionLines">The section lines.</param>
        /// <param name="profileViewId">The profile view.</param>
        /// <param name="fixedPointsDistance">The fixed points distance.</param>
        public void Initialise(List<ModellingLine> sectionLines, ObjectId profileViewId, double fixedPointsDistance)
        {
            if (_gripsOverrule == null)
            {
                _gripsOverrule = new ModellingGripPointOverrule();
                _gripsOverrule.FixedPointsDistance = fixedPointsDistance;
                _gripsOverrule.GripSetData = new ModellingGripsData(sectionLines, profileViewId);
            }
            // The ID filter limits the overrule to the projected section polylines. It is reset on
            // each call, even when the overrule already exists.
            _gripsOverrule.SetIdFilter(GetSectionLineIds(sectionLines));
            
            // Each call adds both overrules again. A new alignment overrule is created every time
            // after removing the previous one.
            Overrule.AddOverrule(RXClass.GetClass(typeof(Polyline)), _gripsOverrule,
                                        false);

            // The alignment linked to the profile view is overruled alongside the section lines.
            if (_alignmentOverrule != null)
            {
                Overrule.RemoveOverrule(RXClass.GetClass(typeof(Alignment)), _alignmentOverrule);
            }
            _alignmentOverrule = new SelectedAlignmentOverrule();
            _alignmentOverrule.SetIdFilter(GetAlignmentId(profileViewId));

            Overrule.AddOverrule(RXClass.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment)), _alignmentOverrule,
                                        false);
        }

        /// <summary>
        /// Removes the overrules.
        /// </summary>
        private void RemoveOverrules()
        {
            if (_gripsOverrule != null)
            {
                // disable the overrule
                _gripsOverrule.GripSetData = null;
                // The filter is emptied before removal, so any grip query still in flight matches
                // no entity.
                _gripsOverrule.SetIdFilter(new List<ObjectId>().ToArray());
                
                Overrule.RemoveOverrule(
                RXClass.GetClass(typeof(Polyline)), _gripsOverrule);

                // The overrule is disposed and nulled, so a later Initialise builds a fresh one
                // with new grip data.
                _gripsOverrule.Dispose();
                _gripsOverrule = null;
            }

            if (_alignmentOverrule != null)
            {
                _alignmentOverrule.SetIdFilter(new List<ObjectId>().ToArray());
                Overrule.RemoveOverrule(
                RXClass.GetClass(typeof(Alignment)), _alignmentOverrule);
                _alignmentOverrule = null;
            }
        }

        /// <summary>
        /// Gets the section lines ids.
        /// </summary>
        /// <param name="sectionLines">The section lines.</param>
        /// <returns>ObjectId[].</returns>
        private ObjectId[] GetSectionLineIds(List<ModellingLine> sectionLines)
        {
            List<ObjectId> ids = new List<ObjectId>();

            foreach (var s in sectionLines)
            {
                ids.Add(s.ProjectedPolylineId);
            }

            return ids.ToArray();
        }

        /// <summary>
        /// Gets the alignment id.
        /// </summary>
        /// <param name="profileViewId">The profile view.</param>
        /// <returns>ObjectId.</returns>
        private ObjectId[] GetAlignmentId(ObjectId profileViewId)
        {
            var id = new ObjectId();
            using (var tr = new OpenCloseAcadTransaction())
            {
                // A null ProfileView cast here throws, so profileViewId must refer to a profile
                // view.
                id = (tr.GetObject(profileViewId, OpenMode.ForRead) as ProfileView).AlignmentId;
            }

            return new ObjectId[] {id};
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // remove overrules
            RemoveOverrules();
        }

        /// <summary>
        /// Refreshes the specified options.
        /// </summary>
        /// <param name="options">The options.</param>
        internal void Refresh(ModellingGripsData options)
        {
            if (_gripsOverrule != null)
            {
                _gripsOverrule.SetIdFilter(GetSectionLineIds(options.ModellingLines));
                // Refresh swaps in new data but carries over the current State, so ongoing editing
                // state survives the update.
                options.State = _gripsOverrule.GripSetData.State;
                _gripsOverrule.GripSetData = options;
            }
            
        }
    }
}

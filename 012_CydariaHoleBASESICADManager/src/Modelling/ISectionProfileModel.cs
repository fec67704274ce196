using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// A profile view section being edited.
    /// </summary>
    public interface ISectionProfileModel : IDisposable
    {
        ObjectId ProfileViewId { get; set; }

        void Edit(ObjectId profileViewId);
    }
}

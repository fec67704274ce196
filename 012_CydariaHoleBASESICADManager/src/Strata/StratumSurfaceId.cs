/*
 * Names one surface of a stratum by the stratum's Guid and by whether it is the top one; both
 * properties are freely settable with no checks.
 */
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    public class StratumSurfaceId
    {
        public Guid StratumId { get; set; }
        public bool IsTop { get; set; }
    }
}

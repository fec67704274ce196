/*
 * Holds three optional GUIDs, one each for the boreholes, geology and AGS-download map layers, set
 * once through the constructor and exposed through read-only properties; any of them may be null.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    public sealed class BgsMapLayerDefinitions
    {
        readonly Guid? _boreholes;
        readonly Guid? _geology;
        readonly Guid?  _bgsAgsDownload;

        public BgsMapLayerDefinitions(Guid? boreholes, Guid? geology, Guid? bgsAgsDownload)
        {
            this._boreholes = boreholes;
            this._geology = geology;
            this._bgsAgsDownload = bgsAgsDownload;
        }

        public Guid? Boreholes { get { return this._boreholes; } }
        public Guid? Geology { get { return this._geology; } }
        public Guid? BgsAgsDownload { get { return this._bgsAgsDownload; } }
    }
}

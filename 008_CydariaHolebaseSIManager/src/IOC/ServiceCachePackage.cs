/*
 * Bundles a persistence service, a configuration model and a configuration tree as three settable
 * properties on one serializable object; none are set by default.
 */
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Manager.Persistance;
using System;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    [Serializable]
    public class ServiceCachePackage
    {
        public IHBPersistance Persistance { get; set; }

        public ModelCPM Model { get; set; }

        public TreeCPM Tree { get; set; }

    }
}

using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Map.Wms.Providers
{
    /// <summary>
    /// A project of a BGS map-service account, as the BGS web service lists it, with its bundles.
    /// </summary>
    public sealed class WmsProviderBGSProject
    {
        public string CompanyReference { get; set; }

        public string Description { get; set; }

        public string ProjectId { get; set; }

        public ICollection<WmsProviderBGSBundle> Bundles { get; } = new List<WmsProviderBGSBundle>();
    }

    /// <summary>
    /// A bundle of WMS layers in a BGS project: its address, its sign-in and when it is valid.
    /// </summary>
    public sealed class WmsProviderBGSBundle
    {
        public string BundleCode { get; set; }

        public string BundleDescription { get; set; }

        public string Status { get; set; }

        public string URL { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public ICollection<WmsProviderBGSLayer> Layers { get; } = new List<WmsProviderBGSLayer>();
    }

    public sealed class WmsProviderBGSLayer
    {
        public string LayerCode { get; set; }

        public string LayerDescription { get; set; }
    }
}

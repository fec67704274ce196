/*
 * Holds two caches used for map theming: custom geo images keyed by Guid, and tuples of a pick
 * list with two documents. Both are exposed as settable properties, and Reset empties the image
 * dictionary before dropping both references.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
using System.Collections.Generic;
using NCalc;
using Cydaria.HolebaseSI.Manager.ConfigurationPack;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public class MapThemeCache
    {
        private Dictionary<Guid, CustomGeoImage> _customGeoImages = new Dictionary<Guid, CustomGeoImage>();
        /// <summary>
        /// Null until assigned through ValueAndDocuments, and null again after Reset.
        /// </summary>
        private IEnumerable<Tuple<PickList, Document, Document>> _valueAndDocuments;

        public Dictionary<Guid, CustomGeoImage> CustomGeoImages
        {
            get
            {
                return _customGeoImages;
            }

            set
            {
                _customGeoImages = value;
            }
        }

        public IEnumerable<Tuple<PickList, Document, Document>> ValueAndDocuments
        {
            get
            {
                return _valueAndDocuments;
            }

            set
            {
                _valueAndDocuments = value;
            }
        }

        public void Reset()
        {
            if (CustomGeoImages != null)
            {
                CustomGeoImages.Clear();
            }

            // After Reset the dictionary is null rather than empty, so a new dictionary must be
            // assigned before images are added again.
            CustomGeoImages = null;
            ValueAndDocuments = null;
        }
    }
}

/*
 * Holds the state shared by the fixed scales: metadata, values with formatted labels, display
 * flags and an optional dynamic scale. GetScale returns the dynamic scale when one is set, and
 * this scale otherwise. Assigning DynamicScale copies this scale's display settings onto it. The
 * Updated... methods produce widened metadata: from a copy of this scale's metadata at first, and
 * from the dynamic scale's own metadata after that. Update, ScaleClone and ReplaceWithDynamicScale
 * do nothing here; the subclasses supply them.
 */
using System;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class FixedScaleBase : IFixedScale
    {
        /// <summary>
        /// Makes Adjust apply its ratio once per instance.
        /// </summary>
        private bool _adjusted;
        private IFixedScale _dynamicScale;

        private bool _showNumbers;
        private string _dataFormat;
        private bool _isDynamic;

        private double[] _values;
        private string[] _formattedValues;

        private bool _showGrid;
        private bool _hideExtremityValues;

        private FixedScaleMetadata _metadata;

        /// <summary>
        /// The getter is protected, so outside code reaches the dynamic scale only through
        /// GetScale.
        /// </summary>
        public IFixedScale DynamicScale
        {
            protected get
            {
                return _dynamicScale;
            }
            set
            {
                // Settings are copied at the moment of assignment. Later reassignments on this
                // scale are not passed on. Reference settings such as the text presentation and
                // grid settings are shared.
                _dynamicScale = value;
                if (_dynamicScale != null)
                {
                    _dynamicScale.DataTextPresentation = DataTextPresentation;
                    _dynamicScale.MarkersHeight = MarkersHeight;
                    _dynamicScale.ShowNumbers = ShowNumbers;
                    _dynamicScale.ShowGrid = ShowGrid;
                    _dynamicScale.GridSettings = GridSettings;
                    _dynamicScale.HideExtremityValues = HideExtremityValues;
                    _dynamicScale.IsDynamic = IsDynamic;
                    _dynamicScale.DynamicPattern = DynamicPattern;
                }
            }
        }

        public int[] DynamicPattern { get; set; }
        public GraphGridSettings GridSettings { get; set; }
        public TextPresentation DataTextPresentation { get; set; }
        public double MarkersHeight { get; set; }
        /// <summary>
        /// Counts labels, not steps: Count 10 gives 11. It relies on FormattedValues having been
        /// built.
        /// </summary>
        public int MarkersCount
        {
            get { return _formattedValues.Length; }
        }
        public bool ShowNumbers
        {
            get { return _showNumbers; }
            set { _showNumbers = value; }
        }
        public string DataFormat
        {
            get { return _dataFormat; }
            set { _dataFormat = value; }
        }
        public bool IsDynamic
        {
            get { return _isDynamic; }
            set { _isDynamic = value; }
        }
        public double[] Values
        {
            get { return _values; }
            protected set { _values = value; }
        }
        public string[] FormattedValues
        {
            get { return _formattedValues; }
            protected set { _formattedValues = value; }
        }
        public bool ShowGrid
        {
            get
            {
                return _showGrid;
            }
            set
            {
                _showGrid = value;
            }
        }
        public bool HideExtremityValues
        {
            get
            {
                return _hideExtremityValues;
            }
            set
            {
                _hideExtremityValues = value;
            }
        }
        public FixedScaleMetadata Metadata
        {
            get
            {
                return _metadata;
            }
            protected set
            {
                _metadata = value;
            }
        }

        public VerticalContentAlignment? PermanentMarkersAlignment { get; set; }

        public IFixedScale GetScale()
        {
            return DynamicScale ?? this;
        }

        /// <summary>
        /// Once a dynamic scale exists, its metadata is changed in place, so extensions from
        /// repeated updates build up on one object. Before that, a fresh copy keeps this scale's
        /// Metadata unchanged.
        /// </summary>
        public FixedScaleMetadata UpdatedDynamicScale(decimal startAtValue, int minExtraCount, int maxExtraCount)
        {
            var md = _dynamicScale == null ?
                new FixedScaleMetadata(_metadata.StartAt, _metadata.Increment, _metadata.Count, _metadata.IsIncrementSizeFixed) :
                _dynamicScale.Metadata;

            md.UpdateMetadata(startAtValue, minExtraCount, maxExtraCount);

            return md;
        }

        /// <summary>
        /// Works like UpdatedDynamicScale but widens the step instead of adding steps. The linear
        /// scale uses this version.
        /// </summary>
        public FixedScaleMetadata UpdatedDynamicScaleIncrement(decimal startAtValue, int minIncrementCount, int maxIncrementCount)
        {
            var md = _dynamicScale == null ?
                new FixedScaleMetadata(_metadata.StartAt, _metadata.Increment, _metadata.Count, _metadata.IsIncrementSizeFixed) :
                _dynamicScale.Metadata;

            md.UpdateMetadataIncrement(startAtValue, minIncrementCount, maxIncrementCount);

            return md;
        }

        /// <summary>
        /// The base type has nothing to copy and returns null.
        /// </summary>
        public virtual IFixedScale ScaleClone()
        {
            return null;
        }

        /// <summary>
        /// Scales the text presentation and the marker height once. For example, a height of 10
        /// with FixedRatioHeight 0.8 becomes 8. Any later call is ignored.
        /// </summary>
        public void Adjust(AdjustmentRatio ratio)
        {
            if (!_adjusted)
            {
                if (DataTextPresentation != null)
                {
                    DataTextPresentation.Adjust(ratio);
                }
                MarkersHeight *= ratio.FixedRatioHeight;
                _adjusted = true;
            }
        }

        public virtual void Update(double tempMin, double tempMax)
        {
        }

        /// <summary>
        /// Empty in the base. Both subclasses call it and then re-initialise from
        /// DynamicScale.Metadata, so DynamicScale must be set first.
        /// </summary>
        public virtual void ReplaceWithDynamicScale()
        {
        }
    }
}

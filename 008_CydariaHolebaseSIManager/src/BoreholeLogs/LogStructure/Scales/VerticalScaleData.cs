/*
 * Groups the four increment sets of a vertical scale: numeric, short, middle and long. One
 * constructor stores the sets as given. The copy constructor builds a new SingleTypeData for each
 * set that is not null, carrying over its DepthRelatedData, Min, Max and NextToBeUsed. Changing
 * those properties on the copy's objects leaves the source's objects untouched.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class VerticalScaleData
    {
        private SingleTypeData _numericIncrements;
        private SingleTypeData _shortIncrements;
        private SingleTypeData _middleIncrements;
        private SingleTypeData _longIncrements;

        public SingleTypeData NumericIncrements
        {
            get
            {
                return _numericIncrements;
            }
        }
        public SingleTypeData ShortIncrements
        {
            get
            {
                return _shortIncrements;
            }
        }
        public SingleTypeData MiddleIncrements
        {
            get
            {
                return _middleIncrements;
            }
        }
        public SingleTypeData LongIncrements
        {
            get
            {
                return _longIncrements;
            }
        }

        /// <summary>
        /// The argument is dereferenced, so it must not be null. A set that is null in the source
        /// stays null in the copy. DepthRelatedData is assigned as is, not rebuilt.
        /// </summary>
        public VerticalScaleData(VerticalScaleData verticalScaleData)
        {
            if (verticalScaleData.NumericIncrements != null)
            {
                _numericIncrements = new SingleTypeData()
                {
                    DepthRelatedData = verticalScaleData.NumericIncrements.DepthRelatedData,
                    Min = verticalScaleData.NumericIncrements.Min,
                    Max = verticalScaleData.NumericIncrements.Max,
                    NextToBeUsed = verticalScaleData.NumericIncrements.NextToBeUsed
                };
            }
            if (verticalScaleData.ShortIncrements != null)
            {
                _shortIncrements = new SingleTypeData()
                {
                    DepthRelatedData = verticalScaleData.ShortIncrements.DepthRelatedData,
                    Min = verticalScaleData.ShortIncrements.Min,
                    Max = verticalScaleData.ShortIncrements.Max,
                    NextToBeUsed = verticalScaleData.ShortIncrements.NextToBeUsed
                };
            }
            if (verticalScaleData.MiddleIncrements != null)
            {
                _middleIncrements = new SingleTypeData()
                {
                    DepthRelatedData = verticalScaleData.MiddleIncrements.DepthRelatedData,
                    Min = verticalScaleData.MiddleIncrements.Min,
                    Max = verticalScaleData.MiddleIncrements.Max,
                    NextToBeUsed = verticalScaleData.MiddleIncrements.NextToBeUsed
                };
            }
            if (verticalScaleData.LongIncrements != null)
            {
                _longIncrements = new SingleTypeData()
                {
                    DepthRelatedData = verticalScaleData.LongIncrements.DepthRelatedData,
                    Min = verticalScaleData.LongIncrements.Min,
                    Max = verticalScaleData.LongIncrements.Max,
                    NextToBeUsed = verticalScaleData.LongIncrements.NextToBeUsed
                };
            }
        }

        /// <summary>
        /// The objects are stored without copying, so the caller and this instance share them.
        /// </summary>
        public VerticalScaleData(SingleTypeData numericIncrements, SingleTypeData shortIncrements,
            SingleTypeData middleIncrements, SingleTypeData longIncrements)
        {
            _numericIncrements = numericIncrements;
            _shortIncrements = shortIncrements;
            _middleIncrements = middleIncrements;
            _longIncrements = longIncrements;
        }

    }
}

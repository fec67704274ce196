/*
 * Repeats one content template per entity. SetData clones the template content into one section
 * for each entity and hands the entities to DataReader. Every later call walks those sections in
 * index order and sets DataReader.EntityNumber to the section's index before asking it anything,
 * so the shared reader is pointed at that entity. SetData must run before Reset or any depth
 * query, because the section array is only created there.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class RepetativeTemplate : BaseTemplate
    {
        private DynamicSection[] _dynamicSections;
        public DynamicSection[] DynamicSections
        {
            get { return _dynamicSections; }
            set { _dynamicSections = value; }
        }

        #region Construction
        public RepetativeTemplate(Dictionary<string, EntityLookup> distinctReferences)
            : base(distinctReferences)
        {
        }
        #endregion

        public override bool Valid(out string errors)
        {
            return base.Valid(out errors);
        }

        /// <summary>
        /// Caches are cleared before the new sections are made, and the sections exist before the
        /// reader receives the entities; an empty array leaves no sections, so the queries below
        /// return 0.
        /// </summary>
        public void SetData(DynamicModel[] entities)
        {
            ClearCachedDataContent();
            CloneDynamicSections(entities.Length);
            DataReader.AddEntities(entities, DistinctReferences);
        }

        /// <summary>
        /// EntityNumber stays at the last index once the loop ends.
        /// </summary>
        public void Reset(LogMeasurableArea logSetup, OnePrecent precentRatio)
        {
            for (int i = 0; i < _dynamicSections.Length; i++)
            {
                DataReader.EntityNumber = i;
                _dynamicSections[i].Reset(logSetup, precentRatio);
            }
        }

        /// <summary>
        /// Starts from 0, so negative depths never lower the result.
        /// </summary>
        public double GetMaxDepth()
        {
            double maxdepth = 0;
            for (int i = 0; i < _dynamicSections.Length; i++)
            {
                DataReader.EntityNumber = i;
                maxdepth = Math.Max(maxdepth, _dynamicSections[i].GetMaxDepth());
            }
            return maxdepth;
        }
        public double GetMaxGroundLevel()
        {
            double maxGroundLevel = 0;
            for (int i = 0; i < _dynamicSections.Length; i++)
            {
                DataReader.EntityNumber = i;
                maxGroundLevel = Math.Max(maxGroundLevel, _dynamicSections[i].GetGroundLevel());
            }
            return maxGroundLevel;
        }
        /// <summary>
        /// Returns the highest ground level minus the largest depth reached below it. Only
        /// inclinations under 180 count: at 90 the depth is taken as is, and other angles scale it
        /// by the sine of the angle folded into 0 to 90. Example: highest ground 100, section
        /// ground 98, max depth 10 and inclination 60 give (100 - 98 + 10) × sin 60 ≈ 10.39, so the
        /// result is about 89.61.
        /// </summary>
        public double GetMaxScaleDepth()
        {
            double maxDepth = 0;
            double maxGroundLevel = GetMaxGroundLevel();
            for (int i = 0; i < _dynamicSections.Length; i++)
            {
                DataReader.EntityNumber = i;
                double ratio;
                double inclination = ResolveInclination(_dynamicSections[i].GetInclination());
                if (inclination < 180)
                {
                    if (inclination == 90)
                    {
                        maxDepth = Math.Max(maxDepth,
                            +maxGroundLevel - _dynamicSections[i].GetGroundLevel() + _dynamicSections[i].GetMaxDepth());
                    }
                    else
                    {
                        double scaleAsPerInclination = +maxGroundLevel - _dynamicSections[i].GetGroundLevel() + _dynamicSections[i].GetMaxDepth();
                        double reverseToAbove90 = inclination;

                        // Folding maps, for example, 120 to 60, so angles mirrored about 90 give
                        // the same factor.
                        if (reverseToAbove90 > 90)
                            reverseToAbove90 = 180 - reverseToAbove90;

                        ratio = Math.Sin((Math.PI * reverseToAbove90) / 180);
                        double trueVerticalDepth = scaleAsPerInclination * ratio;
                        maxDepth = Math.Max(maxDepth, trueVerticalDepth);
                    }
                }

            }
            // Turns the largest depth below the highest ground into a level by subtracting it.
            maxDepth = maxGroundLevel - maxDepth;
            return maxDepth;
        }
        /// <summary>
        /// Inclinations up to 180 contribute only the ground level. Above 180, the excess is folded
        /// into 0 to 90 and the depth scaled by its sine is added. Example: inclination 210 gives
        /// 30 and sin 30 = 0.5, so ground 50 with max depth 10 gives 55.
        /// </summary>
        public double GetMaxScaleHeight()
        {
            double maxHeigh = 0;
            for (int i = 0; i < _dynamicSections.Length; i++)
            {
                DataReader.EntityNumber = i;
                double ratio;
                double inclination = ResolveInclination(_dynamicSections[i].GetInclination());
                if (inclination <= 180)
                {
                    maxHeigh = Math.Max(maxHeigh, _dynamicSections[i].GetGroundLevel());
                }
                else
                {
                    double val = inclination - 180;

                    if (val > 90)
                        val = 180 - val;

                    ratio = Math.Sin((Math.PI * val) / 180);
                    double trueVerticalHeigh = (_dynamicSections[i].GetMaxDepth() * ratio) + _dynamicSections[i].GetGroundLevel();
                    maxHeigh = Math.Max(maxHeigh, trueVerticalHeigh);
                }

            }
            return maxHeigh;
        }
        /// <summary>
        /// Brings any angle into the range 0 up to but not including 360. Examples: 725 gives 5,
        /// 360 gives 0, -30 gives 330, and -400 first becomes -40 and then 320.
        /// </summary>
        private double ResolveInclination(double inclination)
        {
            int multiple360 = (inclination > 0) ? (int)Math.Floor(inclination / 360) : (int)Math.Ceiling(inclination / 360);

            if (multiple360 != 0)
                inclination = inclination - (360 * multiple360);

            if (inclination < 0)
                inclination = 360 + inclination;

            return inclination;
        }

        /// <summary>
        /// Replaces any earlier sections; each new one is a fresh clone of Content with its cell
        /// borders turned off.
        /// </summary>
        private void CloneDynamicSections(int count)
        {
            _dynamicSections = new DynamicSection[count];
            for (int i = 0; i < _dynamicSections.Length; i++)
            {
                _dynamicSections[i] = Content.CloneTemplate();
                ForceContentCellBordersToFalse(_dynamicSections[i]);
            }
        }

        /// <summary>
        /// Box is set to false on every flattened cell of the section.
        /// </summary>
        private void ForceContentCellBordersToFalse(DynamicSection section)
        {
            foreach (var item in section.FlattenedContentCells)
            {
                item.Box = false;
            }
        }

    }
}

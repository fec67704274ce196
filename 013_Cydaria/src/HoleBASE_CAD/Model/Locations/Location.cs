/*
 * Serializable location model holding coordinates, depths, geology and inclination lists, plus
 * display visibility flags. Here Inclination and InclinedOrientation are plain settable nullable
 * values, so nothing in this class averages the inclination list.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASE_CAD.Model.Locations
{
    [Serializable]
    public class Location
        : BaseHBSIEntity
    {
       

        public string LocationId { get; set; }
        public string LocationType { get; set; }
        public decimal Easting { get; set; }
        public decimal Northing { get; set; }
        public decimal GroundLevel { get; set; }
        public decimal FinalDepth { get; set; }
        public decimal? InclinedOrientation { get; set; }
        public decimal? Inclination { get; set; }
        public bool IsLocationVisible { get; set; }
        public bool IsStripVisible { get; set; }
        public bool IsStickVisible { get; set; }
        public bool IsBlockVisible { get; set; }

        public Guid? CadDefId { get; set; }


        private List<Geology> _geologies;

        public List<Geology> Geologies 
        {
            get{ return _geologies; }
            set { _geologies = value; }
        }

        
        private List<InclinationAndOrientation> _inclinationAndOrientations;

        public List<InclinationAndOrientation> InclinationAndOrientations 
        {
            get { return _inclinationAndOrientations; }
            set { _inclinationAndOrientations = value; }
        }

        public Location()
        {
            // Both lists start empty, so callers can add to them straight away without a null
            // check.
            _inclinationAndOrientations = new List<InclinationAndOrientation>();
            _geologies = new List<Geology>();
            // Block, stick and location start visible. IsStripVisible keeps the bool default,
            // false.
            IsBlockVisible = true;
            IsStickVisible = true;
            IsLocationVisible = true;
        }

        
    }
}

/*
 * Data-contract location with string LocationId, type, coordinates, ground level and final depth,
 * owning lists of Geology and InclinationAndOrientation records. Inclination and
 * InclinedOrientation carry no DataMember attribute. They are computed on each read from the
 * averages of the inclination list, with fixed values when that list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cydaria.HoleBASESI_CAD.Model.HBSIEntities
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/Cydaria.HoleBASESI_CAD.Model.HBSIEntities")]
    public class Location
        : BaseHBSIEntity
    {
        /// <summary>
        /// This is a string identifier, separate from the inherited Guid Id.
        /// </summary>
        [DataMember]
        public string LocationId { get; set; }
        [DataMember]
        public string LocationType { get; set; }
        [DataMember]
        public decimal Easting { get; set; }
        [DataMember]
        public decimal Northing { get; set; }
        [DataMember]
        public decimal GroundLevel { get; set; }
        [DataMember]
        public decimal FinalDepth { get; set; }

        public decimal? InclinedOrientation 
        {
            get
            {
                // This is the mean of all Orientation values: for example, 10 and 30 give 20. With
                // no records it returns 0.
                return _inclinationAndOrientations.Count > 0 
                    ? _inclinationAndOrientations.Average(x => x.Orientation)
                    : 0;
            }
        }
        
        public decimal? Inclination
        {
            get
            {
                // This is the mean of all Inclination values: for example, 80 and 90 give 85. With
                // no records it returns 90 rather than 0.
                return _inclinationAndOrientations.Count > 0
                    ? _inclinationAndOrientations.Average(x => x.Inclination)
                    : 90;
            }
        }

        [DataMember]
        public Guid? CadDefId { get; set; }


        private List<Geology> _geologies;
        [DataMember]
        public List<Geology> Geologies
        {
            get { return _geologies; }
            set { _geologies = value; }
        }

        private List<InclinationAndOrientation> _inclinationAndOrientations;
        [DataMember]
        public List<InclinationAndOrientation> InclinationAndOrientations
        {
            get { return _inclinationAndOrientations; }
            set { _inclinationAndOrientations = value; }
        }

        /// <summary>
        /// Both lists start empty, so the averaging properties can read Count on a newly
        /// constructed object.
        /// </summary>
        public Location()
        {
            _inclinationAndOrientations = new List<InclinationAndOrientation>();
            _geologies = new List<Geology>();
        }
    }
}

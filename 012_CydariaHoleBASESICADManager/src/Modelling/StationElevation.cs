/*
 * Holds a station and elevation, caching the station rounded to three decimals so StationEquals
 * compares at that precision; 12.3454 and 12.3449 both round to 12.345 and match.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class StationElevation
    {
        private double _station;
        private double _roundedStation;
        public double Station
        {
            get { return _station; }
            set
            {
                _station = value;
                _roundedStation = Math.Round(_station, 3);
            }
        }
        public double Elevation { get; set; }

        public double RoundedStation { get { return _roundedStation; } }

        public bool StationEquals(StationElevation station)
        {
            return this._roundedStation == station.RoundedStation;
        }

        public bool StationEquals(double station)
        {
            return this._roundedStation == Math.Round(station, 3);
        }
    }
}

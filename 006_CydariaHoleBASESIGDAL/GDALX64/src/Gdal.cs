using OSGeo.OGR;
namespace Cydaria.HoleBASESI.GDAL
{
    /// <summary>
    /// The IGdal that GdalFactory finds in this platform assembly. Initialise registers the OGR
    /// drivers, and each reader opens the first layer of its file.
    /// </summary>
    public sealed class Gdal : IGdal
    {
        #region Method

        public void Initialise()
        {
            Ogr.RegisterAll();
        }

        public IOgrDataReader GetIOgrDataReader(OgrDataReaderParameter ogrDataReaderParameter)
        {
            return new OgrDataReader(ogrDataReaderParameter);
        }

        #endregion Method
    }
}

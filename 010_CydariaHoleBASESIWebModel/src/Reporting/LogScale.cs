namespace Cydaria.HoleBASESI.Web.Model.Reporting
{
    /// <summary>
    /// A log scale offered by the server for reports, written A:B (for example 1:50).
    /// </summary>
    public class LogScale
    {
        public int? A { get; set; }

        public double B { get; set; }
    }
}

namespace Cydaria.HolebaseSI.Manager.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format with the format string as the receiver, e.g. "DELETE FROM {0}".FormatWith(table)
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}

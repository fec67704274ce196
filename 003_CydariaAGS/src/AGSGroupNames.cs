namespace Cydaria.AGS
{
    /// <summary>
    /// Names of the groups and store tables that the savers look up in a submission.
    /// </summary>
    public static class AGSGroupNames
    {
        public const string DICT = "DICT";
        public const string HOLE = "HOLE";
        public const string LINE_REFERENCE = "LINE_REFERENCE";
        public const string TRAN = "TRAN";
        public const string TYPE = "TYPE";
        public const string TYPES_STORE = "TYPES_STORE";
        public const string UNITS_STORE = "UNITS_STORE";
    }
}

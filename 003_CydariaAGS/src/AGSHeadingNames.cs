namespace Cydaria.AGS
{
    /// <summary>
    /// Names of the TRAN and TYPE headings that the version 4 saver fills in.
    /// </summary>
    public static class AGSHeadingNames
    {
        public const string TRAN_ISNO = "TRAN_ISNO";
        public const string TRAN_DATE = "TRAN_DATE";
        public const string TRAN_PROD = "TRAN_PROD";
        public const string TRAN_STAT = "TRAN_STAT";
        public const string TRAN_DESC = "TRAN_DESC";
        public const string TRAN_AGS = "TRAN_AGS";
        public const string TRAN_RECV = "TRAN_RECV";
        public const string TRAN_DLIM = "TRAN_DLIM";
        public const string TRAN_RCON = "TRAN_RCON";
        public const string TRAN_REM = "TRAN_REM";
        public const string TYPE_TYPE = "TYPE_TYPE";
        public const string TYPE_DESC = "TYPE_DESC";
    }
}

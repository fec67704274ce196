namespace Cydaria.HolebaseSI.Model.Upgrade
{
    /// <summary>
    /// Indicates whether the Holebase db version detection is available
    /// </summary>
    public enum UpgradeStatus
    {
        /// <summary>
        /// Connected + upgrade required
        /// </summary>
        UpgradeRequired,

        /// <summary>
        /// Connected + out of date
        /// </summary>
        SoftwareOutOfDate,

        /// <summary>
        /// Connected + unreachable version
        /// </summary>
        NoUpgradeAvalible,

        /// <summary>
        /// connected + none of the above
        /// </summary>
        Ok,

        /// <summary>
        /// The current security level does not allow access to the upgrade feature
        /// </summary>
        IncorrectSecurityLevel,

        /// <summary>
        /// The upgrade is in progress, and it will be impossible to log into the DB at this point.
        /// </summary>
        DatabaseInvalid

    }
}

namespace Cydaria.HolebaseSI.Model.Persistance
{
	/// <summary>
	/// Enum to determine the state of the connection to MS-SQL
	/// </summary>
	public enum DatabaseConnectionStatus
	{
		/// <summary>
		/// Implicit values follow declaration order, so Ok is 4 rather than 0.
		/// </summary>
		IncorrectUsernamePassword,
		ServerNotFound,
		DatabaseNotFound,
		Timeout,
		Ok,
		UnknownError,
		UserAlreadyExists,
		UserDoesNotExist,
		ProtocolDisabled,
		IncorrectSQLVersion,
		MissingInstanceName,
		NotSAUser,
		NotDBOwner,
		IncorrectSchema,
		/// <summary>
		/// The last two report database snapshot isolation settings the software rejects.
		/// </summary>
		InvalidSnapshotIsolation,
		InvalidReadCommittedSnapshot,
	}
}

-- The rows the given SQL reads on start-up of a new database. The database version is this
-- assembly's (ServiceLocator.VersionNumber): a new database is made at the code's version, so
-- the upgrade check finds nothing to run. The first user, a system administrator, signs in as
-- admin with the password admin (AuthManager.TryLogin compares CryptoManager.EncryptUsersPassword:
-- SHA-256 of the MD5 of the lower-case user name, in upper-case hex, followed by the password).
DECLARE @version NVARCHAR(255) = N'10.0.0.0'
DECLARE @username VARCHAR(255) = 'admin'
DECLARE @password VARCHAR(255) = 'admin'
INSERT INTO [SYS_About] (Id, [Key], [Value]) VALUES (NEWID(), N'DatabaseVersion', @version)
INSERT INTO [COR_AuthUser] (Id, [Username], [Password], [FirstName], [Surname], [IsActive], [IsSysAdmin], [WindowsAuthentication])
VALUES (NEWID(), @username, CONVERT(VARCHAR(64), HASHBYTES('SHA2_256', CONVERT(VARCHAR(32), HASHBYTES('MD5', LOWER(@username)), 2) + @password), 2), N'System', N'Administrator', 1, 1, 0)
GO

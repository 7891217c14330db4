// Stand-in for the ACT! Framework SDK: the exceptions that Form1 catches on logon.
// Each derives from System.Exception directly, since Form1 catches them in a fixed order.
// Only those that the stand-in throws carry a message.
namespace Act.Framework
{
	public class ActVersionMismatchException : System.Exception { }

	public class CannotOpenBackupDeviceException : System.Exception { }

	public class CumulativeUserCountException : System.Exception { }

	public class DatabaseConfigTableException : System.Exception { }

	public class DatabaseMaintenanceException : System.Exception { }

	public class DuplicateEntityException : System.Exception { }

	public class EntityInUseException : System.Exception { }

	public class FrameworkVersionMismatchException : System.Exception { }

	public class InactiveUserException : System.Exception { }

	public class InvalidLogonException : System.Exception
	{
		public InvalidLogonException( string message ) : base( message ) { }
	}

	public class InvalidUpgradeStateException : System.Exception { }

	public class LanguageMismatchException : System.Exception { }

	public class LockedDatabaseException : System.Exception { }

	public class MaximumActiveUsersException : System.Exception { }

	public class MetaDataException : System.Exception { }

	public class MissingDatabaseException : System.Exception
	{
		public MissingDatabaseException( string message ) : base( message ) { }
	}

	public class MissingMasterDatabaseException : System.Exception { }

	public class NonSyncRemoteUserException : System.Exception { }

	public class NotLoggedOnException : System.Exception
	{
		public NotLoggedOnException( string message ) : base( message ) { }
	}

	public class PADObjectException : System.Exception
	{
		public PADObjectException( string message ) : base( message ) { }
	}

	public class PasswordPolicyComplianceException : System.Exception { }

	public class PendingLockDatabaseException : System.Exception { }

	public class PermissionDeniedException : System.Exception { }

	public class ProductVersionMismatchException : System.Exception { }

	public class RestoreFileExistsException : System.Exception { }

	public class SchemaVersionMismatchException : System.Exception { }

	public class SQLMissingLoginException : System.Exception { }

	public class SQLServerFileVersionException : System.Exception { }

	public class SQLVersionException : System.Exception { }

	public class SupplementalFileRemovalException : System.Exception { }

	public class SuspiciousMasterUserException : System.Exception { }

	public class TrialToLicensedDatabaseConversionException : System.Exception { }

	public class UnsupportedSQLServerEngineException : System.Exception { }

	public class UpgradePermissionException : System.Exception { }
}

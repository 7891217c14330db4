// Stand-in for the ACT! Framework SDK's database locking, reached through ActFramework.Database.
using System;

namespace Act.Framework.Database
{
	public enum DatabaseLockType
	{
		Exclusive
	}

	public delegate void DatabaseLockHandler( object sender, DatabaseLockInformation databaseLockInformation );

	public class DatabaseLockInformation
	{
		public string Comments;
		public string LockHost;
		public DatabaseLockReason LockReason;
		public DatabaseLockType LockType;
		public int NumberOfMinutes;
		public string Server;
		public int UserId;
	}

	public class DatabaseManager
	{
		private readonly ActFramework framework;
		private bool locked;

		public event DatabaseLockHandler BeforeDatabaseLock;
		public event DatabaseLockHandler AfterDatabaseLock;

		internal DatabaseManager( ActFramework framework )
		{
			this.framework = framework;
		}

		public void LockDatabase( DatabaseLockReason reason )
		{
			CheckLoggedOn();

			DatabaseLockInformation information = new DatabaseLockInformation();
			information.Comments = "Locked by " + framework.UserName;
			information.LockHost = Environment.MachineName;
			information.LockReason = reason;
			information.LockType = DatabaseLockType.Exclusive;
			information.NumberOfMinutes = 0;
			information.Server = Environment.MachineName;
			information.UserId = framework.UserId;

			if( BeforeDatabaseLock != null )
				BeforeDatabaseLock( this, information );
			locked = true;
			// the handler may unlock, log off and dispose of the framework: nothing follows it
			if( AfterDatabaseLock != null )
				AfterDatabaseLock( this, information );
		}

		public void UnlockDatabase()
		{
			CheckLoggedOn();
			locked = false;
		}

		private void CheckLoggedOn()
		{
			if( !framework.IsLoggedOn )
				throw new NotLoggedOnException( "Not logged on to a database" );
		}
	}
}

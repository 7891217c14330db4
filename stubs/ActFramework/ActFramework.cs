// Stand-in for the ACT! Framework SDK's ActFramework: logs on to a stand-in database.
// A database here is a text file ending in .PAD, one user a line: "user name=password".
using System;
using System.Collections.Generic;
using System.IO;
using Act.Framework.Database;

namespace Act.Framework
{
	public enum DatabaseLockReason
	{
		RecurPost
	}

	public class ActFramework : IDisposable
	{
		private readonly DatabaseManager database;

		// the user logged on and his position in the PAD file (1 for the first); 0 when logged off
		internal string UserName;
		internal int UserId;

		public ActFramework()
		{
			database = new DatabaseManager( this );
		}

		public DatabaseManager Database
		{
			get { return database; }
		}

		public bool IsLoggedOn
		{
			get { return UserId != 0; }
		}

		public void LogOn( string padFile, string user, string password )
		{
			if( !File.Exists( padFile ) )
				throw new MissingDatabaseException( "Database not found: " + padFile );

			// every line must be "user name=password"; blank lines are passed over
			string[] lines = File.ReadAllLines( padFile );
			List<string> users = new List<string>();
			for( int i = 0; i < lines.Length; i++ )
			{
				if( lines[i].Trim().Length == 0 )
					continue;
				if( lines[i].IndexOf( '=' ) < 0 )
					throw new PADObjectException( "Line " + ( i + 1 ) + " of " + padFile + " is not \"user name=password\"" );
				users.Add( lines[i] );
			}

			for( int i = 0; i < users.Count; i++ )
			{
				int equals = users[i].IndexOf( '=' );
				string name = users[i].Substring( 0, equals );
				if( !string.Equals( name, user, StringComparison.OrdinalIgnoreCase ) )
					continue;
				if( users[i].Substring( equals + 1 ) != password )
					throw new InvalidLogonException( "Wrong password for user " + user );
				UserName = name;
				UserId = i + 1;
				return;
			}
			throw new InvalidLogonException( "No user " + user + " in " + padFile );
		}

		// The stand-in serves the databases of this machine only: <database>.PAD in the folder
		// that the environment variable ACT_DATABASES names, else in the current folder.
		public void LogOn( string user, string password, string machine, string database )
		{
			if( !string.Equals( machine, Environment.MachineName, StringComparison.OrdinalIgnoreCase ) )
				throw new MissingDatabaseException( "No ACT! database server on machine " + machine );

			string folder = Environment.GetEnvironmentVariable( "ACT_DATABASES" ) ?? "";
			LogOn( Path.Combine( folder, database + ".PAD" ), user, password );
		}

		public void LogOff()
		{
			UserName = null;
			UserId = 0;
		}

		public void Dispose()
		{
			LogOff();
		}
	}
}
